/*
 * Builds and reads ZIP archives with the Ionic.Zip library. The Compress overloads turn files and
 * folder trees into MyZipItem records whose archive directory is the file's path relative to the
 * folder's parent, so the folder's own name is kept. The CompressFolder variants pack one folder
 * directly, with options that trim leading segments of the archive path. Most methods that build
 * an archive delete any existing file of that name first. Extract cleans every entry name with
 * SanitizeFileName before writing, while Read and GetFileContentsFromZip find an entry by name
 * ignoring case and turn any error into null or empty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ionic.Zip;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Pairs a source file (path) with its name relative to a chosen base (zipname) and the
    /// directory it gets inside the archive (zippath); all three start as empty strings.
    /// </summary>
    public class MyZipItem
    {
        public string path;
        public string zipname;
        public string zippath;

        public MyZipItem()
        {
            this.path = "";
            this.zipname = "";
            this.zippath = "";
        }
    }

    public static class Zip
    {
        /// <summary>
        /// Wipes and recreates tmpDir, copies every file into it under its relative name, and packs
        /// the copies. tmpDir is removed again at the end, even when saving the archive fails; that
        /// error reaches the caller.
        /// </summary>
        public static void Compress(string ziparchive, List<string> thingsToZip, string tmpDir)
        {
            // tmpDir is removed and created again so the copies start out in an empty directory.
            MyUtility.RemoveDir(tmpDir);
            MyUtility.CreateDir(tmpDir);

            List<MyZipItem> zipitems = new List<MyZipItem>();
            // Any dot anywhere in the text counts as an extension, so "out" becomes "out.zip"
            // while "C:\my.dir\out" is left unchanged.
            if (!ziparchive.Contains("."))
                ziparchive += ".zip";
            MyUtility.FileDelete(ziparchive);

            foreach (string path in thingsToZip)
            {

                if (File.Exists(path))
                {
                    MyZipItem item = new MyZipItem();

                    item.path = path;
                    // Path.GetFileName keeps only the last segment, so the split below yields one
                    // part and zippath is empty: a single file always goes to the archive root.
                    item.zipname = Path.GetFileName(path);

                    string[] zipPathParts = item.zipname.Split(new char[] { '\\' });
                    if (zipPathParts.Length > 1)
                    {
                        item.zippath = zipPathParts[0];
                        for (int i = 1; i < zipPathParts.Length - 1; i++)
                            item.zippath += ("\\" + zipPathParts[i]);
                    }
                    else
                        item.zippath = "";

                    zipitems.Add(item);
                }
                else if (Directory.Exists(path))
                {
                    // For a folder, every file below it at any depth is included.
                    string[] paths = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        var item = new MyZipItem();
                        item.path = p;
                        // zipname is the path relative to the folder's parent, so the folder's own
                        // name stays in it. For folder C:\data\docs and file C:\data\docs\a\b.txt,
                        // zipname is docs\a\b.txt and zippath, which is every part but the last,
                        // is docs\a.
                        string gp = Directory.GetParent(path).ToString();
                        item.zipname = p.Replace(gp + "\\", "");
                        string[] zipPathParts = item.zipname.Split(new char[] { '\\' });
                        if (zipPathParts.Length > 1)
                        {
                            item.zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                item.zippath += ("\\" + zipPathParts[i]);
                        }
                        else
                            item.zippath = "";
                        zipitems.Add(item);
                    }                    
                }
            }



            // copy the items to the temporary folder
            foreach (var zipitem in zipitems)
            {
                // dest mirrors zipname under tmpDir, so the add loop below can rebuild the same
                // path from the item alone.
                var dest = tmpDir + "\\" + zipitem.zipname;
                MyUtility.CopyFileWithCreateDir(zipitem.path, dest);
            }

            try
            {
                using (ZipFile zip = new ZipFile(ziparchive))
                {                    
                    // add zip items
                    foreach (var item in zipitems)
                    {
                        // A file that cannot be added is skipped without notice, and the rest
                        // still go in.
                        try
                        {
                            var dest = tmpDir + "\\" + item.zipname;
                            zip.AddFile(dest, item.zippath);
                        }
                        catch { }
                    }

                    // save
                    zip.Save();
                }
            }
            finally
            {
                MyUtility.RemoveDir(tmpDir);
            }
        }

        /// <summary>
        /// Writes every entry into outdir and overwrites existing files without asking.
        /// SanitizeFileName drops the empty last segment of a directory name such as "dir/", so the
        /// trailing '/' is added back to keep the entry a directory.
        /// </summary>
        public static void Extract(string ziparchive, string outdir)
        {
            using (ZipFile zip = ZipFile.Read(ziparchive))
            {
                // A snapshot list is enumerated because each entry is renamed inside the loop.
                foreach (ZipEntry e in zip.ToList())
                {
                    if (!e.IsDirectory)
                    {
                        e.FileName = SanitizeFileName(e.FileName);
                    }
                    else
                        e.FileName = SanitizeFileName(e.FileName) + "/";

                    e.Extract(outdir, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        /// <summary>
        /// Same as the two-argument Extract, except that a non-empty password is applied to the
        /// archive before any entry is extracted; a null or empty password leaves it unset.
        /// </summary>
        public static void Extract(string ziparchive, string outdir, string optionalPwd)
        {
            using (ZipFile zip = ZipFile.Read(ziparchive))
            {

                if (!string.IsNullOrEmpty(optionalPwd))
                {
                    zip.Password = optionalPwd;
                }

                foreach (ZipEntry e in zip.ToList())
                {
                    if (!e.IsDirectory)
                    {
                        e.FileName = SanitizeFileName(e.FileName);
                    }
                    else
                        e.FileName = SanitizeFileName(e.FileName) + "/";

                    e.Extract(outdir, ExtractExistingFileAction.OverwriteSilently);
                }
            }

        }
        /// <summary>
        /// Only entries whose stored name matches one in files, ignoring case, are extracted.
        /// Matching happens before cleaning, against the stored name with '/' separators, so
        /// "docs/a.txt" matches but "docs\a.txt" does not.
        /// </summary>
        public static void Extract(string ziparchive, string outdir, List<string> files)
        {
            List<string> lowerFiles = new List<string>();
            foreach (var f in files)
                lowerFiles.Add(f.ToLower());

            using (ZipFile zip = ZipFile.Read(ziparchive))
            {
                foreach (ZipEntry e in zip.ToList())
                {
                    if (lowerFiles.Contains(e.FileName.ToLower()))
                    {
                        if (!e.IsDirectory)
                        {
                            e.FileName = SanitizeFileName(e.FileName);
                        }
                        else
                            e.FileName = SanitizeFileName(e.FileName) + "/";

                        e.Extract(outdir, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
        }

        /// <summary>
        /// Works on an archive held in memory. Directory entries are skipped here, so an empty
        /// folder in the archive is not created in outdir.
        /// </summary>
        public static void Extract(byte[] bytes, string outdir)
        {
            using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes)))
            {
                foreach (ZipEntry e in zip.ToList())
                {
                    if (!e.IsDirectory)
                    {
                        e.FileName = SanitizeFileName(e.FileName);

                        e.Extract(outdir, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the full uncompressed bytes of the first entry whose name matches zipfile,
        /// ignoring case. Returns null when nothing matches and also when any error occurs, for
        /// example a missing archive or an unreadable entry.
        /// </summary>
        public static byte[] Read(string ziparchive, string zipfile)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(ziparchive))
                {
                    foreach (ZipEntry e in zip)
                    {
                        if (e.FileName.ToLower() != zipfile.ToLower())
                            continue;

                        MemoryStream buf = new MemoryStream();
                        // Copies the entry in 1000-byte chunks until Read returns 0, which marks
                        // the end of the entry.
                        byte[] bytes = new byte[1000];

                        using (var reader = e.OpenReader())
                        {
                            while (true)
                            {
                                int numRead = reader.Read(bytes, 0, bytes.Length);
                                if (numRead == 0)
                                    break;
                                buf.Write(bytes, 0, numRead);
                            }
                        }

                        return buf.ToArray();
                    }
                }
            }
            catch { }

            return null;
        }

        public static void CompressFolder(string ziparchive, string folder)
        {
            // Packs with the folder's own name kept as the first archive directory, with no
            // trimming.
            CompressFolder(ziparchive, folder, false);            
        }

        public static void CompressFolder(string ziparchive, string folder, bool removeFolderBase)
        {
            // Keeps the folder's name as the first segment; removeFolderBase decides whether the
            // file's directory minus the folder path is used instead.
            CompressFolder(ziparchive, folder, removeFolderBase, false);
        }

        /// <summary>
        /// Entries keep the folder's own name as the first segment. With removeFolderItself that
        /// segment is dropped as well. For C:\data\docs and C:\data\docs\a\b.txt this gives docs\a
        /// normally and a with the flag. A file directly inside the folder has only two parts and
        /// goes to the root.
        /// </summary>
        public static void CompressFolder(string ziparchive, string folder, bool removeFolderBase, bool removeFolderItself)
        {
            MyUtility.FileDelete(ziparchive);
            
            using (ZipFile zip = new ZipFile(ziparchive))
            {
                if (Directory.Exists(folder))
                {
                    string[] paths = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        string gp = Directory.GetParent(folder).ToString();
                        string s = p.Replace(gp + "\\", "");
                        string[] zipPathParts = s.Split(new char[] { '\\' });
                        if (!removeFolderItself && zipPathParts.Length > 1)
                        {
                            string zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                zippath += ("\\" + zipPathParts[i]);
                            // With removeFolderBase the split result is replaced by the file's
                            // directory with the folder text removed. C:\data\docs\a\b.txt gives
                            // \a, and a file directly in the folder gives an empty string. This
                            // only strips anything when folder is written the same way
                            // DirectoryName reports it, for example without a trailing backslash.
                            if (removeFolderBase)
                                zippath = new FileInfo(p).DirectoryName.Replace(folder, string.Empty);
                            zip.AddFile(p, zippath);
                        }
                        else if (removeFolderItself && zipPathParts.Length > 2)
                        {
                            string zippath = zipPathParts[1];
                            for (int i = 2; i < zipPathParts.Length - 1; i++)
                                zippath += ("\\" + zipPathParts[i]);
                            if (removeFolderBase)
                                zippath = zippath.Replace(folder, string.Empty);
                            zip.AddFile(p, zippath);
                        }
                        else
                            zip.AddFile(p, "");
                    }
                }

                // Save runs even when the folder does not exist, in which case the archive is
                // written with no entries.
                zip.Save();
            }
        }

        public static void CompressFolderWithExtensions(string ziparchive, string folder, bool removeFolderBase, bool withoutZipFolders, List<string> wantedExts)
        {
            CompressFolderWithExtensions(ziparchive, folder, removeFolderBase, withoutZipFolders, wantedExts, "");
        }

        /// <summary>
        /// Only files whose extension, lowercased and including its dot, is in wantedExts are
        /// packed, so the list must hold entries like ".txt". withoutZipFolders puts every file at
        /// the root and takes precedence over removeFolderBase.
        /// </summary>
        public static void CompressFolderWithExtensions(string ziparchive, string folder, bool removeFolderBase, bool withoutZipFolders, List<string> wantedExts, string pwd)
        {
            MyUtility.FileDelete(ziparchive);

            using (ZipFile zip = new ZipFile(ziparchive))
            {
                // The password is set before any file is added, so every entry added afterwards is
                // encrypted with it.
                if (pwd != "")
                {
                    zip.Password = pwd;
                }

                if (Directory.Exists(folder))
                {
                    string [] paths = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        FileInfo fi = new FileInfo(p);
                        if (!wantedExts.Contains(fi.Extension.ToLower()))
                            continue;

                        string gp = Directory.GetParent(folder).ToString();
                        string zipessentialname = p.Replace(gp + "\\", "");
                        string[] zipPathParts = zipessentialname.Split(new char[] { '\\' });
                        if (zipPathParts.Length > 1)
                        {
                            string zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                zippath += ("\\" + zipPathParts[i]);

                            if (withoutZipFolders)
                                zippath = "";
                            else
                            if (removeFolderBase)
                                zippath = fi.DirectoryName.Replace(folder, string.Empty);

                            zip.AddFile(p, zippath);
                        }
                        else
                            zip.AddFile(p, "");
                    }
                }

                zip.Save();
            }
        }

        /// <summary>
        /// Leaves out the folder's own name. For C:\data\docs\ the trailing backslash is cut so the
        /// prefix "C:\data\docs\" matches, C:\data\docs\a\b.txt goes under a, and
        /// C:\data\docs\b.txt goes to the root.
        /// </summary>
        public static void CompressFolderWithRemovedStartingPath(string ziparchive, string folder)
        {
            MyUtility.FileDelete(ziparchive);
            if (folder.EndsWith("\\"))
            {
                // cut the last character that is a "\"
                // like this the "folder" is without the last backslash
                folder = folder.Substring(0, folder.Length - 1);
            }

            using (ZipFile zip = new ZipFile(ziparchive))
            {
                if (Directory.Exists(folder))
                {
                    string[] paths = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        string zipessentialname = p.Replace(folder + "\\", "");
                        string[] zipPathParts = zipessentialname.Split(new char[] { '\\' });
                        if (zipPathParts.Length > 1)
                        {
                            string zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                zippath += ("\\" + zipPathParts[i]);

                            zippath = zippath.Replace(folder, string.Empty) ;

                            zip.AddFile(p, zippath);

                        }
                        else
                            zip.AddFile(p, "");
                    }
                }

                zip.Save();
            }
        }

        /// <summary>
        /// Loads the first entry matching filename, ignoring case, as text and trims it. buf stays
        /// empty when the archive is missing, when nothing matches, or when any error occurs.
        /// </summary>
        public static void GetFileContentsFromZip(string ziparchive, string filename, ref string buf)
        {
            buf = "";

            try
            {
                if (!File.Exists(ziparchive))
                    return;

                using (ZipFile zip = ZipFile.Read(ziparchive))
                {
                    foreach (ZipEntry e in zip)
                    {
                        if (e.FileName.ToLower() != filename.ToLower())
                            continue;

                        StreamReader sr = new StreamReader(e.OpenReader());
                        buf = sr.ReadToEnd().Trim();
                        sr.Close();
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renames each entry whose stored name begins with basePath by cutting that prefix, then
        /// saves the archive in place. The match is case-sensitive and uses '/' separators, so
        /// basePath "docs/" turns "docs/a/b.txt" into "a/b.txt".
        /// </summary>
        public static void RemovePath(string ziparchive, string basePath)
        {
            if (!File.Exists(ziparchive))
                return;

            using (ZipFile zip = ZipFile.Read(ziparchive))
            {
                for (int i = 0; i < zip.Count; i++)
                {
                    ZipEntry ze = zip[i];
                    if (ze.FileName.StartsWith(basePath))
                    {
                        ze.FileName = ze.FileName.Substring(basePath.Length);
                    }
                }

                zip.Save();
            }
        }

        public static void CompressFolder(string ziparchive, string folder, string removeStartOfPath)
        {
            // remove "\\" from the beginning of removeStartOfPath
            MyUtility.FileDelete(ziparchive);
            // One leading backslash is dropped so the text can match the relative zippath. For
            // folder C:\data\docs and "\docs", the file C:\data\docs\a\b.txt gets zippath docs\a,
            // which is cut to \a.
            if (removeStartOfPath.StartsWith("\\"))
                removeStartOfPath = removeStartOfPath.Substring(1);

            List<MyZipItem> zipitems = new List<MyZipItem>();
            using (ZipFile zip = new ZipFile(ziparchive))
            {
                if (Directory.Exists(folder))
                {
                    string[] paths = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        var item = new MyZipItem();
                        item.path = p;
                        string gp = Directory.GetParent(folder).ToString();
                        item.zipname = p.Replace(gp + "\\", "");
                        string[] zipPathParts = item.zipname.Split(new char[] { '\\' });
                        if (zipPathParts.Length > 1)
                        {
                            string zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                zippath += ("\\" + zipPathParts[i]);

                            if (removeStartOfPath != "" && zippath.StartsWith(removeStartOfPath))
                                zippath = zippath.Substring(removeStartOfPath.Length);

                            zip.AddFile(p, zippath);
                        }
                        else
                            zip.AddFile(p, "");
                    }
                }
                
                zip.Save();
            }
        }

        /// <summary>
        /// Same lookup as the path-based overload, but on an archive the caller has already opened;
        /// the caller keeps ownership and disposes it.
        /// </summary>
        public static void GetFileContentsFromZip(ZipFile zip, string filename, ref string buf)
        {
            buf = "";

            try
            {                
                foreach (ZipEntry e in zip)
                {
                    if (e.FileName.ToLower() != filename.ToLower())
                        continue;

                    StreamReader sr = new StreamReader(e.OpenReader());
                    buf = sr.ReadToEnd().Trim();
                    sr.Close();
                    break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds one file under zipDir and saves. Any failure is swallowed, so the caller cannot
        /// tell whether the file was added.
        /// </summary>
        public static void AddFileToZip(string ziparchive, string path, string zipDir)
        {
            try
            { 
                using(ZipFile zip = new ZipFile(ziparchive))
                {
                    zip.AddFile(path, zipDir);
                    zip.Save();
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Cleans each '/'-separated segment and drops empty, whitespace-only or dot-only ones. For
        /// "../a:b/c.txt" the result is "ab/c.txt".
        /// </summary>
        public static string SanitizeFileName(string filename)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();

            List<string> segments = new List<string>();
            // Only '/' separates segments. On Windows a '\' inside a segment is one of the invalid
            // file name characters and is removed with the rest.
            var parts = filename.Split(new char[] { '/' });
            foreach (var part in parts)
            {
                var clean = new string(part.Where(x => !invalidChars.Contains(x)).ToArray());
                // Whitespace and dots are trimmed only for this emptiness test; the kept segment
                // stays as cleaned, so " a " keeps its spaces.
                if (clean.Trim().Trim('.').Trim().Length == 0)
                    continue;
                segments.Add(clean);
            }

            return string.Join("/", segments.ToArray());
        }

        /// <summary>
        /// Gathers items the same way as the tmpDir overload but adds the source files directly
        /// without copying them. Every error is swallowed, including a failed save, so the archive
        /// may be missing afterwards without any signal.
        /// </summary>
        public static void Compress(string ziparchive, List<string> thingsToZip)
        {
            List<MyZipItem> zipitems = new List<MyZipItem>();
            if (!ziparchive.Contains("."))
            {
                ziparchive += ".zip";
            }

            MyUtility.FileDelete(ziparchive);

            foreach (string path in thingsToZip)
            {
                if (File.Exists(path))
                {
                    MyZipItem item = new MyZipItem();

                    item.path = path;
                    item.zipname = Path.GetFileName(path);

                    string[] zipPathParts = item.zipname.Split(new char[] { '\\' });
                    if (zipPathParts.Length > 1)
                    {
                        item.zippath = zipPathParts[0];
                        for (int i = 1; i < zipPathParts.Length - 1; i++)
                            item.zippath += ("\\" + zipPathParts[i]);
                    }
                    else
                        item.zippath = "";

                    zipitems.Add(item);
                }
                else if (Directory.Exists(path))
                {
                    string[] paths = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                    foreach (string p in paths)
                    {
                        var item = new MyZipItem();
                        item.path = p;
                        string gp = Directory.GetParent(path).ToString();
                        item.zipname = p.Replace(gp + "\\", "");
                        string[] zipPathParts = item.zipname.Split(new char[] { '\\' });
                        if (zipPathParts.Length > 1)
                        {
                            item.zippath = zipPathParts[0];
                            for (int i = 1; i < zipPathParts.Length - 1; i++)
                                item.zippath += ("\\" + zipPathParts[i]);
                        }
                        else
                            item.zippath = "";
                        zipitems.Add(item);
                    }
                }
            }

            try
            {
                using (ZipFile zip = new ZipFile(ziparchive))
                {
                    // Zip64 extensions are used only when the sizes or entry counts need them.
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    // add zip items
                    foreach (var item in zipitems)
                    {
                        try
                        {
                            zip.AddFile(item.path, item.zippath);
                        }
                        catch { }
                    }

                    // save
                    zip.Save();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the stored names of all entries, directory entries included with their trailing
        /// '/'. Errors while reading the archive reach the caller.
        /// </summary>
        public static List<string> GetFileListing(string ziparchive)
        {
            List<string> names = new List<string>();
            using (ZipFile zip = ZipFile.Read(ziparchive))
            {
                foreach (ZipEntry e in zip.ToList())
                {
                    names.Add(e.FileName);
                }
            }

            return names;
        }
    }
}
