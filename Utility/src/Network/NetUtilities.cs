/*
 * Static helpers for IPv4 addresses. They convert between dotted strings, address bytes and
 * host-order uint values, and expand and count "start-end" ranges. They also collapse sorted
 * address lists back into ranges, check address and name text, and probe hosts by TCP connect or
 * ping. They read the local interfaces to get each subnet's network-to-broadcast range. Numeric
 * work uses uint values with the first octet in the top byte: IpToUint builds them, and
 * ReverseBytesArray or IpUintToString turn them back into addresses. Many helpers swallow
 * exceptions and return an empty list, 0, "" or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace Utility.Network
{
    public static class NetUtilities
    {
        /// <summary>
        /// Treats each pair as an inclusive range from key to value in host-order uint form and
        /// returns true at the first range holding the address. A string that fails to parse
        /// becomes 0 through IpStringToUint, so it matches any range that starts at 0.0.0.0. Any
        /// exception ends the scan with false.
        /// </summary>
        public static bool IpInRangeList(string ip, SortedDictionary<uint, uint> rangeList)
        {
            try
            {
                uint ipInt = IpStringToUint(ip);
                // Every pair is tested in key order until one matches; the sorting is not used to
                // stop early.
                foreach (KeyValuePair<uint, uint> pair in rangeList)
                    if (ipInt >= pair.Key && ipInt <= pair.Value)
                        return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same inclusive key-to-value scan for an address already converted by IpToUint.
        /// </summary>
        public static bool IpInRangeList(uint ip, SortedDictionary<uint, uint> rangeList)
        {
            try
            {
                foreach (KeyValuePair<uint, uint> pair in rangeList)
                    if (ip >= pair.Key && ip <= pair.Value)
                        return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Dictionary form of the string overload; the order of the pairs does not matter, because
        /// the whole collection is scanned.
        /// </summary>
        public static bool IpInRangeList(string ip, Dictionary<uint, uint> rangeList)
        {
            try
            {
                uint ipInt = IpStringToUint(ip);
                foreach (KeyValuePair<uint, uint> pair in rangeList)
                    if (ipInt >= pair.Key && ipInt <= pair.Value)
                        return true;
            }
            catch
            {
            }

            return false;
        }

        public static bool IpInRangeList(uint ip, Dictionary<uint, uint> rangeList)
        {
            try
            {
                foreach (KeyValuePair<uint, uint> pair in rangeList)
                    if (ip >= pair.Key && ip <= pair.Value)
                        return true;
            }
            catch
            {
            }

            return false;
        }

        public static bool IsIpInRange(string ip, List<string> ipRange)
        {
            if (ipRange.Count == 1) return ipRange[0] == ip;

            uint startIp = BitConverter.ToUInt32(IPAddress.Parse(ipRange[0]).GetAddressBytes().Reverse().ToArray(), 0);
            uint endIp = BitConverter.ToUInt32(IPAddress.Parse(ipRange[1]).GetAddressBytes().Reverse().ToArray(), 0);
            uint ipInt = BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes().Reverse().ToArray(), 0);
            return ipInt >= startIp && ipInt <= endIp;
        }

        /// <summary>
        /// Text that contains a dot and is not a dotted IPv4 address per IsValidIP goes through
        /// MyUtility.GetStringBefore with "."; addresses and dotless names come back unchanged.
        /// </summary>
        public static string GetShortHostname(string hostname)
        {
            if (hostname.Contains(".") && !IsValidIP(hostname))
                return MyUtility.GetStringBefore(hostname, ".");
            return hostname;
        }

        public static List<string> GetIpListFromRange(string range)
        {
            List<string> ipList = new List<string>();

            if (range.Contains("-"))
            {
                string[] ips = range.Split(new[] {'-'}, StringSplitOptions.RemoveEmptyEntries);
                if (ips.Length == 2) ipList = GetIpListFromRange(ips[0], ips[1]);
            }

            return ipList;
        }

        /// <summary>
        /// Expands an inclusive range into dotted strings. Both bounds become host-order uints, and
        /// each value is rebuilt as an IPAddress; strings already in the list are not added again.
        /// A start above the end, or a bound that fails to parse, gives an empty list.
        /// </summary>
        public static List<string> GetIpListFromRange(string startingIp, string endingIp)
        {
            List<string> ipAddress = new List<string>();
            try
            {
                IPAddress sip = IPAddress.Parse(startingIp);
                IPAddress eip = IPAddress.Parse(endingIp);
                uint startIp = IpToUint(sip.GetAddressBytes());
                uint endIp = IpToUint(eip.GetAddressBytes());
                while (startIp <= endIp)
                {
                    try
                    {
                        // ReverseBytesArray puts the host-order value in the byte layout the
                        // IPAddress(long) constructor reads.
                        IPAddress ip = new IPAddress(ReverseBytesArray(startIp));
                        var ipstr = ip.ToString();
                        if (!ipAddress.Contains(ipstr))
                            ipAddress.Add(ipstr);
                    }
                    catch
                    {
                    }

                    if (startIp == endIp)
                        break;
                    startIp += 1;
                } // while 
            }
            catch
            {
            }

            return ipAddress;
        }

        public static string GetNextIp(string ip)
        {
            try
            {
                IPAddress lip = IPAddress.Parse(ip);
                uint ipvalue = IpToUint(lip.GetAddressBytes());
                ipvalue += 1;
                IPAddress tip = new IPAddress(NetUtilities.ReverseBytesArray(ipvalue));
                return tip.ToString();
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Reports whether a TCP connection completes within timeoutSecs. A timeout is raised as
        /// TimeoutException, and an error from BeginConnect or EndConnect also lands in the outer
        /// catch, so all of these return false. The using block disposes the client on every path.
        /// </summary>
        public static bool QuickPortCheck(string ip, int port, int timeoutSecs)
        {
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    IAsyncResult result = tcpClient.BeginConnect(ip, port, null, null);
                    WaitHandle waitHandle = result.AsyncWaitHandle;
                    try
                    {
                        if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(timeoutSecs), false))
                            throw new TimeoutException();

                        // EndConnect throws when the connection was refused or failed, which
                        // becomes false in the outer catch.
                        tcpClient.EndConnect(result);
                    }
                    finally
                    {
                        // Closes the wait handle from BeginConnect whether the wait succeeded or
                        // timed out.
                        waitHandle.Close();
                    }

                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same byte packing as IpToUint(byte[]); IpStringToUint calls this one.
        /// </summary>
        public static uint ipToUint(byte[] ipBytes)
        {
            System.ComponentModel.ByteConverter byteConverter = new System.ComponentModel.ByteConverter();
            uint ip = 0;

            int shifter = 24;

            foreach (var x in ipBytes)
            {
                // if the next value we wish to add is 0, reduce the shifter by 8.  otherwise, shift what we want to add and add it immediately.
                if (ip == 0)
                {
                    ip = (uint) byteConverter.ConvertTo(x, typeof(uint)) << shifter;
                    shifter -= 8;
                }
                else
                {
                    // Once the shift has reached 0, the last octet is added without shifting.
                    if (shifter >= 8)
                        ip += (uint) byteConverter.ConvertTo(x, typeof(uint)) << shifter;
                    else
                        ip += (uint) byteConverter.ConvertTo(x, typeof(uint));
                    shifter -= 8;
                }
            }

            return ip;
        }

        /// <summary>
        /// Formats a host-order uint as dotted text by masking out each byte; 3232235777 gives
        /// 192.168.1.1.
        /// </summary>
        public static string UintToIpString(uint uintIp)
        {
            return string.Format("{0}.{1}.{2}.{3}", uintIp >> 24, (uintIp >> 16) & 255, (uintIp >> 8) & 255,
                uintIp & 255);
        }

        /// <summary>
        /// Trims, parses and packs the text. Any failure returns 0, which cannot be told apart from
        /// 0.0.0.0.
        /// </summary>
        public static uint IpStringToUint(string ip)
        {
            try
            {
                IPAddress sip = IPAddress.Parse(ip.Trim());
                return NetUtilities.ipToUint(sip.GetAddressBytes());
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Walks every interface that is up and whose description lacks "loopback". For each IPv4
        /// unicast address with a mask it builds the subnet range from network address to broadcast
        /// address. Equal ranges from several addresses or interfaces are kept once, and an error
        /// on one address is swallowed so the rest are still read.
        /// </summary>
        public static List<IpRange> BuildIpRangeList()
        {
            List<IpRange> rangeList = new List<IpRange>();

            foreach (NetworkInterface fEtherCard in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (fEtherCard.OperationalStatus != OperationalStatus.Up) continue;
                // Loopback interfaces are recognised by their description text, in any case.
                if (fEtherCard.Description.ToLower().Contains("loopback")) continue;

                IPInterfaceProperties fIfaceIpProperties = fEtherCard.GetIPProperties();
                string ip = "";
                string mask = "";
                foreach (UnicastIPAddressInformation fAddress in fIfaceIpProperties.UnicastAddresses)
                {
                    ip = "";
                    mask = "";
                    try
                    {
                        if (fAddress.Address == null)
                            continue;
                        // IPv6 addresses, whose text contains ':', are skipped; the mask bytes
                        // built below number only four.
                        if (fAddress.Address.ToString().Contains(":")) continue;
                        if (fAddress.IPv4Mask != null)
                        {
                            ip = fAddress.Address.ToString();
                            // The loopback address is skipped even on an interface whose
                            // description does not say loopback.
                            if (ip == "127.0.0.1") continue;
                            mask = fAddress.IPv4Mask.ToString();
                            IPAddress sip = IPAddress.Parse(ip);
                            int bits = NetUtilities.NetmaskToBits(mask);
                            if (bits == -1) continue;
                            // Builds the mask from the prefix length: for 24 bits, uint.MaxValue
                            // >> 24 is 0x000000FF, and its complement is 0xFFFFFF00.
                            uint bits2 = ~(uint.MaxValue >> bits);
                            var sipBytes = sip.GetAddressBytes();
                            var maskBytes = BitConverter.GetBytes(bits2);
                            // BitConverter gives host byte order; reversing yields 255, 255, 255,
                            // 0 on a little-endian host, lining up with GetAddressBytes.
                            Array.Reverse(maskBytes);
                            var networkIp = new byte[sipBytes.Length];
                            var broadcastAddress = new byte[sipBytes.Length];
                            for (int i = 0; i < sipBytes.Length; i++)
                            {
                                networkIp[i] = (byte) (sipBytes[i] & maskBytes[i]); // sip is ip address
                                broadcastAddress[i] = (byte) (sipBytes[i] | ~maskBytes[i]);
                            }

                            IPAddress sip2 = new IPAddress(networkIp);
                            IPAddress sip3 = new IPAddress(broadcastAddress);
                            IpRange ipRange = new IpRange(sip2, sip3);

                            bool duplicateFound = false;
                            foreach (IpRange r in rangeList)
                            {
                                // Ranges count as equal when both ends have the same numeric
                                // Address value.
                                if (r.Start.Address == ipRange.Start.Address && r.End.Address == ipRange.End.Address)
                                {
                                    duplicateFound = true;
                                    break;
                                }
                            }

                            if (!duplicateFound)
                                rangeList.Add(ipRange);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return rangeList;
        }

        public static int NetmaskToBits(string netmask)
        {
            if (netmask == "255.0.0.0") return 8;

            if (netmask == "255.128.0.0") return 9;
            if (netmask == "255.192.0.0") return 10;
            if (netmask == "255.224.0.0") return 11;
            if (netmask == "255.240.0.0") return 12;
            if (netmask == "255.248.0.0") return 13;
            if (netmask == "255.252.0.0") return 14;
            if (netmask == "255.254.0.0") return 15;
            if (netmask == "255.255.0.0") return 16;

            if (netmask == "255.255.128.0") return 17;
            if (netmask == "255.255.192.0") return 18;
            if (netmask == "255.255.224.0") return 19;
            if (netmask == "255.255.240.0") return 20;
            if (netmask == "255.255.248.0") return 21;
            if (netmask == "255.255.252.0") return 22;
            if (netmask == "255.255.254.0") return 23;
            if (netmask == "255.255.255.0") return 24;

            if (netmask == "255.255.255.128") return 25;
            if (netmask == "255.255.255.192") return 26;
            if (netmask == "255.255.255.224") return 27;
            if (netmask == "255.255.255.240") return 28;
            if (netmask == "255.255.255.248") return 29;
            if (netmask == "255.255.255.252") return 30;
            if (netmask == "255.255.255.254") return 31;
            return -1;
        }

        /// <summary>
        /// Unlike IpStringToUint, parse errors reach the caller instead of turning into 0.
        /// </summary>
        public static uint IpToUint(string ip)
        {
            IPAddress sip = IPAddress.Parse(ip.Trim());
            return IpToUint(sip.GetAddressBytes());
        }

        public static uint IpToUint(byte[] ipBytes)
        {
            System.ComponentModel.ByteConverter byteConverter = new System.ComponentModel.ByteConverter();
            uint ip = 0;

            int shifter = 24;

            foreach (var x in ipBytes)
            {
                // if the next value we wish to add is 0, reduce the shifter by 8.  otherwise, shift what we want to add and add it immediately.
                if (ip == 0)
                {
                    ip = (uint) byteConverter.ConvertTo(x, typeof(uint)) << shifter;
                    shifter -= 8;
                }
                else
                {
                    if (shifter >= 8)
                        ip += (uint) byteConverter.ConvertTo(x, typeof(uint)) << shifter;
                    else
                        ip += (uint) byteConverter.ConvertTo(x, typeof(uint));
                    shifter -= 8;
                }
            }

            return ip;
        }

        public static uint ReverseBytesArray(uint ip)
        {
            byte[] ipBytes = BitConverter.GetBytes(ip);
            Array.Reverse(ipBytes);

            return (uint) BitConverter.ToInt32(ipBytes, 0);
        }

        #region Check valid IP Address or Host name

        public static bool IsValidIP(string addr)
        {
            if (string.IsNullOrEmpty(addr)) return false;
            //create our match pattern
            string pattern =
                @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            //create our Regular Expression object
            Regex check = new Regex(pattern, RegexOptions.ExplicitCapture | RegexOptions.Singleline);
            //use IsMatch to validate the IP address
            return check.IsMatch(addr);
        }

        /// <summary>
        /// True if the text passes either the hostname pattern or the stricter domain pattern.
        /// </summary>
        public static bool IsValidHostOrDomainName(string target)
        {
            if (string.IsNullOrEmpty(target))
                return false;
            return IsValidHostname(target) || IsValidDomainName(target);
        }

        public static bool IsValidHostname(string hostname)
        {
            if (string.IsNullOrEmpty(hostname))
            {
                return false;
            }

            // Case-insensitive. Letters, digits and hyphens in labels split by single dots,
            // starting with a letter or digit and ending with at least two letters or digits. So
            // "ab" passes, but "a", "a.b" and "ab-" fail.
            string pattern = @"^(?=[a-z0-9])^((?!\.)([a-z0-9-]*))(\.((?!\.)([a-z0-9-]*)))*[a-z0-9]{2,}$";
            Regex objRegex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture |
                                                RegexOptions.Singleline);
            return objRegex.IsMatch(hostname);
        }

        public static bool IsValidDomainName(string domainName)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                return false;
            }

            // Like the hostname pattern, but the first label needs two or more characters and at
            // least one dot must follow it. So "ab.cd" passes, while a single-label name such as
            // "localhost" fails.
            string pattern =
                @"^(?=[a-z0-9])^((?!\.)([a-z0-9-]{2,}))(\.((?!\.)([a-z0-9-]*)))+[a-z0-9]{2,}$";
            Regex objRegex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture |
                                                RegexOptions.Singleline);
            return objRegex.IsMatch(domainName);
        }

        #endregion

        #region GetIpCount functions

        /// <summary> Get count of total IP addresses in a range</summary>
        /// <param name="ipRangeList">List of strings with IP ranges</param>
        public static int GetIpCount(List<string> ipRangeList)
        {
            int ipCount = 0;
            foreach (string range in ipRangeList)
            {
                // Any entry without '-' counts as one address, whether or not it parses.
                if (!range.Contains("-"))
                {
                    ipCount++;
                }
                else
                {
                    string[] tmp = range.Split('-');
                    if (tmp.Length != 2) continue;
                    // Parse errors are not caught here and abort the whole count.
                    IPAddress startIpAddr = IPAddress.Parse(tmp[0].Trim());
                    IPAddress endIpAddr = IPAddress.Parse(tmp[1].Trim());
                    ulong startIp = NetUtilities.IpToUint(startIpAddr.GetAddressBytes());
                    uint endIp = NetUtilities.IpToUint(endIpAddr.GetAddressBytes());
                    while (startIp <= endIp)
                    {
                        ipCount++;
                        startIp++;
                    }
                }
            }

            return ipCount;
        }

        /// <summary>
        /// Text with a comma is split, trimmed, cleared of empty pieces and counted by the list
        /// overload. Without a comma, the text must be a single "start-end" range. A lone address
        /// gives 0 here, while the list overload counts it as 1.
        /// </summary>
        public static int GetIpCount(string ipRange)
        {
            int ipCount = 0;
            if (ipRange.Contains(","))
            {
                List<string> ipRangeList = new List<string>();
                string[] ranges = ipRange.Split(',');
                foreach (string s in ranges)
                {
                    string rtmp = s.Trim();
                    if (rtmp.Length < 1)
                        continue;
                    ipRangeList.Add(rtmp);
                }

                return NetUtilities.GetIpCount(ipRangeList);
            }

            string[] tmp = ipRange.Split('-');
            if (tmp.Length != 2) return 0;
            // Bounds that fail to parse throw to the caller.
            IPAddress startIpAddr = IPAddress.Parse(tmp[0].Trim());
            IPAddress endIpAddr = IPAddress.Parse(tmp[1].Trim());
            ulong startIp = NetUtilities.IpToUint(startIpAddr.GetAddressBytes());
            uint endIp = NetUtilities.IpToUint(endIpAddr.GetAddressBytes());

            while (startIp <= endIp)
            {
                ipCount++;
                startIp++;
            }

            return ipCount;
        }

        #endregion

        #region other

        /// <summary> Get current computers MAC address
        /// 	</summary>
        public static string GetMacAddress()
        {
            // Until an interface that is up is found, mac holds the first non-empty physical
            // address seen. The first interface that is up then replaces it and ends the loop. The
            // result is "" when no interface has an address.
            string mac = "";
            foreach (NetworkInterface fEtherCard in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (mac == "") mac = fEtherCard.GetPhysicalAddress().ToString();
                if (fEtherCard.OperationalStatus == OperationalStatus.Up)
                {
                    mac = fEtherCard.GetPhysicalAddress().ToString();
                    break;
                }
            }

            return mac;
        }

        /// <summary> Ping host and return roundtrip/response time in miliseconds. -1 if
        /// 	failed.</summary>
        /// <param name="hostOrIp">Host name or IP Address</param>
        public static long Ping(string hostOrIp)
        {
            try
            {
                // Waits up to 5000 ms. Any status other than Success, or an exception such as an
                // unresolvable name, returns -1.
                Ping pingSender = new Ping();
                PingReply reply = pingSender.Send(hostOrIp, 5000);
                if (reply.Status == IPStatus.Success)
                {
                    return reply.RoundtripTime;
                }
            }
            catch
            {
            }

            return -1;
        }

        #endregion

        /// <summary>
        /// Requires exactly four dot-separated parts before IPAddress.Parse, so short forms that
        /// Parse accepts, such as "10.1", are refused. Null input throws inside the try and gives
        /// false. Unlike IsValidIP, a first octet of 0 is allowed.
        /// </summary>
        public static bool IsValidIpAddress(string ipStr)
        {
            try
            {
                var ipParts = ipStr.Split('.');
                if (ipParts.Length != 4) return false;

                IPAddress sip = IPAddress.Parse(ipStr);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both ends must pass IsValidIpAddress, and the end must not be numerically below the
        /// start; equal bounds form a valid one-address range.
        /// </summary>
        public static bool ValidateIpRange(string startIp, string endIp)
        {
            if (!IsValidIpAddress(startIp)) return false;
            if (!IsValidIpAddress(endIp)) return false;

            IPAddress sip = IPAddress.Parse(startIp);
            IPAddress eip = IPAddress.Parse(endIp);
            uint start = IpToUint(sip.GetAddressBytes());
            uint end = IpToUint(eip.GetAddressBytes());
            if (end < start)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns entries holding one address or a "start-end" range into host-order uints. Ranges
        /// are expanded inclusively, and every value goes through MyUtility.AddToUniqueList; the
        /// list is then sorted ascending. Blank entries, entries failing IsValidIP, and entries
        /// with more than one '-' are skipped. An exception on one entry skips only that entry.
        /// </summary>
        public static List<uint> GetSortedUintIpListList(List<string> inList)
        {
            List<uint> uintList = new List<uint>();
            try
            {
                foreach (string s in inList)
                {
                    try
                    {
                        string addr = s.Trim();

                        if (addr == "")
                            continue;

                        // The untrimmed entry is split, but each part is trimmed below, so spaces
                        // around '-' are harmless.
                        string[] parts = s.Split('-');
                        if (parts.Length == 1)
                        {
                            string ip = parts[0].Trim();
                            if (!NetUtilities.IsValidIP(ip))
                                continue;

                            uint iplong = NetUtilities.IpToUint(ip);
                            MyUtility.AddToUniqueList(uintList, iplong);
                        }
                        else if (parts.Length == 2)
                        {
                            string startIp = parts[0].Trim();
                            string endIp = parts[1].Trim();
                            if (!NetUtilities.IsValidIP(startIp) || !NetUtilities.IsValidIP(endIp))
                                continue;

                            uint ip1 = NetUtilities.IpToUint(startIp);
                            uint ip2 = NetUtilities.IpToUint(endIp);

                            while (ip1 <= ip2)
                            {
                                MyUtility.AddToUniqueList(uintList, ip1);
                                if (ip1 == ip2)
                                    break;
                                ip1++;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            uintList.Sort(new UintComparerByIp());
            return uintList;
        }

        /// <summary>
        /// Same result as UintToIpString but built through IPAddress. The low-to-high bytes from
        /// BitConverter on a little-endian host are put in octet order, so 167772165 gives
        /// 10.0.0.5.
        /// </summary>
        public static string IpUintToString(uint ipUint)
        {
            byte[] bytes = BitConverter.GetBytes(ipUint);
            byte[] bytes2 = new byte[4];
            bytes2[0] = bytes[3];
            bytes2[1] = bytes[2];
            bytes2[2] = bytes[1];
            bytes2[3] = bytes[0];
            
            return new System.Net.IPAddress(bytes2).ToString();
        }

        public static List<string> GetIpListWithRanges(List<string> inList)
        {
            List<string> outList = new List<string>();
            List<uint> uintList = GetSortedUintIpListList(inList);

            uint startingIp = 0;
            uint endingIp = 0;
            for (int i=0; i < uintList.Count; i++)
            {
                startingIp = uintList[i];
                endingIp = startingIp;

                // The inner loop shares i with the outer one. It stops on the last member of the
                // run, and the outer i++ then moves to the first value of the next run.
                for (; i < uintList.Count; i++)
                {
                    // No next element, so the run ends at the last value.
                    if (i + 1 > uintList.Count - 1)
                    {
                        break;
                    }

                    uint nextIp = uintList[i + 1];
                    // A step of more than one between neighbours ends the run.
                    if (endingIp + 1 != nextIp)
                    {
                        break;
                    }

                    endingIp = nextIp;
                }

                if (startingIp == endingIp)
                {
                    // single ip
                    outList.Add(IpUintToString(startingIp));
                }
                else
                {
                    outList.Add(String.Format("{0}-{1}", IpUintToString(startingIp), IpUintToString(endingIp)));
                }
                // a list of ip than can be a combination of single ip and ip range
            }

            return outList;
        }

    
        /// <summary>
        /// Same connect-with-timeout probe as QuickPortCheck, but it takes a TimeSpan. A timeout or
        /// a failed EndConnect returns false. BeginConnect sits outside the try, so an error when
        /// starting the connect, such as a null address or an invalid port, reaches the caller.
        /// </summary>
        public static bool TestPortWithTimeout(string ipAddress, int Port, TimeSpan waitTimeSpan)
        {
            using (TcpClient tcpClient = new TcpClient())
            {
                IAsyncResult result = tcpClient.BeginConnect(ipAddress, Port, null, null);
                WaitHandle waitHandle = result.AsyncWaitHandle;
                try
                {
                    if (!result.AsyncWaitHandle.WaitOne(waitTimeSpan, false))
                    {
                        tcpClient.Close();
                        return false;
                    }

                    tcpClient.EndConnect(result);
                }
                catch (Exception)
                {
                    // Throws Exception IF a connection could not be made for remote host test failed
                    return false;
                }
                finally
                {
                    waitHandle.Close();
                }

                return true;
            }
        }

        /// <summary>
        /// Resolves the machine's own host name through DNS and keeps only IPv4 entries; DNS errors
        /// are not caught.
        /// </summary>
        public static List<string> GetLocalIPAddresses()
        {
            List<string> addrList = new List<string>();

            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    addrList.Add(ip.ToString());
                }
            }
            return addrList;
        }
        
        /// <summary>
        /// Counts like the list overload, but when maxCount is positive it leaves a range's
        /// stepping loop once the running total reaches maxCount. The cap is tested only after each
        /// step inside a range; entries without '-' add one without a test.
        /// </summary>
        public static int GetIpCount(List<string> ipRangeList, int maxCount)
        {
            int ipCount = 0;
            foreach (string range in ipRangeList)
            {
                if (!range.Contains("-"))
                {
                    ipCount++;
                }
                else
                {
                    string[] tmp = range.Split('-');
                    if (tmp.Length != 2) continue;

                    IPAddress startIpAddr = IPAddress.Parse(tmp[0].Trim());
                    IPAddress endIpAddr = IPAddress.Parse(tmp[1].Trim());
                    ulong startIp2 = NetUtilities.IpToUint(startIpAddr.GetAddressBytes());
                    uint endIp2 = NetUtilities.IpToUint(endIpAddr.GetAddressBytes());

                    while (startIp2 <= endIp2)
                    {
                        ipCount++;
                        startIp2++;

                        if (maxCount > 0)
                        {
                            if (ipCount >= maxCount)
                            {
                                break;
                            } // if ipCount
                        } // if maxList
                    }
                }
            }

            return ipCount;
        }

        /// <summary>
        /// Walks interfaces the same way as BuildIpRangeList but returns one IpData per matching
        /// IPv4 address. Each holds the address text, the mask text and the network-to-broadcast
        /// range, and duplicates are not removed.
        /// </summary>
        public static List<IpData> GetIpDataForLocalMachine()
        {
            List<IpData> IpAddresses = new List<IpData>();

            foreach (NetworkInterface fEtherCard in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Is the interface up?
                if (fEtherCard.OperationalStatus != OperationalStatus.Up) continue;
                if (fEtherCard.Description.ToLower().Contains("loopback")) continue; // skip loopback interface

                // Get basic properties of the interface
                IPInterfaceProperties fIfaceIpProperties = fEtherCard.GetIPProperties();
                string ip = "";
                string mask = "";
                foreach (UnicastIPAddressInformation fAddress in fIfaceIpProperties.UnicastAddresses)
                {
                    ip = "";
                    mask = "";
                    try
                    {
                        if (fAddress.Address == null)
                            continue;
                        if (fAddress.Address.ToString().Contains(":")) continue;
                        if (fAddress.IPv4Mask != null)
                        {
                            ip = fAddress.Address.ToString();
                            if (ip == "127.0.0.1") continue;

                            mask = fAddress.IPv4Mask.ToString();

                            IpData ipdata = new IpData();
                            ipdata.ip = ip;
                            ipdata.netmask = mask;

                            IPAddress sip = IPAddress.Parse(ip);
                            int bits = NetUtilities.NetmaskToBits(mask);

                            // An unlisted mask skips the address, so the partly filled IpData is
                            // dropped.
                            if (bits == -1) continue;
                            uint bits2 = ~(uint.MaxValue >> bits);

                            var sipBytes = sip.GetAddressBytes();
                            var maskBytes = BitConverter.GetBytes(bits2);
                            Array.Reverse(maskBytes);
                            var networkIp = new byte[sipBytes.Length];
                            var broadcastAddress = new byte[sipBytes.Length];
                            for (int i = 0; i < sipBytes.Length; i++)
                            {
                                networkIp[i] = (byte) (sipBytes[i] & maskBytes[i]); // sip is ip address
                                broadcastAddress[i] = (byte) (sipBytes[i] | ~maskBytes[i]);
                            }

                            IPAddress sip2 = new IPAddress(networkIp);
                            IPAddress sip3 = new IPAddress(broadcastAddress);
                            ipdata.iprange = new IpRange(sip2, sip3);
                            IpAddresses.Add(ipdata);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return IpAddresses;
        }
    } // class
} // namespace Utility.Network
