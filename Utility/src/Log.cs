using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Utility
{
    public class Log
    {
        private string logFilePath;
        public string LogFilePath
        {
            get { return logFilePath;  }
        }

        private int _logsToKeep;
        public int LogsToKeep
        {
            get { return _logsToKeep;  }
            set { _logsToKeep = value; }
        }

        private long _bytesWritten;
        private long _maxBytes;
        public long MaxBytes
        {
            get { return _maxBytes;  }
            set { _maxBytes = value; }
        }

        private readonly object _locker;

        private string _extension;
        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        private string _baseName;
        public string BaseName
        {
            get { return _baseName; }
            set { _baseName = value; }
        }

        private bool _debug;
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        private string _directory;
        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }

        private string _previousDirectory;
        public string PreviousDirectory
        {
            get { return _previousDirectory; }
            set { _previousDirectory = value; }
        }

        // It's the client's responsibility to ensure the log directory exists
        // with the appropriate permissions (write only).
        // The base name is the filename less the extension
        // e.g. ulog.txt has base name ulog (no quotes).
        // When Debug is set, written lines are also echoed to the console.

        private TextWriter _mylog = null;

        public Log(string directory, string baseName, string extension)
        {
            if (directory == "")
            {
                directory = ".";
            }
            
            _mylog = null;
            _debug = false;
            _directory = directory;
            _baseName = baseName;
            _extension = extension;
            _locker = new object();
            _maxBytes = 10485760; // 10MB by default
            _logsToKeep = 0; // retains all log files by default
            _previousDirectory = _directory;
        }

        // constructor for Utility.Log() to construct with simply the pathname of the filename, rather than a directory + filename which is what is in other constructors
        public Log(string directory, string logfile)
        {
            if (directory == "")
            {
                directory = ".";
            }

            _mylog = null;
            _debug = false;
            _directory = directory;
            _previousDirectory = _directory;
            _locker = new object();
            _maxBytes = 10485760; // 10MB by default
            _logsToKeep = 0; // retains all log files by default

            // disect logfile into basename and extension
            int index = logfile.LastIndexOf('.');
            if (index == -1)
            {
                _baseName = logfile;
                _extension = "log";
            }
            else
            {
                _baseName = logfile.Substring(0, index);
                _extension = logfile.Substring(index + 1);
            }
        }


        public void Rotate()
        {
            string src = "";
            string dst = "";

            if (LogsToKeep == 0)
                return;

            // we can only rotate the log files upto the log file number
            // specified by LogsToKeep.
            for (int i = _logsToKeep - 1; i > 0; i--)
            {
                int j = i + 1;
                src = _previousDirectory + "\\" + _baseName + "." + i.ToString() + "." + _extension;
                dst = _previousDirectory + "\\" + _baseName + "." + j.ToString() + "." + _extension;
                MoveFile(src, dst);
            }

            // finally move the current log file to the first rotated file
            src = _directory + "\\" + _baseName + "." + _extension;
            dst = _previousDirectory + "\\" + _baseName + ".1." + _extension;
            MoveFile(src, dst);
        }

        public void MoveFile(string src, string dst)
        {
            try
            {
                if (!File.Exists(src))
                    return;

                if (File.Exists(dst))
                    File.Delete(dst);

                File.Move(src, dst);
            }
            catch
            {
                // nothing to do except continue
            }
        }

        public void Open()
        {
            try
            {
                if (_mylog != null)
                    return;

                _bytesWritten = 0;

                Rotate();

                if (_baseName != "")
                    _mylog = new StreamWriter(_directory + "\\" + _baseName + "." + _extension, true);
            }
            catch
            {
                // nothing to do except continue
            }
        }

        public void Close()
        {
            try
            {
                if (_mylog == null)
                    return;

                _mylog.Close();
                _mylog = null;

                Thread.Sleep(1000);
            }
            catch
            {
                // nothing to do except continue
            }
        }

        public void Write(string s)
        {
            Write(s, 0, true, true);
        }

        public void Write(string s, int indent, bool withNewline, bool withTimestamp)
        {
            if (_mylog == null)
                return;

            lock (_locker)
            {
                try
                {
                    string s1 = "";

                    for (int i = 0; i < indent; i++)
                        s1 += " ";

                    s1 += s;

                    if (_debug)
                    {
                        if (withNewline)
                            Console.WriteLine(s1);
                        else
                            Console.Write(s1);
                    }

                    if (_mylog == null)
                        return;

                    if (withTimestamp)
                        s = DateTime.Now.ToString() + ": " + s1;
                    else
                        s = s1;

                    if (withNewline)
                        _mylog.WriteLine(s);
                    else
                        _mylog.Write(s);

                    _bytesWritten += s1.Length;

                    _mylog.Flush();

                    if (_bytesWritten >= _maxBytes)
                    {
                        // closing and opening will automatically rotate
                        // the log file if necessary.
                        Close();
                        Open();
                    }
                }
                catch
                {
                    // nothing to do except continue
                }
            }
        }

        // DEPRECATED - utilized above. (combined with another constructor that involves string instead of FileInfo)
        public Log(string logfileFullPath)
        {
            FileInfo logFile = new FileInfo(logfileFullPath);

            _mylog = null;
            _debug = false;
            _directory = logFile.DirectoryName;
            _previousDirectory = _directory;
            _locker = new object();
            _maxBytes = 10485760; // 10MB by default
            _logsToKeep = 0; // retains all log files by default

            logFilePath = "";

            int index = logFile.Name.LastIndexOf('.');
            if (index == -1)
            {
                _baseName = logFile.Name;
                _extension = "log";
            }
            else
            {
                _baseName = logFile.Name.Substring(0, index);
                _extension = logFile.Name.Substring(index + 1);
            }
        }
    }
}
