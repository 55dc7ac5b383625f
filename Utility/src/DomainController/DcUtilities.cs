using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Management;

namespace Utility.DomainController
{
    public static class DcUtilities
    {
        public static bool CheckIfDomainController()
        {
            string domainRole = "";

            try
            {
                // The ten-second timeout below bounds how long the WMI query may block.
                ManagementObjectSearcher win32Computer = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_ComputerSystem");
                win32Computer.Options.Timeout = new TimeSpan(0, 0, 10);
                foreach (ManagementObject m in win32Computer.Get())
                {
                    // With several rows the last one's role wins; with no rows or any WMI error
                    // the role stays empty and the method returns false.
                    domainRole = m["DomainRole"].ToString();
                }
            }
            catch { }
            // In Win32_ComputerSystem, DomainRole 4 is a backup domain controller and 5 is a
            // primary domain controller; member servers and workstations have lower values.
            if ( domainRole == "4" || domainRole == "5" )
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns the domains this DC is serving, separated by commas.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static string GetDomains(string user, string pwd)
        {
            string doms = "";
            try
            {
                // rootDSE is read with the process's own credentials; the supplied user and
                // password apply only to the configuration search.
                DirectoryEntry root = new DirectoryEntry("LDAP://rootDSE");
                string s = (string)root.Properties["configurationNamingContext"].Value;

                DirectoryEntry search;

                // If either the user or the password is empty, the search binds as the running
                // process.
                if (user == "" || pwd == "")
                {
                    search = new DirectoryEntry("LDAP://" + s);
                }
                else
                {
                    search = new DirectoryEntry("LDAP://" + s, user, pwd, AuthenticationTypes.Secure);
                }

                DirectorySearcher dSearch = new DirectorySearcher(search);
                // In the configuration partition, domain cross-reference entries carry a
                // NETBIOSName, so each result stands for one domain.
                dSearch.Filter = "(NETBIOSName=*)";
                dSearch.PropertiesToLoad.Add("dnsroot");
                dSearch.PropertiesToLoad.Add("ncname");

                SearchResultCollection results = dSearch.FindAll();
                foreach (SearchResult result in results)
                {
                    // Joins DNS roots with commas, e.g. partitions a.local and b.a.local give
                    // "a.local,b.a.local"; with no results the method returns an empty string.
                    if (doms == "") doms = result.Properties["dnsroot"][0].ToString();
                    else doms = doms + "," +  result.Properties["dnsroot"][0].ToString();
                }
                results.Dispose();
                dSearch.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return doms;
        }

        public static DirectoryEntry GetDirectoryEntry(string path, string dc, string user, string pwd)
        {
            DirectoryEntry entry = null;
            try
            {
                String parent = "LDAP://";
                if ( !string.IsNullOrEmpty(dc) )
                    parent += dc + "/";

                if (path.ToLower().StartsWith("ldap://"))
                    parent += path.Substring(7);
                else parent += path;

                if (parent.EndsWith("/"))
                    parent = parent.Substring(0, parent.Length - 1);

                entry = new DirectoryEntry(parent);
                // Credentials are set only when both user and password are non-empty; otherwise
                // the entry binds as the running process.
                if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pwd))
                {
                    if (user.Contains(@"\"))
                    {
                        // Split the user into domain and username
                        string usrDomain = MyUtility.GetStringBefore(user, @"\").Trim();
                        string usrName = MyUtility.GetStringAfter(user, @"\").Trim();
                        // re-write it as username@domain.com
                        user = string.Format("{0}@{1}", usrName, usrDomain);
                    }
                    entry.Username = user;
                    entry.Password = pwd;
                    entry.AuthenticationType = AuthenticationTypes.Secure;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The entry is returned without having contacted the server; bind and credential
            // errors appear when its properties are first read.
            return entry;
        }


        public static List<DcDomain> GetDomainsAndOus(string user, string pwd, string dc, bool firstLevelOnly, bool includeAdv)
        {
            string usersDomain = "";
            // Calls the full overload and discards the user's domain it reports.
            return GetDomainsAndOus(user, pwd, dc, firstLevelOnly, includeAdv, out usersDomain);
        }

        public static List<DcDomain> GetDomainsAndOus(string user, string pwd, string dc, bool firstLevelOnly, bool includeAdv, out string usersDomain)
        {
            List<DcDomain> domains = new List<DcDomain>();

            usersDomain = "";

            try
            {
                string s = "";
                DirectoryEntry root;
                // Without a dc, rootDSE names the configuration context directly; with a dc, the
                // entry is bound to the bare server and its distinguishedName is prefixed with
                // "CN=Configuration,".
                if ( string.IsNullOrEmpty(dc) )
                {
                     root = GetDirectoryEntry("LDAP://rootDSE", "", user, pwd);
                    s = (string)root.Properties["configurationNamingContext"].Value;
                } else {
                    root = GetDirectoryEntry("", dc, user, pwd);
                    s = "CN=Configuration," + (string)root.Properties["distinguishedName"].Value;
                }
                try {
                    Dictionary<string, string> ps = MyUtility.GetAllProperties(root.Properties, ";");
                    // Turns a DN into dotted form, e.g. "DC=a,DC=b" becomes "a.b"; any failure
                    // here is ignored and usersDomain stays empty.
                    if (ps.ContainsKey("distinguishedName"))
                        usersDomain = ps["distinguishedName"].Replace("DC=", string.Empty).Replace(",", ".");
                } catch {}

                // The configuration search reuses the same dc and credentials, so it runs on that
                // server when one is given.
                DirectoryEntry search = GetDirectoryEntry("LDAP://" + s, dc, user, pwd);

                DirectorySearcher dSearch = new DirectorySearcher(search);
                dSearch.Filter = "(NETBIOSName=*)";
                dSearch.PropertiesToLoad.Add("dnsroot");
                dSearch.PropertiesToLoad.Add("ncname");

                SearchResultCollection results = dSearch.FindAll();

                foreach (SearchResult result in results)
                {
                    string domain = result.Properties["dnsroot"][0].ToString();
                    string ncname = result.Properties["ncname"][0].ToString();
                    string newLdap = "";
                    // Without a dc, each domain is reached through its own DNS root; with a dc,
                    // every naming context is searched on that one server.
                    if ( string.IsNullOrEmpty(dc) )
                        newLdap = "LDAP://" + domain + "/" + ncname;
                    else newLdap = "LDAP://" + dc + "/" + ncname;

                    DcDomain dcd = new DcDomain();
                    dcd.domainName = domain;
                    domains.Add(dcd);
                    // Fills dcd.ouList; that method swallows its own errors, so a domain that
                    // cannot be read still appears with an empty list.
                    GetOUsAndContainers(newLdap, user, pwd, dcd, firstLevelOnly, includeAdv);
                    // Sorting puts a parent path before its children, since "East" is a prefix of
                    // "East/Sales".
                    dcd.ouList.Sort();
                }
                results.Dispose();
                dSearch.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure outside the per-domain OU search ends the whole listing, and the
                // partly built list is not returned.
                throw ex;
            }
            return domains;
        }


        /// <summary>
        /// Adds each OU, builtin domain or container found under ldapServer to domain.ouList as a
        /// top-down path; errors for single entries and for the whole search are swallowed, leaving
        /// the list as far as it got.
        /// </summary>
        public static void GetOUsAndContainers(string ldapServer, string user, string pwd, DcDomain domain, bool firstLevelOnly, bool includeAdv)
        {
            try
            {
                DirectoryEntry search = GetDirectoryEntry(ldapServer, "", user, pwd);
                DirectorySearcher dSearch = new DirectorySearcher(search);

                //http://msdn2.microsoft.com/en-us/library/ms675090(VS.85).aspx
                dSearch.Filter = "(|(objectClass=organizationalUnit)(objectClass=builtinDomain)(objectClass=container))";

                // Without this the default subtree scope returns every nested level below
                // ldapServer.
                if (firstLevelOnly)
                    dSearch.SearchScope = SearchScope.OneLevel;

                dSearch.PropertiesToLoad.Add("name");
                dSearch.PropertiesToLoad.Add("distinguishedname");
                // The following attribute will be true or false if the tree is only
                // visible in advanced view.
                dSearch.PropertiesToLoad.Add("showinadvancedviewonly");

                // A page size makes the search fetch results in pages, so more entries than the
                // server's per-query limit can come back; the client waits up to thirty minutes.
                dSearch.PageSize = 1000;
                dSearch.ClientTimeout = new TimeSpan(0, 30, 0);

                SearchResultCollection results = dSearch.FindAll();

                foreach (SearchResult result in results)
                {
                    try
                    {
                        // The following method always returns at least an empty string.
                        string valueAdv = MyUtility.GetStringFromProperty(result.Properties, "showinadvancedviewonly");
                        // The check ignores case; entries without the attribute give an empty
                        // string and are kept.
                        if (!includeAdv && valueAdv.ToLower() == "true")
                        {
                            // This ou is created to be hidden from normal users,
                            // domain controllers and services need this.
                            // We do not want the user creating or deleting these.
                            continue;
                        }

                        string dn = MyUtility.GetStringFromProperty(result.Properties, "distinguishedname");

                        // The following removes the portion of the string
                        // after the ,DC. Some domains had a very large DC
                        // part to the string.
                        dn = MyUtility.GetStringBefore(dn, ",DC");
                        
                        // Example: "OU=Sales,OU=East,DC=a,DC=b", trimmed before ",DC" to
                        // "OU=Sales,OU=East", becomes "Sales,East", then "East/Sales" after the
                        // reverse and join.
                        dn = dn.Replace("CN=", String.Empty);
                        dn = dn.Replace("OU=", String.Empty);
                        
                        string[] strList = dn.Split(new char[] { ',' });
                        List<string> revList = new List<string>(strList);
                        revList.Reverse();

                        // An entry whose trimmed name is empty adds nothing.
                        if ( dn != "" )
                            domain.ouList.Add(String.Join("/", revList.ToArray()));
                    }
                    catch
                    { }
                }
                results.Dispose();
                dSearch.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// Example: "a.b.c" gives "DC=a,DC=b,DC=c"; a name without dots such as "DOM" gives the
        /// single component "DC=DOM".
        /// </summary>
        public static string GetLdapStringFromDomain(string domain)
        {
            string ldapDomain = "";
            string[] strArr = domain.Split(new char[] { '.' });
            ldapDomain = "DC=" + strArr[0];
            for (int i = 1; i < strArr.Length; i++)
                ldapDomain += ",DC=" + strArr[i];
            return ldapDomain;
        }

        /// <summary>
        /// Can be used to validate a username and password to LDAP.
        /// returns an empty string on success.
        /// </summary>
        /// <param name="domainAndUser">Username split with a back slash.</param>
        /// <returns></returns>
        public static string TestLdapCreds(string domainAndUser, string pwd, string dc)
        {
            try
            {
                int index = domainAndUser.IndexOf(@"\");
                if (index == -1) return "Username must be in the form domain\\username.";
                string domain = domainAndUser.Substring(0, index);
                string user = domainAndUser.Substring(index + 1);
                string ldapDomain = GetLdapStringFromDomain(domain);
                // The entry is created against the DC path built from the NetBIOS-style domain
                // part; nothing is sent to the server until its properties are read.
                DirectoryEntry root = GetDirectoryEntry(ldapDomain, dc, user, pwd);

                // This list can be returned to present some selections
                // cascading of the tree will depend on the Domain
                List<DcDomain> list = GetDomainsAndOus(user, pwd, dc, false, false);
                // Reading root's properties forces the bind to the domain path, so bad credentials
                // for it throw here.
                Dictionary<string, string> ps = MyUtility.GetAllProperties(root.Properties, ";");
            }
            catch (Exception ex)
            {
				// Any exception from parsing, binding or listing is returned as its message text.
				return ex.Message;
            }
            return "";
        }
    }
}
