using System;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;

namespace Utility.Network
{
    public class IpData
    {
        public string ip = "";
        public string netmask = "";
        public IpRange iprange = null;

        public IpData()
        {
        }
    }

    /// <summary>
    /// A sorted Array list of IP addresses as UInt32 all masked with a supplied mask.
    /// </summary>
    /// <remarks>Required for writing an efficient IP filter algorithm.</remarks>
    internal class IPArrayList
    {
        /// <summary>
        /// Construct an IPArrayList with a mask value.
        /// </summary>
        /// <param name="mask">The mask filter for all IP addresses added</param>
        public IPArrayList(uint mask)
        {
            // The mask is fixed for the list's lifetime, and every stored value is already masked
            // with it.
            ipmask = mask;
        }

        /// <summary>
        /// Add a 32 bit number representing an IP address.
        /// </summary>
        /// <param name="IPNum">32-bit number representing an IP address</param>
        public void Add(UInt32 IPNum)
        {
            isSorted = false;
            ipNumList.Add(IPNum & ipmask);
        }

        /// <summary>
        /// Check if a given IP address is in the list at binary speed.
        /// </summary>
        /// <param name="IPNum">An IP address as a 32-bit number</param>
        /// <returns>true if it exist, false if it doesn't</returns>
        public bool Check(UInt32 IPNum)
        {
            bool rv = false;
            if (ipNumList.Count > 0)
            {
                // Sorting is deferred to the first Check after any Add, because BinarySearch needs
                // a sorted list.
                if (!isSorted)
                {
                    ipNumList.Sort();
                    isSorted = true;
                }
                IPNum &= ipmask;
                if (ipNumList.BinarySearch(IPNum) >= 0)
                    rv = true;
            }
            return rv;
        }

        /// <summary>
        /// Return all IP addresses to their 4-parts string format.
        /// </summary>
        /// <returns>A string containing one IP address per line</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Listed in insertion order unless a Check has sorted the list since the last Add.
            foreach (UInt32 ipnum in ipNumList)
            {
                if (sb.Length > 0)
                    sb.Append("\r\n");
                // Each byte is shifted down to 0–255. For example, 0xC0A80100 prints as
                // 192.168.1.0.
                sb.Append(((int)ipnum & 0xFF000000) >> 24).Append('.');
                sb.Append(((int)ipnum & 0x00FF0000) >> 16).Append('.');
                sb.Append(((int)ipnum & 0x0000FF00) >> 8).Append('.');
                sb.Append(((int)ipnum & 0x000000FF));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Return the mask.
        /// </summary>
        public UInt32 Mask
        {
            get { return ipmask; }
        }

        /// <summary>
        /// Remove everything in the list.
        /// </summary>
        public void Clear()
        {
            ipNumList.Clear();
            isSorted = false;
        }

        private uint ipmask; //Mask for filtering

        private bool isSorted = false;
        private System.Collections.ArrayList ipNumList = new System.Collections.ArrayList();

    }
}
