using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Utility.DomainController;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Runs the Active Directory stand-in (stubs/ActiveDirectory) on a free loopback port.
    /// </summary>
    public class SlapdFixture : IDisposable
    {
        /// <summary>
        /// Host:port form of the server address, passed as the domain-controller argument to every
        /// DcUtilities call.
        /// </summary>
        public readonly string Dc;
        private readonly Process slapd;
        /// <summary>
        /// A random folder name under the temp path, so each fixture gets its own server data;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SlapdFixture()
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped at once so slapd can bind the same number.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string script = Path.Combine(StandIn.RepoRoot, "stubs", "ActiveDirectory", "start-slapd.sh");
            // With UseShellExecute false, sh is started directly. The script path and data folder
            // are quoted so paths containing spaces stay single arguments.
            slapd = Process.Start(new ProcessStartInfo("sh", $"\"{script}\" {port} \"{data}\"") { UseShellExecute = false });
            Dc = "127.0.0.1:" + port;
            // Tries to connect up to 101 times with 200 ms sleeps in between, about 20 seconds in
            // all. It gives up early if slapd has already exited instead of waiting out every
            // retry.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A successful connect only proves the port is listening, so the client is
                    // disposed at once and break leaves the for loop.
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException)
                {
                    if (i == 100 || slapd.HasExited) throw new Exception("slapd did not start");
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            // Kill is called only while the process is still running, because Kill on an exited
            // process throws. The wait means the data folder is deleted after the server has
            // stopped.
            if (!slapd.HasExited) slapd.Kill();
            slapd.WaitForExit(5000);
            Directory.Delete(data, true);
        }
    }

    public class DcUtilitiesTests : IClassFixture<SlapdFixture>
    {
        private const string Svc = "CN=svc,CN=Users,DC=corp,DC=example,DC=com";
        private readonly string dc;

        public DcUtilitiesTests(SlapdFixture slapd)
        {
            dc = slapd.Dc;
        }

        /// <summary>
        /// firstLevelOnly drops nested OUs such as Sales/East, and includeAdv adds the System
        /// container. Nested names join their levels with "/".
        /// </summary>
        [Theory]
        [InlineData(false, false, "Builtin|Computers|Domain Controllers|Sales|Sales/East|Users")]
        [InlineData(true, false, "Builtin|Computers|Domain Controllers|Sales|Users")]
        [InlineData(false, true, "Builtin|Computers|Domain Controllers|Sales|Sales/East|System|Users")]
        public void GetDomainsAndOusListsEachDomainsOusAndContainers(bool firstLevelOnly, bool includeAdv, string corpOus)
        {
            string usersDomain;
            List<DcDomain> domains = DcUtilities.GetDomainsAndOus("", "", dc, firstLevelOnly, includeAdv, out usersDomain);

            Assert.Equal("corp.example.com", usersDomain);

            // The order of the domains is not part of the contract, so the names are sorted before
            // comparing. The lab.example.com list is the same in all three cases.
            Assert.Equal(new[] { "corp.example.com", "lab.example.com" }, domains.Select(d => d.domainName).OrderBy(n => n));
            Assert.Equal(corpOus, string.Join("|", domains.Single(d => d.domainName == "corp.example.com").ouList));
            Assert.Equal("Labs|Users", string.Join("|", domains.Single(d => d.domainName == "lab.example.com").ouList));
        }

        [Fact]
        public void GetOUsAndContainersReadsBelowTheGivenPathAndSwallowsErrors()
        {
            DcDomain sales = new DcDomain();
            // A full LDAP path with host:port rooted at OU=Sales. The result includes the root OU
            // itself as well as its child, written Sales/East.
            DcUtilities.GetOUsAndContainers("LDAP://" + dc + "/OU=Sales,DC=corp,DC=example,DC=com", Svc, "Secret1", sales, false, false);
            Assert.Equal(new[] { "Sales", "Sales/East" }, sales.ouList.OrderBy(n => n));

            // A failed bind raises no exception here; the target domain's ouList simply stays
            // empty.
            DcDomain denied = new DcDomain();
            DcUtilities.GetOUsAndContainers("LDAP://" + dc + "/OU=Sales,DC=corp,DC=example,DC=com", Svc, "wrong", denied, false, false);
            Assert.Empty(denied.ouList);
        }

        [Fact]
        public void GetDirectoryEntryBuildsThePathAndRewritesDomainUsers()
        {
            DirectoryEntry entry = DcUtilities.GetDirectoryEntry("ldap://DC=corp,DC=example,DC=com/", dc, @"CORP\svc", "pwd");
            Assert.Equal("LDAP://" + dc + "/DC=corp,DC=example,DC=com", entry.Path);
            Assert.Equal("svc@CORP", entry.Username);
            Assert.Equal(AuthenticationTypes.Secure, entry.AuthenticationType);

            // A bare DN also gets the server prefix. Reading a property makes DirectoryEntry bind,
            // so this also checks that empty credentials are enough to read the entry.
            entry = DcUtilities.GetDirectoryEntry("OU=Sales,DC=corp,DC=example,DC=com", dc, "", "");
            Assert.Equal("OU=Sales,DC=corp,DC=example,DC=com", entry.Properties["distinguishedName"].Value);
        }

        /// <summary>
        /// Each dot-separated label becomes a DC= part, and case is kept; a name without dots gives
        /// a single part.
        /// </summary>
        [Theory]
        [InlineData("corp.example.com", "DC=corp,DC=example,DC=com")]
        [InlineData("CORP", "DC=CORP")]
        public void GetLdapStringFromDomainGivesDcParts(string domain, string ldap)
        {
            Assert.Equal(ldap, DcUtilities.GetLdapStringFromDomain(domain));
        }

        /// <summary>
        /// An empty string means success. An empty password with any user is also expected to
        /// succeed. A wrong password gives "Invalid Credentials", and a name without a backslash is
        /// rejected with a format message. The user part here is the svc account's full DN.
        /// </summary>
        [Theory]
        [InlineData(@"corp.example.com\" + Svc, "Secret1", "")]
        [InlineData(@"corp.example.com\anyone", "", "")]
        [InlineData(@"corp.example.com\" + Svc, "wrong", "Invalid Credentials")]
        [InlineData("svc", "Secret1", "Username must be in the form domain\\username.")]
        public void TestLdapCredsGivesEmptyOnSuccessAndTheMessageOtherwise(string user, string pwd, string message)
        {
            Assert.Equal(message, DcUtilities.TestLdapCreds(user, pwd, dc));
        }

        [Fact]
        public void CheckIfDomainControllerIsFalseWithoutWmi()
        {
            Assert.False(DcUtilities.CheckIfDomainController());
        }
    }
}
