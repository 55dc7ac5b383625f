/*
 * Calls the Reporter file service through the client built by ReporterTransferFactory. The service
 * script is started once per class by ReporterFixture, which fills a temporary folder with two
 * files and passes the folder plus the accepted domain, user and password to the script. The tests
 * check that file contents come back byte for byte with the request fields echoed, and that a
 * wrong password or an unknown key raises a FaultException.
 */
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using NetworkDetectiveInspector.Service.ReporterTransfer;
using NetworkDetectiveInspector.Service.ReporterTransfer.Interfaces;
using Xunit;

namespace Security.Tests
{
    /// <summary>Starts the Reporter stand-in (stubs/Reporter) on a free port with a folder of files.</summary>
    public sealed class ReporterFixture : StandIn
    {
        public readonly string Host, Folder;

        /// <summary>
        /// Chains to the private constructor so one random path is used both in the script
        /// arguments and for Folder.
        /// </summary>
        public ReporterFixture() : this(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))
        {
        }

        /// <summary>
        /// The folder is created while the base constructor's arguments are built, before the base
        /// constructor runs. Quotes keep a path containing spaces as one argument, and the domain,
        /// user and password follow it.
        /// </summary>
        private ReporterFixture(string folder) : base(Path.Combine("Reporter", "reporter.py"), "\"" + Directory.CreateDirectory(folder).FullName + "\" dom usr pw")
        {
            Folder = folder;
            // The bytes include 0, CR LF and 255, so the contents compared below must survive as
            // binary rather than text.
            File.WriteAllBytes(Path.Combine(Folder, "data.bin"), new byte[] { 0, 1, 2, 13, 10, 255, 45, 45 });
            File.WriteAllText(Path.Combine(Folder, "connector.zip"), "connector");
            Host = "127.0.0.1:" + Port;
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
        }

        public override void Dispose()
        {
            // The script is stopped before the folder it serves is deleted.
            base.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Tests in the same named collection never run in parallel with each other.
    /// </summary>
    [Collection("certificate check")]
    public class ReporterTests : IClassFixture<ReporterFixture>
    {
        readonly ReporterFixture reporter;

        public ReporterTests(ReporterFixture reporter)
        {
            this.reporter = reporter;
        }

        [Fact]
        public void GetFileAndGetConnectorFileReturnTheFolderBytesAndEchoTheHeaders()
        {
            IReporterTransfer client = new ReporterTransferFactory().Create(reporter.Host);
            var request = new ReporterFileRequest { Cipher = "c1", Domain = "dom", User = "usr", Pwd = "pw", Key = "data.bin" };

            ReporterFileResponse file = client.GetFile(request);
            Assert.Equal(File.ReadAllBytes(Path.Combine(reporter.Folder, "data.bin")), file.Contents);
            // All five request fields are echoed back in the response.
            Assert.Equal(new[] { "c1", "dom", "usr", "pw", "data.bin" }, new[] { file.Cipher, file.Domain, file.User, file.Pwd, file.Key });

            ReporterFileResponse connector = client.GetConnectorFile(request);
            Assert.Equal(File.ReadAllBytes(Path.Combine(reporter.Folder, "connector.zip")), connector.Contents);
            // The connector call returns connector.zip's contents even though Key still names
            // data.bin.
            Assert.Equal("usr", connector.User);
        }

        [Theory]
        [InlineData("bad", "data.bin", "Access denied")]
        [InlineData("pw", "missing.bin", "File not found")]
        public void BadCredentialsAndMissingFilesAreFaults(string pwd, string key, string message)
        {
            IReporterTransfer client = new ReporterTransferFactory().Create(reporter.Host);
            var request = new ReporterFileRequest { Domain = "dom", User = "usr", Pwd = pwd, Key = key };

            // Only the start of the fault message is checked.
            FaultException fault = Assert.Throws<FaultException>(() => client.GetFile(request));
            Assert.StartsWith(message, fault.Message);
        }
    }
}
