/*
 * Sends and receives bytes, strings, framed commands and files over a TcpClient's NetworkStream,
 * reporting failures through a ref errBuf string instead of throwing. Commands and files share one
 * frame: a 6-byte header made of a 2-character ASCII code and an Int32 payload length in
 * BitConverter byte order, followed by the payload. SendCommand and SendFile write that header,
 * and ReadCommand and ReadFile read it back and then keep reading until the announced length
 * arrives or the peer closes. Strings cross the wire as ASCII through the shared encoder.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using System.Text;

namespace Utility
{
    public static class MyTcp
    {
        /// <summary>
        /// ASCII turns each character outside 0-127 into '?', so one character always becomes one
        /// byte in both helpers that use this encoder.
        /// </summary>
        public static ASCIIEncoding encoder = new System.Text.ASCIIEncoding();

        /// <summary>
        /// Fills a bufLen buffer by repeated reads until it is full or a read returns 0 because the
        /// peer closed; the returned array is always bufLen long, so bytesRead tells the caller how
        /// much of it is real.
        /// </summary>
        public static byte[] ReadBytes(TcpClient tcpClient, int bufLen, ref int bytesRead, ref string errBuf)
        {
            byte[] buf = new byte[bufLen];

            try
            {
                errBuf = "";

                NetworkStream stream = tcpClient.GetStream();

                bytesRead = 0;
                while (true)
                {
                    int count = stream.Read(buf, bytesRead, bufLen - bytesRead);
                    bytesRead += count;
                    if (count == 0 || bytesRead == bufLen)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception the partly filled buffer is still returned, with errBuf carrying
                // the message.
                errBuf = e.Message;
            }

            return buf;
        }

        /// <summary>
        /// Reads at most 64 KiB per call into a growing MemoryStream, so a large announced length
        /// is not allocated up front, and the result holds only the bytes actually received.
        /// </summary>
        private static byte[] ReadBytesIncrementally(TcpClient tcpClient, int length, ref int bytesRead, ref string errBuf)
        {
            byte[] chunk = new byte[Math.Min(length, 65536)];

            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    errBuf = "";

                    NetworkStream stream = tcpClient.GetStream();

                    bytesRead = 0;
                    while (bytesRead < length)
                    {
                        int count = stream.Read(chunk, 0, Math.Min(chunk.Length, length - bytesRead));
                        if (count == 0)
                            break;
                        ms.Write(chunk, 0, count);
                        bytesRead += count;
                    }
                }
                catch (Exception e)
                {
                    errBuf = e.Message;
                }

                return ms.ToArray();
            }
        }

        public static string ReadString(TcpClient tcpClient, int bufLen, ref int bytesRead, ref string errBuf)
        {
            // All bufLen bytes are decoded, so a short read leaves trailing NUL characters in the
            // string.
            byte[] buf = ReadBytes(tcpClient, bufLen, ref bytesRead, ref errBuf);

            return GetStringFromBytes(buf);
        }

        public static void SendString(TcpClient tcpClient, string sendBuf, ref string errBuf)
        {
            try
            {
                errBuf = "";

                byte[] outStream = GetBytesFromString(sendBuf);

                SendBytes(tcpClient, outStream, ref errBuf);
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        public static void SendBytes(TcpClient tcpClient, byte[] sendBytes, ref string errBuf)
        {
            SendBytes(tcpClient, sendBytes, sendBytes.Length, ref errBuf);
        }

        public static void SendBytes(TcpClient tcpClient, byte[] sendBytes, int sendCount, ref string errBuf)
        {
            try
            {
                errBuf = "";

                NetworkStream stream = tcpClient.GetStream();

                stream.Write(sendBytes, 0, sendCount);

                stream.Flush();
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        public static void SendCommand(TcpClient tcpClient, string cmd, string cmdData, ref string errBuf)
        {
            try
            {
                errBuf = "";

                byte[] bytes = GetBytesFromString(cmdData);

                SendCommand(tcpClient, cmd, bytes, ref errBuf);
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        public static void SendCommand(TcpClient tcpClient, string cmd, byte[] sendBytes, ref string errBuf)
        {
            try
            {
                // The header reserves exactly two bytes for the code, so any other length is
                // refused before anything is sent.
                if (!(cmd.Length == 2))
                {
                    errBuf = "Cmd must be 2 characters long.";
                    return;
                }

                int cmdBytesLen = 0;

                if (sendBytes != null)
                    cmdBytesLen = sendBytes.Length;

                // the full command start with the command code
                // and the length of the command data.
                byte[] cmdBytes = GetBytesFromString(cmd);
                byte[] lenBytes = BitConverter.GetBytes(cmdBytesLen);

                // Example: cmd "AB" with 3 data bytes gives a 9-byte frame: 'A','B', then 03 00 00
                // 00 on a little-endian machine, then the data; a null sendBytes sends only the
                // 6-byte header with length 0.
                byte[] fullStream = new byte[6 + cmdBytesLen];

                cmdBytes.CopyTo(fullStream, 0);
                lenBytes.CopyTo(fullStream, 2);

                if (sendBytes != null && sendBytes.Length > 0)
                    sendBytes.CopyTo(fullStream, 6);

                SendBytes(tcpClient, fullStream, ref errBuf);

            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        public static void ReadCommand(TcpClient tcpClient, ref string cmd, ref byte[] cmdBytes, ref string errBuf)
        {
            try
            {
                int bytesRead = 0;

                byte[] buf = ReadBytes(tcpClient, 6, ref bytesRead, ref errBuf);

                // ReadBytes resets errBuf at its start, so any text here came from this header
                // read.
                if (errBuf != "")
                    return;

                // Fewer than six bytes means the peer closed partway through the header.
                if (bytesRead != 6)
                {
                    errBuf = "Failed to read command header.";
                    return;
                }

                cmd = System.Text.Encoding.ASCII.GetString(buf, 0, 2);

                // Reads the length in the same BitConverter byte order that SendCommand wrote it.
                int cmdDataLen = BitConverter.ToInt32(buf, 2);

                bytesRead = 0;
                // A zero or negative length yields an empty payload; a negative one then fails the
                // bytesRead comparison below.
                if (cmdDataLen > 0)
                    cmdBytes = ReadBytesIncrementally(tcpClient, cmdDataLen, ref bytesRead, ref errBuf);
                else
                    cmdBytes = new byte[0];

                if (bytesRead != cmdDataLen)
                    errBuf = "Full cmd data not read.";
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        /// <summary>
        /// Receives a frame written by SendFile and stores its payload in filename, creating the
        /// file or overwriting an existing one.
        /// </summary>
        public static void ReadFile(TcpClient tcpClient, string filename, int chunkSize, ref string errBuf)
        {
            try
            {
                int bytesRead = 0;
                byte[] buf = ReadBytes(tcpClient, 6, ref bytesRead, ref errBuf);

                if (errBuf != "")
                    return;

                string cmd = System.Text.Encoding.ASCII.GetString(buf, 0, 2);

                int fileSize = BitConverter.ToInt32(buf, 2);

                bytesRead = 0;
                if (fileSize > 0)
                {
                    byte[] readBuff = new byte[chunkSize];

                    FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);

                    NetworkStream stream = tcpClient.GetStream();

                    bytesRead = 0;

                    int bytesToRead = fileSize;
                    int count;
                    while (true)
                    {
                        // Never asks for more than what is left, so bytes that follow this payload
                        // on the stream are not pulled into the file.
                        int chunkBytes = Math.Min(bytesToRead, chunkSize);
                        count = stream.Read(readBuff, 0, chunkBytes);
                        if (count != 0)
                            fs.Write(readBuff, 0, count);
                        bytesRead += count;
                        bytesToRead = fileSize - bytesRead;
                        // A read of 0 means the peer closed early, leaving bytesRead short of
                        // fileSize and setting the error below.
                        if (count == 0 || bytesRead == fileSize)
                        {
                            break;
                        }
                    }

                    fs.Close();
                }

                if (bytesRead != fileSize)
                {
                    errBuf = "Full file not downloaded.";
                }
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        /// <summary>
        /// Sends a 6-byte header with cmd and the file length, then the file contents in pieces of
        /// up to chunkSize bytes each.
        /// </summary>
        public static void SendFile(TcpClient tcpClient, string cmd, int chunkSize, string filename, ref string errBuf)
        {
            try
            {
                errBuf = "";
                if (!System.IO.File.Exists(filename))
                {
                    errBuf = "File does not exist: " + filename;
                    return;
                }

                byte[] writeBuf = new byte[chunkSize];

                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                long fileLen = fs.Length;

                byte[] cmdBytes = GetBytesFromString(cmd);
                // The header field is an Int32, so the cast keeps only the low 32 bits of the file
                // length.
                byte[] lenBytes = BitConverter.GetBytes((Int32)fileLen);

                byte[] fullStream = new byte[6];

                cmdBytes.CopyTo(fullStream, 0);
                lenBytes.CopyTo(fullStream, 2);

                SendBytes(tcpClient, fullStream, ref errBuf);
                if (errBuf != "")
                {
                    fs.Close();
                    return;
                }

                int fillPos = 0;
                while (true)
                {
                    int bytesRead = fs.Read(writeBuf, fillPos, chunkSize);

                    if (bytesRead != 0)
                        SendBytes(tcpClient, writeBuf, bytesRead, ref errBuf);

                    // Ends when the file is exhausted or when a single read returned the whole
                    // file.
                    if (bytesRead == 0 || bytesRead == fileLen)
                    {
                        break;
                    }
                }

                fs.Close();
            }
            catch (Exception e)
            {
                errBuf = e.Message;
            }
        }

        public static string GetStringFromBytes(byte[] bytes)
        {
            return encoder.GetString(bytes, 0, bytes.Length);
        }

        public static byte[] GetBytesFromString(string str)
        {
            return encoder.GetBytes(str);
        }
    }
}
