/*
 * Holds an IPv4 start and end address and, when constructed, expands them into the dotted strings
 * of every address strictly between them, exposed as RangeList. Changing Start or End later leaves
 * RangeList as it was until BuildIpPingList is called again.
 */
using System.Net;
using System.Collections.Generic;

namespace Utility.Network
{
    public class IpRange
    {
        private IPAddress _start;
        private IPAddress _end;
        private List<string> list;
        public IPAddress Start
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
            }
        }

        public IPAddress End
        {
            get
            {
                return _end;
            }

            set
            {
                _end = value;
            }
        }
        
        public List<string> RangeList
        {
            get
            {
                return list;
            }
            set
            {
                list = value;
            }
        }

        public IpRange(IPAddress startIp, IPAddress endIp)
        {
            _start = startIp;
            _end = endIp;
            list = BuildIpPingList();
        }

        public List<string> BuildIpPingList() {
            List<string> rangeList = new List<string>();            
            uint ipStart = NetUtilities.IpToUint(_start.GetAddressBytes()) + 1;
            uint ipEnd = NetUtilities.IpToUint(_end.GetAddressBytes());
            while (ipStart < ipEnd) {
                IPAddress other = new IPAddress(NetUtilities.ReverseBytesArray(ipStart));
                rangeList.Add(other.ToString());
                ipStart++;
            }
            return rangeList;
        }

        public static int NetmaskToBits(string netmask) {
            switch (netmask)
            {
                case "255.255.255.0": return 24;
                case "255.255.255.128": return 25;
                case "255.255.255.192": return 26;
                case "255.255.255.224": return 27;
                case "255.255.255.240": return 28;
                case "255.255.255.248": return 29;
                case "255.255.255.252": return 30;
                case "255.255.255.254": return 31;
                default: return -1;
            }
        }
    }
}
