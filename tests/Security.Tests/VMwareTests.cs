/*
 * Runs the host and guest collectors against a server script fed a fixed sample inventory, and
 * checks the collected fields against that inventory. The fixture starts the server once per test
 * class. Most tests pass ignoreCert because the server's certificate does not pass default
 * validation. One test checks that leaving ignoreCert out makes the connection fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using VMwareDataCollector;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Starts the vSphere stand-in (stubs/vsphere) with its sample inventory on a free port.
    /// </summary>
    public class VSphereStandIn : StandIn
    {
        public const string User = "root";
        public const string Password = "standin-pass";

        /// <summary>
        /// Folder given to the script for its certificate files; Dispose deletes it.
        /// </summary>
        private readonly string certDir;

        public string Host { get { return "127.0.0.1:" + Port; } }

        /// <summary>
        /// A random name under the temp folder, so each instance gets its own certificate folder.
        /// </summary>
        public VSphereStandIn() : this(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))
        {
        }

        private VSphereStandIn(string certDir) : base(Path.Combine("vsphere", "vsphere_standin.py"), "\"" + Path.Combine(RepoRoot, "stubs", "vsphere", "inventory.json") + "\" \"" + certDir + "\"")
        {
            this.certDir = certDir;
        }

        public override void Dispose()
        {
            // The process is ended first, so nothing still writes to the certificate folder while
            // it is deleted.
            base.Dispose();
            if (Directory.Exists(certDir))
            {
                Directory.Delete(certDir, true);
            }
        }
    }

    /// <summary>
    /// Vim25Tests and ZenmerioTests share this collection. Both set
    /// ServicePointManager.ServerCertificateValidationCallback, which is process-wide. xUnit runs
    /// the tests of one collection one at a time, so they never race over it.
    /// </summary>
    [Collection("certificate check")]
    public class VMwareTests : IClassFixture<VSphereStandIn>
    {
        private readonly VSphereStandIn server;

        public VMwareTests(VSphereStandIn server)
        {
            this.server = server;
        }

        [Theory]
        [InlineData(VSphereStandIn.Password, "")]
        [InlineData("wrong", "Cannot complete login due to an incorrect user name or password.")]
        public void TestConnectionGivesEmptyOrTheLoginError(string password, string expected)
        {
            // TestConnection returns "" on success and the server's login fault text otherwise.
            Assert.Equal(expected, new VMwareHost(server.Host, VSphereStandIn.User, password, ignoreCert: true).TestConnection());
        }

        [Fact]
        public void ByDefaultTheHostCertificateIsChecked()
        {
            // The callback is global, and other classes leave an accept-all one set that would
            // hide the default check, so it is saved and cleared.
            RemoteCertificateValidationCallback before = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = null;
            try
            {
                // a stand-in of its own, so that no connection opened under another check is reused
                using (VSphereStandIn selfSigned = new VSphereStandIn())
                {
                    // Without ignoreCert the server's certificate fails default validation and
                    // gives a non-empty error; with ignoreCert the same server connects.
                    Assert.NotEqual("", new VMwareHost(selfSigned.Host, VSphereStandIn.User, VSphereStandIn.Password).TestConnection());
                    Assert.Equal("", new VMwareHost(selfSigned.Host, VSphereStandIn.User, VSphereStandIn.Password, ignoreCert: true).TestConnection());
                }
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = before;
            }
        }

        [Fact]
        public void PerformCollectionWithNetworkingPlacesEveryNicOnItsSwitch()
        {
            VMwareHost host = new VMwareHost(server.Host, VSphereStandIn.User, VSphereStandIn.Password, ignoreCert: true);
            // Networking is off by default; the next test shows that the networking lists stay
            // empty without it.
            host.getNetworkingInfo = true;
            host.PerformCollection();

            Assert.Equal("", host.ConnectionError);
            Assert.Equal("esx01.lab.local", host.Hostname);
            Assert.Equal("VMware ESXi 6.7.0 build-8169922", host.Version);
            Assert.Equal(new[] { "192.168.10.21", "10.20.0.21" }, host.IpList);
            // Adapters come in inventory order, each tagged with the switch it uplinks to; vmnic2
            // is the only one on vSwitch1.
            Assert.Equal(new[] {
                "vmnic0 ixgbe 00:0c:29:3e:51:a0 True 10000 True True vSwitch0",
                "vmnic1 ixgbe 00:0c:29:3e:51:a1 True 10000 True True vSwitch0",
                "vmnic2 igb 00:0c:29:3e:51:b0 True 1000 True False vSwitch1" },
                host.physicalAdapters.Select(a => string.Join(" ", a.name, a.adapterType, a.mac, a.duplex, a.speedMb,
                    a.autoNegotiateSupported, a.wakeOnLanSupported, a.switchName)));
            // Each line holds the name, total ports, free ports, uplink count and port-group
            // count, e.g. vSwitch1 has 1024 ports, 1019 free, one uplink and two port groups.
            Assert.Equal(new[] { "vSwitch0 2560 2548 2 2", "vSwitch1 1024 1019 1 2" },
                host.virtualSwitches.Select(s => string.Join(" ", s.name, s.numPorts, s.numPortsAvailable,
                    s.physicalAdapters.Count, s.portGroups.Count)));
            // Each MAC list holds host virtual NICs and guest NICs attached to that group. The
            // expected lists leave out db01 and legacy01, the two guests whose state is Off.
            // Suspended build01 stays in.
            Assert.Equal(new[] {
                "VM Network vSwitch0 0 00:50:56:8a:10:01,00:50:56:8a:10:04",
                "Management Network vSwitch0 0 00:0c:29:3e:51:a0",
                "Storage vSwitch1 20 00:50:56:6b:22:11",
                "Lab vSwitch1 30 00:50:56:8a:10:02" },
                host.portGroups.Select(p => string.Join(" ", p.name, p.switchName, p.vlandId, string.Join(",", p.macs))));
            // Each host virtual NIC is tied to its port group and switch by name, with a static
            // address (dhcp False).
            Assert.Equal(new[] {
                "vmk0 Management Network vSwitch0 00:0c:29:3e:51:a0 192.168.10.21 255.255.255.0 False",
                "vmk1 Storage vSwitch1 00:50:56:6b:22:11 10.20.0.21 255.255.255.0 False" },
                host.hostVirtualNics.Select(n => string.Join(" ", n.name, n.portGroup, n.switchName, n.mac, n.ip,
                    n.subnetMask, n.dhcp)));
            // Guest NICs carry their port group and switch as names; jump01 has no NICs, so its
            // line ends at the colon.
            Assert.Equal(new[] {
                "web01 On Ubuntu Linux (64-bit) Web front end: Network adapter 1 VM Network vSwitch0 00:50:56:8a:10:01; Network adapter 2 Lab vSwitch1 00:50:56:8a:10:02",
                "db01 Off Microsoft Windows Server 2016 (64-bit) SQL Server: Network adapter 1 VM Network vSwitch0 00:50:56:8a:10:03",
                "build01 Suspended CentOS 7 (64-bit) : Network adapter 1 VM Network vSwitch0 00:50:56:8a:10:04",
                "legacy01 Off Other Linux (32-bit) Old appliance: Network adapter 1 Lab vSwitch1 00:50:56:8a:10:05",
                "jump01 On Debian GNU/Linux 10 (64-bit) Jump host: " },
                host.VmwareGuests.Select(g => string.Join(" ", g.Name, g.State, g.OperatingSystem, g.Notes) + ": " +
                    string.Join("; ", g.nics.Select(n => string.Join(" ", n.name, n.portGroup, n.switchName, n.mac)))));
        }

        [Fact]
        public void PerformCollectionWithoutNetworkingGetsHostAndGuestsOnly()
        {
            VMwareHost host = new VMwareHost(server.Host, VSphereStandIn.User, VSphereStandIn.Password, ignoreCert: true);
            host.PerformCollection();

            Assert.Equal("", host.ConnectionError);
            Assert.Equal("esx01.lab.local", host.Hostname);
            Assert.Equal("VMware ESXi 6.7.0 build-8169922", host.Version);
            // Without networking the lists exist but are empty, not null, while guests are still
            // read, each with no NICs.
            Assert.Empty(host.IpList);
            Assert.Empty(host.physicalAdapters);
            Assert.Empty(host.virtualSwitches);
            Assert.Empty(host.hostVirtualNics);
            Assert.Equal(new[] { "web01 On 0", "db01 Off 0", "build01 Suspended 0", "legacy01 Off 0", "jump01 On 0" },
                host.VmwareGuests.Select(g => g.Name + " " + g.State + " " + g.nics.Count));
        }

        [Fact]
        public void GuestCollectionFollowsTheTokenOverEveryPage()
        {
            // The stand-in's sample inventory sends two objects a page: five guests take three pages.
            var guests = VMwareGuestDataCollector.PerformCollection(server.Host, VSphereStandIn.User, VSphereStandIn.Password, ignoreCert: true);

            Assert.Equal(new[] { "web01", "db01", "build01", "legacy01", "jump01" }, guests.Select(g => g.Name));
        }

        [Fact]
        public void UnreachableHostSetsConnectionError()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding port 0 and then stopping gives a port that nothing listens on, so the
            // connection is refused.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            VMwareHost host = new VMwareHost("127.0.0.1:" + port, VSphereStandIn.User, VSphereStandIn.Password);
            host.PerformCollection();

            Assert.NotEqual("", host.ConnectionError);
            // Collection stops at the connection error: Version stays empty and VmwareGuests is
            // never created.
            Assert.Equal("", host.Version);
            Assert.Null(host.VmwareGuests);
        }
    }
}
