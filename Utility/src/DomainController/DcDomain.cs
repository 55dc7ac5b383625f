/*
 * Holds one domain's name with its list of OU and container paths, and orders such records by
 * domain name when sorted.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Management;

namespace Utility.DomainController
{
    public class DcDomain
    {
        public string domainName = "";
        public List<string> ouList = new List<string>();
    }


    public class DomainComparer : IComparer<DcDomain>
    {
        #region IComparer Members

        public int Compare(DcDomain x, DcDomain y)
        {
            // A null record throws on the name read, which is caught, so it compares as equal (0).
            try {
                if ( x.domainName != y.domainName )
                    return String.Compare(x.domainName, y.domainName);
            } catch {
            }
            return 0;
        }

        #endregion
    }
}
