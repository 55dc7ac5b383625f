/*
 * Exercises Proxy.LoadProxySettings, which reads a key=value proxy settings file into a
 * ProxySetting and sets or clears the process-wide WebRequest.DefaultWebProxy. Each test writes
 * the file with a chosen last-write time, because whether the file is read again depends on that
 * time. It then checks the ProxySetting fields and the installed proxy. The constructor points ps
 * at a file in a new temporary folder, and Dispose restores the saved proxy and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Net;
using Utility;
using Utility.Network;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The proxy tests change the process-wide WebRequest.DefaultWebProxy, so they run alone.
    /// </summary>
    [CollectionDefinition("DefaultWebProxy", DisableParallelization = true)]
    public class DefaultWebProxyCollection
    {
    }

    [Collection("DefaultWebProxy")]
    public class ProxyTests : IDisposable
    {
        /// <summary>
        /// Captured when xUnit builds the instance, before the test changes anything, so Dispose
        /// can put the original proxy back.
        /// </summary>
        private readonly IWebProxy saved = WebRequest.DefaultWebProxy;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "proxyt_" + Path.GetRandomFileName());
        private readonly ProxySetting ps = new ProxySetting();

        public ProxyTests()
        {
            Directory.CreateDirectory(dir);
            ps.proxyFile = Path.Combine(dir, "proxy.settings");
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = saved;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Setting the write time explicitly lets a test repeat a time (no reload) or move it
        /// forward (reload) without waiting for the clock.
        /// </summary>
        private void WriteSettings(DateTime writeTime, params string[] lines)
        {
            File.WriteAllLines(ps.proxyFile, lines);
            File.SetLastWriteTime(ps.proxyFile, writeTime);
        }

        [Fact]
        public void SettingsFileInstallsTheDefaultProxyWithCredentials()
        {
            // The lines show that keys may differ in case and have spaces around "=", that Yes
            // counts as on, that epwd holds an encrypted password, and that an unknown key
            // (colour) is ignored without setting settingsError.
            WriteSettings(DateTime.Now.AddMinutes(-10), "UseProxy = Yes", "host=127.0.0.1", "port = 3128",
                "user=agent", "domain=CORP", "epwd=" + EncryptionUtil.Encrypt("s3cret"), "colour=blue");

            Proxy.LoadProxySettings(ps, null);

            Assert.Equal("", ps.settingsError);
            Assert.True(ps.settingsChanged);
            Assert.True(ps.useProxy);
            Assert.Equal("127.0.0.1", ps.host);
            Assert.Equal(3128, ps.port);
            WebProxy proxy = Assert.IsType<WebProxy>(WebRequest.DefaultWebProxy);
            Assert.Equal(new Uri("http://127.0.0.1:3128/"), proxy.Address);
            NetworkCredential cred = Assert.IsType<NetworkCredential>(proxy.Credentials);
            Assert.Equal("agent", cred.UserName);
            // The epwd value is decrypted back to the plain password.
            Assert.Equal("s3cret", cred.Password);
            Assert.Equal("CORP", cred.Domain);
        }

        [Fact]
        public void FileIsReloadedOnlyWhenItsWriteTimeIsNewer()
        {
            // A log is passed here so the disabled message can be read back at the end; the other
            // tests pass null for the log.
            Log log = new Log(dir, "proxy.log");
            log.Open();
            DateTime first = DateTime.Now.AddHours(-2);
            WriteSettings(first, "useproxy=true", "host=127.0.0.1", "port=8080", "pwd=plain");
            Proxy.LoadProxySettings(ps, log);
            // With no user line, pwd alone gives a proxy with null Credentials.
            Assert.Null(Assert.IsType<WebProxy>(WebRequest.DefaultWebProxy).Credentials);

            // The write time is the same as before, so the new contents are not read and host
            // stays 127.0.0.1.
            WriteSettings(first, "useproxy=true", "host=127.0.0.2", "port=8081");
            Proxy.LoadProxySettings(ps, log);
            Assert.False(ps.settingsChanged);
            Assert.Equal("127.0.0.1", ps.host);

            // One minute later the file is read again and the new address is installed.
            WriteSettings(first.AddMinutes(1), "useproxy=true", "host=127.0.0.2", "port=8081");
            Proxy.LoadProxySettings(ps, log);
            Assert.True(ps.settingsChanged);
            Assert.Equal(new Uri("http://127.0.0.2:8081/"), ((WebProxy)WebRequest.DefaultWebProxy).Address);

            // useproxy=off turns the proxy off, clears host and sets DefaultWebProxy to null, even
            // though host and port are given.
            WriteSettings(first.AddMinutes(2), "useproxy=off", "host=127.0.0.3", "port=1");
            Proxy.LoadProxySettings(ps, log);
            Assert.False(ps.useProxy);
            Assert.Equal("", ps.host);
            Assert.Null(WebRequest.DefaultWebProxy);
            log.Close();
            Assert.Contains("Proxy is disabled.", File.ReadAllText(Path.Combine(dir, "proxy.log")));
        }

        [Fact]
        public void BadPortDisablesTheProxyAndRecordsTheError()
        {
            // Starting from a working proxy shows that the next load clears it.
            WriteSettings(DateTime.Now.AddMinutes(-10), "useproxy=true", "host=127.0.0.1", "port=80");
            Proxy.LoadProxySettings(ps, null);
            Assert.NotNull(WebRequest.DefaultWebProxy);

            // port=eighty is not a number. The error names the bad value, the proxy is turned off,
            // port becomes -1 and the default proxy is cleared.
            WriteSettings(DateTime.Now.AddMinutes(-5), "useproxy=true", "host=127.0.0.1", "port=eighty");
            Proxy.LoadProxySettings(ps, null);

            Assert.Contains("eighty", ps.settingsError);
            Assert.False(ps.useProxy);
            Assert.Equal(-1, ps.port);
            Assert.Null(WebRequest.DefaultWebProxy);
        }

        [Fact]
        public void MissingFileClearsTheProxyOnFirstCheckAndAfterItIsRemoved()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 9);
            // This overload takes only the file path; when the file is missing it sets the default
            // proxy to null.
            Proxy.LoadProxySettings(ps.proxyFile, null);
            Assert.Null(WebRequest.DefaultWebProxy);

            // The first check with no file counts as a change; the second, with still no file,
            // does not.
            Proxy.LoadProxySettings(ps, null);
            Assert.True(ps.settingsChanged);
            Proxy.LoadProxySettings(ps, null);
            Assert.False(ps.settingsChanged);

            WriteSettings(DateTime.Now.AddMinutes(-10), "useproxy=true", "host=127.0.0.1", "port=3128");
            Proxy.LoadProxySettings(ps, null);
            File.Delete(ps.proxyFile);
            // Deleting the file counts as a change and turns the proxy off.
            Proxy.LoadProxySettings(ps, null);
            Assert.True(ps.settingsChanged);
            Assert.False(ps.useProxy);
            Assert.Null(WebRequest.DefaultWebProxy);

            // After the file was missing, it is read again even though its write time (-20 min) is
            // older than the one before (-10 min).
            WriteSettings(DateTime.Now.AddMinutes(-20), "useproxy=true", "host=127.0.0.1", "port=3129");
            Proxy.LoadProxySettings(ps, null);
            Assert.Equal(3129, ps.port);
        }
    }
}
