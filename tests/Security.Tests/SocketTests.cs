/*
 * Exercises the framed TCP command, string and file helpers and the UDP send helper over loopback.
 * The constructor gives each test a fresh connected pair, and xUnit disposes it after the test.
 * Here client and server are the two ends of one TCP connection. Each test writes on one end and
 * reads on the other in strict order, so every read depends on exactly what earlier calls put on
 * the stream. A call that fails but still writes bytes would therefore show up as a wrong command
 * at the next read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Utility;
using Utility.UDP;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// MyTcp and UdpHelpers over loopback sockets on ports chosen at run time.
    /// </summary>
    public class SocketTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which the constructor reads back from
        /// LocalEndpoint.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly TcpClient client = new TcpClient();
        private readonly TcpClient server;

        public SocketTests()
        {
            listener.Start();
            // Connect returns once the connection sits in the listener's backlog, so the blocking
            // AcceptTcpClient below finds it waiting; the reverse order would block forever on
            // this one thread.
            client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            server = listener.AcceptTcpClient();
            // Ten-second receive timeouts turn a read that never gets its bytes into an error
            // instead of a hung test run.
            server.ReceiveTimeout = 10000;
            client.ReceiveTimeout = 10000;
        }

        public void Dispose()
        {
            client.Close();
            server.Close();
            listener.Stop();
        }

        [Fact]
        public void CommandSentIsReadBackWithItsCodeAndData()
        {
            string err = "x";
            // err starts as "x" so the check below proves that SendCommand clears it on success.
            MyTcp.SendCommand(client, "HI", "hello agent", ref err);
            Assert.Equal("", err);

            string cmd = "";
            byte[] data = null;
            MyTcp.ReadCommand(server, ref cmd, ref data, ref err);
            Assert.Equal("", err);
            Assert.Equal("HI", cmd);
            Assert.Equal("hello agent", MyTcp.GetStringFromBytes(data));
        }

        [Fact]
        public void CommandRulesAndShortReads()
        {
            string err = "";
            // The rejected command must write nothing: the first ReadCommand below returns "BG",
            // not a fragment of "TOOLONG".
            MyTcp.SendCommand(client, "TOOLONG", "x", ref err);
            Assert.Equal("Cmd must be 2 characters long.", err);

            // A varying byte pattern rather than zeros, so a dropped or misordered chunk changes
            // the comparison.
            byte[] big = Enumerable.Range(0, 200000).Select(i => (byte)(i * 7)).ToArray();
            MyTcp.SendCommand(client, "BG", big, ref err);
            // A null payload still sends a header; it reads back as an empty array, not null.
            MyTcp.SendCommand(client, "NO", (byte[])null, ref err);

            string cmd = "";
            byte[] data = null;
            MyTcp.ReadCommand(server, ref cmd, ref data, ref err);
            Assert.Equal("BG", cmd);
            Assert.Equal(big, data);
            MyTcp.ReadCommand(server, ref cmd, ref data, ref err);
            Assert.Equal("NO", cmd);
            Assert.Empty(data);

            // A hand-built frame: two command bytes, then a length field declaring more payload
            // than the three bytes that follow.
            MyTcp.SendBytes(client, new byte[] { (byte)'S', (byte)'H', 10, 0, 0, 0, 1, 2, 3 }, ref err);
            // Ending the client's send side gives the server end-of-stream instead of waiting out
            // the receive timeout.
            client.Client.Shutdown(SocketShutdown.Send);
            // ReadCommand still returns the command and the bytes that did arrive, and reports the
            // shortfall in err.
            MyTcp.ReadCommand(server, ref cmd, ref data, ref err);
            Assert.Equal("SH", cmd);
            Assert.Equal(new byte[] { 1, 2, 3 }, data);
            Assert.Equal("Full cmd data not read.", err);
            // Nothing is left on the ended stream, so even the header read fails.
            MyTcp.ReadCommand(server, ref cmd, ref data, ref err);
            Assert.Equal("Failed to read command header.", err);

            int n = 0;
            // Only the client's send direction was shut down, so the server can still send to it.
            MyTcp.SendString(server, "back", ref err);
            // n receives the number of bytes actually read.
            Assert.Equal("back", MyTcp.ReadString(client, 4, ref n, ref err));
            Assert.Equal(4, n);
        }

        [Fact]
        public void FileSentIsWrittenOnTheOtherSide()
        {
            // A uniquely named temp folder keeps parallel runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "tcpt_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                byte[] content = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
                File.WriteAllBytes(Path.Combine(dir, "in.bin"), content);
                string err = "x";

                // The sizes passed to the two sides differ (1024 to send, 700 to read), and the
                // file must still arrive byte for byte.
                MyTcp.SendFile(client, "FL", 1024, Path.Combine(dir, "in.bin"), ref err);
                Assert.Equal("", err);
                MyTcp.ReadFile(server, Path.Combine(dir, "out.bin"), 700, ref err);
                Assert.Equal("", err);
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(dir, "out.bin")));

                // The missing file puts nothing on the stream: the next ReadFile gets the
                // hand-built frame below.
                MyTcp.SendFile(client, "FL", 1024, Path.Combine(dir, "none.bin"), ref err);
                Assert.StartsWith("File does not exist: ", err);

                MyTcp.SendBytes(client, new byte[] { (byte)'F', (byte)'L', 100, 0, 0, 0, 1, 2, 3 }, ref err);
                client.Client.Shutdown(SocketShutdown.Send);
                // ReadFile keeps the three bytes that arrived in the output file and reports the
                // short download.
                MyTcp.ReadFile(server, Path.Combine(dir, "short.bin"), 64, ref err);
                Assert.Equal("Full file not downloaded.", err);
                Assert.Equal(3, new FileInfo(Path.Combine(dir, "short.bin")).Length);
            }
            finally
            {
                // The recursive delete in finally removes the folder and its files even when an
                // assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UdpSendToHostnameReachesALoopbackReceiver()
        {
            // The receiver binds before the send, so the datagram has a socket to land in.
            using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                receiver.Client.ReceiveTimeout = 10000;
                int port = ((IPEndPoint)receiver.Client.LocalEndPoint).Port;

                // Errors come back as a returned string that is empty on success; the é cannot be
                // encoded as ASCII and arrives as '?'.
                Assert.Equal("", UdpHelpers.UdpSendToHostname(port, "ping é", "127.0.0.1"));

                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                Assert.Equal("ping ?", Encoding.ASCII.GetString(receiver.Receive(ref from)));
                // 70000 is above the highest port, 65535, so the send fails and returns a
                // non-empty error rather than throwing.
                Assert.NotEqual("", UdpHelpers.UdpSendToHostname(70000, "x", "127.0.0.1"));
            }
        }
    }
}
