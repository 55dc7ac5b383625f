using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Utility.Network;
using Xunit;

namespace Security.Tests
{
    public class NetUtilitiesTests
    {
        [Fact]
        public void RangeExpandsAcrossOctetsAndCounts()
        {
            Assert.Equal(new[] { "10.0.0.254", "10.0.0.255", "10.0.1.0", "10.0.1.1" },
                NetUtilities.GetIpListFromRange("10.0.0.254-10.0.1.1"));
            Assert.Empty(NetUtilities.GetIpListFromRange("10.0.0.9-10.0.0.1"));
            Assert.Empty(NetUtilities.GetIpListFromRange("10.0.0.1"));
            Assert.Empty(NetUtilities.GetIpListFromRange("10.0.0.1", "nonsense"));

            // Spaces around the dash are allowed. The expected total is 4 for the first range, 256
            // for a full last octet, and 1 for "host" and "a-b-c" together.
            Assert.Equal(4 + 1 + 256, NetUtilities.GetIpCount(new List<string> { "10.0.0.254 - 10.0.1.1", "host", "1.1.1.0-1.1.1.255", "a-b-c" }));
            Assert.Equal(3, NetUtilities.GetIpCount(new List<string> { "10.0.0.1-10.0.0.200", "x" }, 2));
            // The string form expects 11 for a ten-address range, one address and a trailing
            // comma, yet 0 for one address on its own. A range end that is not an address throws
            // FormatException.
            Assert.Equal(11, NetUtilities.GetIpCount("10.0.0.1-10.0.0.10, 10.0.0.50,"));
            Assert.Equal(0, NetUtilities.GetIpCount("10.0.0.1"));
            Assert.Throws<FormatException>(() => NetUtilities.GetIpCount("10.0.0.1-oops"));

            // A range that ends at the all-ones address stops there.
            var top = Task.Run(() => NetUtilities.GetIpListFromRange("255.255.255.254-255.255.255.255"));
            Assert.True(top.Wait(10000));
            Assert.Equal(new[] { "255.255.255.254", "255.255.255.255" }, top.Result);
            // The expected total is 6 + 1 + 2 = 9, from the string form, the list form, and the
            // list form with a second argument of 0.
            var count = Task.Run(() => NetUtilities.GetIpCount("255.255.255.250-255.255.255.255") + NetUtilities.GetIpCount(new List<string> { "255.255.255.255-255.255.255.255" })
                + NetUtilities.GetIpCount(new List<string> { "255.255.255.254-255.255.255.255" }, 0));
            Assert.True(count.Wait(10000));
            Assert.Equal(9, count.Result);
            // A run that ends at the top address still comes back as one range string.
            var merged = Task.Run(() => NetUtilities.GetIpListWithRanges(new List<string> { "255.255.255.250-255.255.255.255" }));
            Assert.True(merged.Wait(10000));
            Assert.Equal(new[] { "255.255.255.250-255.255.255.255" }, merged.Result);

            // GetNextIp carries into the third octet; input that cannot be parsed gives an empty
            // string.
            Assert.Equal("10.0.1.0", NetUtilities.GetNextIp("10.0.0.255"));
            Assert.Equal("", NetUtilities.GetNextIp("not-an-ip"));
        }

        [Fact]
        public void IpListWithRangesMergesRunsAndDropsInvalidEntries()
        {
            List<string> input = new List<string> { "10.0.0.7", " 10.0.0.2-10.0.0.3 ", "10.0.0.1", "10.0.0.3", "", "bad",
                "10.0.1.255-10.0.2.0", "0.1.2.3", "10.0.0.9-x" };

            Assert.Equal(new[] { "10.0.0.1-10.0.0.3", "10.0.0.7", "10.0.1.255-10.0.2.0" }, NetUtilities.GetIpListWithRanges(input));
            Assert.Equal(new uint[] { 0x0A000001, 0x0A000002, 0x0A000003, 0x0A000007, 0x0A0001FF, 0x0A000200 },
                NetUtilities.GetSortedUintIpListList(input));
        }

        /// <summary>
        /// IsValidIP also rejects a first octet of 0, which IsValidIpAddress accepts. Both reject
        /// octets above 255, too few or too many parts, and the empty string.
        /// </summary>
        [Theory]
        [InlineData("192.168.0.1", true, true)]
        [InlineData("0.1.2.3", false, true)]
        [InlineData("256.1.1.1", false, false)]
        [InlineData("10.1", false, false)]
        [InlineData("10.1.1.1.1", false, false)]
        [InlineData("", false, false)]
        public void IpAddressValidation(string ip, bool validIp, bool validIpAddress)
        {
            Assert.Equal(validIp, NetUtilities.IsValidIP(ip));
            Assert.Equal(validIpAddress, NetUtilities.IsValidIpAddress(ip));
        }

        [Fact]
        public void HostDomainAndRangeValidation()
        {
            Assert.True(NetUtilities.IsValidHostname("web-1.corp.local"));
            Assert.False(NetUtilities.IsValidHostname("a..b"));
            Assert.True(NetUtilities.IsValidDomainName("corp.local"));
            // A domain name needs a dot, and c.local is rejected even though corp.local passes.
            Assert.False(NetUtilities.IsValidDomainName("server01"));
            Assert.False(NetUtilities.IsValidDomainName("c.local"));
            // A single label such as server01 passes because it is accepted as a host name.
            Assert.True(NetUtilities.IsValidHostOrDomainName("server01"));

            Assert.True(NetUtilities.ValidateIpRange("9.255.255.255", "10.0.0.0"));
            Assert.False(NetUtilities.ValidateIpRange("10.0.1.0", "10.0.0.255"));
            Assert.False(NetUtilities.ValidateIpRange("10.0.0", "10.0.0.5"));

            // Names are cut at the first dot, but an IP address is returned whole.
            Assert.Equal("dc1", NetUtilities.GetShortHostname("dc1.corp.local"));
            Assert.Equal("10.0.0.1", NetUtilities.GetShortHostname("10.0.0.1"));
        }

        [Fact]
        public void UintAndStringConversionsAgree()
        {
            // Octets map to bytes from high to low: 192, 168, 10, 1 become 0xC0A80A01. The
            // byte-array overload and the lower-case overload use the same order.
            Assert.Equal(0xC0A80A01u, NetUtilities.IpToUint("192.168.10.1"));
            Assert.Equal(0x00000105u, NetUtilities.IpToUint(new byte[] { 0, 0, 1, 5 }));
            Assert.Equal(0x0A00FF00u, NetUtilities.ipToUint(new byte[] { 10, 0, 255, 0 }));
            Assert.Equal(0xFFFFFFFEu, NetUtilities.IpStringToUint(" 255.255.255.254 "));
            // IpStringToUint trims its input and returns 0 for bad input, while IpToUint throws
            // FormatException instead.
            Assert.Equal(0u, NetUtilities.IpStringToUint("garbage"));
            Assert.Throws<FormatException>(() => NetUtilities.IpToUint("garbage"));
            Assert.Equal("192.168.10.1", NetUtilities.UintToIpString(0xC0A80A01));
            Assert.Equal("255.0.0.7", NetUtilities.IpUintToString(0xFF000007));
            Assert.Equal(0x0100000Au, NetUtilities.ReverseBytesArray(0x0A000001));
        }

        [Fact]
        public void RangeMembershipAndNetmasks()
        {
            // Keys are range starts and values are inclusive ends; a single address is a range
            // whose start and end are equal.
            SortedDictionary<uint, uint> sorted = new SortedDictionary<uint, uint> { { 0x0A000000, 0x0A0000FF }, { 0xC0A80001, 0xC0A80001 } };
            Dictionary<uint, uint> plain = new Dictionary<uint, uint>(sorted);
            Assert.True(NetUtilities.IpInRangeList("10.0.0.255", sorted));
            Assert.True(NetUtilities.IpInRangeList("192.168.0.1", plain));
            Assert.False(NetUtilities.IpInRangeList("10.0.1.0", sorted));
            Assert.False(NetUtilities.IpInRangeList("192.168.0.2", plain));
            Assert.False(NetUtilities.IpInRangeList(0x09FFFFFFu, sorted));
            // Once the range 0 to 1 is added, an unparseable string counts as in range, which
            // shows that it is checked as the value 0.
            sorted.Add(0, 1);
            Assert.True(NetUtilities.IpInRangeList("not an ip", sorted));

            Assert.True(NetUtilities.IsIpInRange("10.0.1.0", new List<string> { "10.0.0.250", "10.0.1.5" }));
            Assert.False(NetUtilities.IsIpInRange("10.0.1.6", new List<string> { "10.0.0.250", "10.0.1.5" }));
            Assert.False(NetUtilities.IsIpInRange("10.0.0.1", new List<string> { "10.0.0.01" }));

            // The result is the count of leading one bits in a contiguous mask, so 8 and 31 are
            // accepted. The all-ones mask and a non-contiguous mask give -1, and IpRange's version
            // gives -1 even for 255.255.0.0.
            Assert.Equal(8, NetUtilities.NetmaskToBits("255.0.0.0"));
            Assert.Equal(31, NetUtilities.NetmaskToBits("255.255.255.254"));
            Assert.Equal(-1, NetUtilities.NetmaskToBits("255.255.255.255"));
            Assert.Equal(-1, NetUtilities.NetmaskToBits("255.0.255.0"));
            Assert.Equal(-1, IpRange.NetmaskToBits("255.255.0.0"));
        }

        [Fact]
        public void IpRangeListsTheHostsBetweenNetworkAndBroadcast()
        {
            IpRange range = new IpRange(IPAddress.Parse("10.0.0.252"), IPAddress.Parse("10.0.1.3"));
            Assert.Equal(new[] { "10.0.0.253", "10.0.0.254", "10.0.0.255", "10.0.1.0", "10.0.1.1", "10.0.1.2" }, range.RangeList);
            Assert.Empty(new IpRange(IPAddress.Parse("10.0.0.0"), IPAddress.Parse("10.0.0.1")).RangeList);
        }

        [Fact]
        public void ComparersSortAddressesNumerically()
        {
            List<string> ips = new List<string> { "10.0.0.10, web", "9.200.1.1", "10.0.0.9", " 10.0.0.100" };
            ips.Sort(new StringComparerByIp());
            Assert.Equal(new[] { "9.200.1.1", "10.0.0.9", "10.0.0.10, web", " 10.0.0.100" }, ips);
            // An incomplete address compares as 0 against a full one.
            Assert.Equal(0, new StringComparerByIp().Compare("10.1", "10.1.1.1"));

            // Values from 0x80000000 upward would sort first as signed ints; the expected order
            // shows an unsigned comparison.
            List<uint> values = new List<uint> { 0xC0000000, 5, 0x7FFFFFFF, 0xFFFFFFFF };
            values.Sort(new UintComparerByIp());
            Assert.Equal(new uint[] { 5, 0x7FFFFFFF, 0xC0000000, 0xFFFFFFFF }, values);
        }

        [Fact]
        public void PortChecksSeeALoopbackListener()
        {
            // Port 0 gets a free port from the operating system. Once the listener stops, the same
            // port is expected to show as closed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.True(NetUtilities.QuickPortCheck("127.0.0.1", port, 5));
                Assert.True(NetUtilities.TestPortWithTimeout("127.0.0.1", port, TimeSpan.FromSeconds(5)));
            }
            finally
            {
                listener.Stop();
            }

            Assert.False(NetUtilities.QuickPortCheck("127.0.0.1", port, 5));
            Assert.False(NetUtilities.TestPortWithTimeout("127.0.0.1", port, TimeSpan.FromSeconds(5)));
            // 70000 is above the highest port, 65535. QuickPortCheck returns false for it, while
            // TestPortWithTimeout throws.
            Assert.False(NetUtilities.QuickPortCheck("127.0.0.1", 70000, 5));
            Assert.Throws<ArgumentOutOfRangeException>(() => NetUtilities.TestPortWithTimeout("127.0.0.1", 70000, TimeSpan.FromSeconds(1)));
        }

        [Fact]
        public void PingAnswersForLoopback()
        {
            // A result of 0 or more means the loopback address answered.
            Assert.True(NetUtilities.Ping("127.0.0.1") >= 0);
        }
    }
}
