/*
 * Runs the NetworkGlueCollector program under Mono as a child process and checks its console
 * output, the files it writes and its log against the activation service script, which
 * ActivationStandInFixture starts once for the whole class. Each test calls NewCopy to get a
 * private copy of the build output whose config points at that script (or at a given URL). Run, or
 * Start for the service test, then launches the program inside the copy with the proxy variables
 * removed. Every copy is recorded and deleted in Dispose after the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Starts the activation web service stand-in (stubs/ActivationService) once for the
    /// NetworkGlueCollector tests, on a free loopback port.
    /// </summary>
    public class ActivationStandInFixture : StandIn
    {
        /// <summary>
        /// Port comes from the StandIn base class, and the path ends in the same endpoint name that
        /// NewCopy swaps into the config.
        /// </summary>
        public string Url { get { return "http://127.0.0.1:" + Port + "/fmit_na_ws.asmx"; } }

        public ActivationStandInFixture() : base(Path.Combine("ActivationService", "activation_service.py"), "")
        {
        }
    }

    /// <summary>
    /// Runs NetworkGlueCollector.exe from a temporary copy of its output folder, with its
    /// App.config pointed at the activation stand-in.
    /// </summary>
    public class NetworkGlueCollectorTests : IClassFixture<ActivationStandInFixture>, IDisposable
    {
        /// <summary>
        /// Shared by every test in the class through IClassFixture, so the script is started once
        /// rather than once per test.
        /// </summary>
        private readonly ActivationStandInFixture standIn;
        /// <summary>
        /// xUnit builds a new instance for each test, so this list holds only the folders made
        /// during one test, and Dispose removes just those.
        /// </summary>
        private readonly List<string> copies = new List<string>();

        public NetworkGlueCollectorTests(ActivationStandInFixture standIn)
        {
            this.standIn = standIn;
        }

        public void Dispose()
        {
            foreach (string dir in copies)
            {
                // A folder that can't be deleted is skipped, so the remaining folders are still
                // removed and a cleanup error doesn't replace the test's own result.
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        // The test assembly is in <root>/tests/Security.Tests/bin/<config>/net48.
        private static readonly DirectoryInfo testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));

        /// <summary>
        /// A fresh copy of the program's output folder. Its path holds no "-", so that no switch
        /// is found in it by Program's Environment.CommandLine checks.
        /// </summary>
        private string NewCopy(string url = null)
        {
            // testBin.Parent.Name is the configuration folder from bin/<config>/net48, so the
            // program is taken from the same configuration as the tests; e.g. a test bin of
            // .../bin/Release/net48 copies from NetworkGlueCollector/bin/Release/net48.
            string source = Path.Combine(StandIn.RepoRoot, "NetworkGlueCollector", "bin", testBin.Parent.Name, "net48");
            // GetRandomFileName gives letters and digits around one dot, and the dot is dropped;
            // e.g. "k3x9q2ab.m1z" gives the folder "ngck3x9q2abm1z".
            string dir = Path.Combine(Path.GetTempPath(), "ngc" + Path.GetRandomFileName().Replace(".", ""));
            Directory.CreateDirectory(dir);
            // The folder is recorded before any file is copied, so a copy that fails partway is
            // still deleted in Dispose.
            copies.Add(dir);
            // Only the top-level files are copied; subfolders of the output folder are not.
            foreach (string f in Directory.GetFiles(source))
            {
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            }
            string config = Path.Combine(dir, "NetworkGlueCollector.exe.config");
            // The default endpoint in the copied config is replaced with url, or with the script's
            // URL when url is null. If the config doesn't contain that exact string, Replace
            // leaves the file unchanged.
            File.WriteAllText(config, File.ReadAllText(config).Replace("https://go.evlatro.com/fmit_na_ws.asmx", url ?? standIn.Url));
            return dir;
        }

        /// <summary>
        /// The working directory is the copy, so relative paths such as out.txt and main.cfg
        /// resolve inside it. Only stdout is redirected; stderr goes to the test runner's own
        /// stream.
        /// </summary>
        private static Process Start(string dir, string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            // MONO_IOMAP=all makes Mono resolve file paths case-insensitively and accept backslash
            // separators.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Removing the proxy variables means requests reach the loopback service directly, and
            // the -testproxy test sets its proxy only through the program's own options.
            foreach (string v in new[] { "http_proxy", "HTTP_PROXY", "https_proxy", "HTTPS_PROXY" })
            {
                psi.EnvironmentVariables.Remove(v);
            }
            return Process.Start(psi);
        }

        /// <summary>
        /// Blocks until the program exits and returns all of its standard output. A run that takes
        /// longer than 60 seconds throws instead.
        /// </summary>
        private static string Run(string dir, string args)
        {
            using (Process p = Start(dir, "mono", "NetworkGlueCollector.exe " + args))
            {
                // Reading begins before the wait, so the child can't block on a full stdout pipe
                // and stop WaitForExit from returning.
                Task<string> output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(60000))
                {
                    // The child is killed before the exception is thrown, so it doesn't outlive
                    // the test.
                    p.Kill();
                    throw new TimeoutException("NetworkGlueCollector.exe " + args);
                }
                // Once the process has exited, the read task ends at end of stream, and Result
                // returns the whole output.
                return output.Result;
            }
        }

        [Fact]
        public void VersionPrintsTheAssemblyVersion()
        {
            string dir = NewCopy();
            string expected = AssemblyName.GetAssemblyName(Path.Combine(dir, "NetworkGlueCollector.exe")).Version.ToString();
            Assert.Equal(expected, Run(dir, "-v").Trim());
        }

        /// <summary>
        /// Both -file and -f name the output file. Without either, no file is created and the usage
        /// text is printed instead.
        /// </summary>
        [Theory]
        [InlineData("-id2file -id NGC7 -file out.txt", true)]
        [InlineData("-id2file -id NGC7 -f out.txt", true)]
        [InlineData("-id2file -id NGC7", false)]
        public void Id2FileWritesTheIdOrPrintsUsage(string args, bool written)
        {
            string dir = NewCopy();
            string output = Run(dir, args);
            string file = Path.Combine(dir, "out.txt");
            Assert.Equal(written, File.Exists(file));
            if (written)
            {
                // The file holds exactly the id, with nothing after it.
                Assert.Equal("NGC7", File.ReadAllText(file));
            }
            else
            {
                Assert.Contains("Required paramaters: -id <id> -file <output_file>", output);
            }
        }

        /// <summary>
        /// The cases cover an id given on the command line, a command-line id winning over
        /// main.cfg, an id read from main.cfg with spaces around "=" and another key on the line
        /// before it, no id anywhere, and a backend that refuses connections. In the last case only
        /// the prefix is checked, because the error text comes from the runtime.
        /// </summary>
        [Theory]
        [InlineData("-deviceid NGC-1001", null, false, "Backend test succeeded, organization: Acme Widgets, location: Building 4, Springfield")]
        [InlineData("-deviceid NGC-9999", "deviceid=NGC-1001", false, "Backend test FAILED, invalid ID: NGC-9999")]
        [InlineData("", "accountid=ACC-23\ndeviceid = NGC-2002\n", false, "Backend test succeeded, organization: Northwind Traders, location: Head Office")]
        [InlineData("", null, false, "Backend test FAILED, no ID configured.")]
        [InlineData("-deviceid NGC-1001", null, true, "Backend test FAILED, error: ")]
        public void TestBackendChecksTheIdInOnce(string args, string mainCfg, bool backendDown, string expected)
        {
            string url = null;
            if (backendDown)
            {
                // Binding port 0 lets the OS pick a free port. Stopping the listener releases it
                // again, so the program's connection to that port is refused.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                url = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/fmit_na_ws.asmx";
                closed.Stop();
            }
            string dir = NewCopy(url);
            if (mainCfg != null)
            {
                // null leaves the copy's files as they were copied from the build output.
                File.WriteAllText(Path.Combine(dir, "main.cfg"), mainCfg);
            }
            Assert.Contains(expected, Run(dir, "-testbackend " + args));
        }

        /// <summary>
        /// The trimmed output must be exactly this one message, so nothing else may be printed
        /// before or after it.
        /// </summary>
        [Theory]
        [InlineData("-register", "No ID was specified.")]
        [InlineData("-register NGC-1001", "MSI not installed.")]
        public void RegisterEndsBeforeWmiOrAtIt(string args, string expected)
        {
            Assert.Equal(expected, Run(NewCopy(), args).Trim());
        }

        /// <summary>
        /// A page containing the gbar element is reported as success and any other page as failure.
        /// Without -host the program only prints the missing-option message, so no listener is
        /// started.
        /// </summary>
        [Theory]
        [InlineData("<html><div id=gbar></div></html>", "Result: Success")]
        [InlineData("<html>blocked</html>", "Result: Failed")]
        [InlineData(null, "Missing required option: -host <hostname>")]
        public async Task TestProxyFetchesThePageThroughTheProxy(string page, string expected)
        {
            string dir = NewCopy();
            if (page == null)
            {
                Assert.Contains(expected, Run(dir, "-testproxy"));
                return;
            }

            // A loopback proxy that records the request line and answers with the page.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 again lets the OS choose the port, which is then passed to the program with
            // -port.
            proxy.Start();
            string requestLine = null;
            // Serves exactly one connection: it reads the request head, keeps its first line,
            // writes a fixed 200 reply with the page, and closes the connection.
            Task served = Task.Run(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StringBuilder head = new StringBuilder();
                    // Stops at the blank line (CRLF CRLF) that ends the HTTP headers, or when the
                    // client closes the connection and ReadByte returns -1.
                    while (!head.ToString().Contains("\r\n\r\n"))
                    {
                        int b = stream.ReadByte();
                        if (b < 0) break;
                        // Each byte becomes one char, which is enough for an ASCII request head.
                        head.Append((char)b);
                    }
                    requestLine = head.ToString().Split('\r')[0];
                    byte[] body = Encoding.ASCII.GetBytes(page);
                    // Content-Length and Connection: close let the client read exactly the body
                    // and then see the connection end.
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);
                    stream.Write(body, 0, body.Length);
                }
            });
            int port = ((IPEndPoint)proxy.LocalEndpoint).Port;
            // Run returns only after the program has exited, so by then the listener has either
            // served its one connection or was never contacted.
            string output = Run(dir, "-testproxy -host 127.0.0.1 -port " + port);
            // Stopping the listener makes an AcceptTcpClient that is still waiting throw, so
            // served completes as faulted instead of hanging.
            proxy.Stop();

            // WhenAny returns served if it finishes within 5 seconds. Awaiting WhenAny does not
            // rethrow served's exception, so a failed serve shows up below as a null requestLine.
            // The write to requestLine on the pool thread is complete once served has finished.
            Assert.Same(served, await Task.WhenAny(served, Task.Delay(5000)));
            // A request sent through a proxy carries the target's absolute URL in its request
            // line, not just the path.
            Assert.StartsWith("GET http://google.com/ ", requestLine);
            Assert.Contains("  Port: " + port, output);
            Assert.Contains(expected, output);
        }

        /// <summary>
        /// The cases cover the id from main.cfg, -deviceid winning over main.cfg, and -regcode also
        /// winning over main.cfg, where it gives an invalid id.
        /// </summary>
        [Theory]
        [InlineData("deviceid=NGC-1001", "", "Check-in succeeded, organization: Acme Widgets, location: Building 4, Springfield")]
        [InlineData("deviceid=NGC-9999", "-deviceid NGC-2002", "Check-in succeeded, organization: Northwind Traders, location: Head Office")]
        [InlineData("deviceid=NGC-1001", "-regcode NGC-9999", "Check-in FAILED, invalid ID: NGC-9999")]
        public void ServiceChecksInUntilSigterm(string mainCfg, string args, string expected)
        {
            string dir = NewCopy();
            // The appended newline makes the key line end like a normal config line.
            File.WriteAllText(Path.Combine(dir, "main.cfg"), mainCfg + "\n");
            string log = Path.Combine(dir, "NetworkGlueCollector.log");
            // --no-daemon keeps mono-service in the foreground, so p is the service process
            // itself. -l puts the lock file inside the copy, so separate runs don't share one
            // lock.
            using (Process p = Start(dir, "mono-service", "--no-daemon -l:" + Path.Combine(dir, "svc.lock") + " NetworkGlueCollector.exe " + args))
            {
                try
                {
                    // The text is asserted even when polling times out, so a missing result fails
                    // on Contains and the test shows what the log did hold.
                    string text = WaitForLog(log, expected);
                    Assert.Contains("Service started.", text);
                    Assert.Contains("Proxy is disabled.", text);
                    Assert.Contains(expected, text);

                    // mono-service stops the service on SIGTERM. The test then requires an exit
                    // within 30 seconds and a stop message in the log.
                    Process.Start("kill", "-TERM " + p.Id).WaitForExit(10000);
                    Assert.True(p.WaitForExit(30000), "service did not stop");
                    Assert.Contains("Service stopped.", File.ReadAllText(log));
                }
                finally
                {
                    // Kills the service if an assertion failed before it stopped, so no process is
                    // left running.
                    if (!p.HasExited) p.Kill();
                }
            }
        }

        /// <summary>
        /// Rereads the whole log every 100 ms, up to 300 times (about 30 seconds), and returns as
        /// soon as the text contains expected. Otherwise it returns the last text read, or "" if
        /// the log never appeared.
        /// </summary>
        private static string WaitForLog(string log, string expected)
        {
            string text = "";
            for (int i = 0; i < 300 && !text.Contains(expected); i++)
            {
                Thread.Sleep(100);
                if (File.Exists(log))
                {
                    // FileShare.ReadWrite lets the log be opened while the running service still
                    // has it open for writing.
                    using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader r = new StreamReader(fs))
                    {
                        text = r.ReadToEnd();
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Each run replaces serviceExceptionError.txt. After -status it holds a
        /// NotImplementedException, -getdomains overwrites it with the rootDSE failure, and a later
        /// -v leaves no such file.
        /// </summary>
        [Fact]
        public void ExceptionUnderMonoIsLoggedAndClearedByTheNextStart()
        {
            string dir = NewCopy();
            string error = Path.Combine(dir, "serviceExceptionError.txt");
            Run(dir, "-status");
            Assert.Contains("NotImplementedException", File.ReadAllText(error));

            // -getdomains binds serverless (LDAP://rootDSE), which Mono takes as a host name.
            Run(dir, "-getdomains -u a -p b -d domains.txt");
            Assert.Contains("rootDSE", File.ReadAllText(error));
            Assert.DoesNotContain("NotImplementedException", File.ReadAllText(error));

            Run(dir, "-v");
            Assert.False(File.Exists(error));
        }
    }
}
