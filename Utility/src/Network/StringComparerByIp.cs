/*
 * Comparers that sort IP addresses numerically. The string comparer orders text by the four dotted
 * octets of the part before the first comma, with spaces removed. The uint comparer orders
 * host-order values ascending.
 */
using System;
using System.Collections.Generic;

namespace Utility.Network
{
    public class StringComparerByIp : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            try
            {
                var xip = x.Replace(" ", string.Empty).Split(',')[0];
                var yip = y.Replace(" ", string.Empty).Split(',')[0];

                var xsplit = xip.Split('.');
                var ysplit = yip.Split('.');
                // Octets that are not numbers compare as 0. Text with fewer than four parts throws
                // inside the try and compares as equal.
                for (int i = 0; i < 4; i++)
                {
                    int xint = 0;
                    int yint = 0;
                    int.TryParse(xsplit[i], out xint);
                    int.TryParse(ysplit[i], out yint);
                    if (xint != yint) return xint - yint;
                }
            }
            catch
            {
            }

            return 0;
        }
    }

    public class UintComparerByIp : IComparer<uint>
    {
        public int Compare(uint x, uint y)
        {
            try
            {
                if (x != y)
                {
                    return x < y ? -1 : 1;
                }
            }
            catch
            {
            }

            return 0;
        }
    }
}
