/*
 * Turns a command-line argument list into one SNMP walk or get request and prints the values it
 * returns. The constructor reads the -h, -c, -o, -t and -v options, collects a message for each
 * missing option, translates a quick name into a numeric OID and, only when nothing is missing,
 * builds the SimpleSnmp client. SnmpWalk and SnmpGet store the raw reply in result; ProcessResults
 * moves the entries under oid into data as cleaned strings, and ResultsToStdout prints them. The
 * argument constructor must run first, because it is the only code that assigns snmp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnmpSharpNet;

namespace SolvaTia
{
    public class SolvaTiaHelper
    {
        public string host = "";
        public string comstr = "";
        public string oid = "";
        /// <summary>
        /// Seconds; the constructor turns values below 1 into 10 and multiplies by 1000 for the
        /// client timeout.
        /// </summary>
        public int timeoutSecs = 10;
        /// <summary>
        /// A non-empty list means snmp was never built, and SnmpWalk returns without sending
        /// anything.
        /// </summary>
        public List<string> parseErrors = new List<string>();
        public SnmpVersion snmpVersion = SnmpVersion.Ver2;
        public SimpleSnmp snmp = null;
        /// <summary>
        /// Keyed by the OID string of each reply entry, and never cleared, so values gather across
        /// calls on the same object.
        /// </summary>
        public Dictionary<string, string> data = new Dictionary<string, string>();
        /// <summary>
        /// Raw reply of the last Walk or Get; ProcessResults empties it after copying.
        /// </summary>
        public Dictionary<Oid, AsnType> result = null;
        /// <summary>
        /// Gates printing of parse errors and results only; exceptions and the "no results" message
        /// are printed whatever its value.
        /// </summary>
        public bool forCmdLine = false;
        public SolvaTiaHelper()
        {
        }
        public SolvaTiaHelper(List<string> args, bool cmdLineRun)
        {
            forCmdLine = cmdLineRun;
            // Options match case-insensitively and take the next argument; a missing option, or
            // one given as the last argument, yields "".
            host = PelmevanUtil.ArgGetString(args, "-h", "");
            comstr = PelmevanUtil.ArgGetString(args, "-c", "");
            oid = PelmevanUtil.ArgGetString(args, "-o", "");
            // A missing or non-numeric value gives 10, and "-t 0" passes here as 0 but is reset to
            // 10 just below.
            timeoutSecs = PelmevanUtil.ArgGetInt(args, "-t", 10);
            // Any value other than 1, such as "-v 3", leaves the field at Ver2.
            int v = PelmevanUtil.ArgGetInt(args, "-v", 2);

            if (timeoutSecs < 1)
            {
                timeoutSecs = 10;
            }

            if (v == 1)
            {
                snmpVersion = SnmpVersion.Ver1;
            }

            if (oid.StartsWith("."))
            {
                oid = oid.Substring(1);
            }

            if (host == "")
            {
                parseErrors.Add("Missing host option. Use -h <hostname|ip_address>");
            }

            if (comstr == "")
            {
                parseErrors.Add("Missing read community string option. Use -c <read_community_string>");
            }

            if (oid == "")
            {
                parseErrors.Add("Missing oid option. Use -o <oid>");
            }
            else
            {
                // Runs after the dot is stripped, so ".system" also becomes "1.3.6.1.2.1.1".
                oid = SnmpTranslate(oid);
            }

            // With errors, snmp stays null and the messages are printed only for a command-line
            // run.
            if (parseErrors.Count > 0)
            {
                if (forCmdLine)
                {
                    Console.WriteLine("Invalid command line options. Correct the following:");
                    foreach (string err in parseErrors)
                    {
                        Console.WriteLine("  " + err);
                    }
                }
            }
            else
            {
                snmp = new SimpleSnmp(host, comstr);
                // Seconds to milliseconds, e.g. 10 becomes 10000.
                snmp.Timeout = timeoutSecs * 1000;
                snmp.SuppressExceptions = true;
                // A failed build is only reported, and only on the command line; the object is
                // still kept in snmp.
                if (!snmp.Valid)
                {
                    if (forCmdLine)
                    {
                        Console.WriteLine("Failed to build SNMP object.");
                    }
                }
            }
        }
        public void ProcessResults()
        {
            try
            {
                // A null or empty reply leaves data untouched, which makes SnmpWalk fall back to
                // SnmpGet.
                if (result != null && result.Count > 0)
                {
                    foreach (KeyValuePair<Oid, AsnType> r in result)
                    {
                        try
                        {
                            string curOid = r.Key.ToString();
                            // A plain string prefix test: entries whose OID text does not begin
                            // with the requested oid are dropped.
                            if (curOid.StartsWith(oid))
                            {
                                // Type 5 is the ASN.1 NULL tag, stored as the text "<null>"
                                // instead of the value's own string.
                                if (r.Value.Type == 5)
                                {
                                    data.Add(curOid, "<null>");
                                }
                                else
                                {
                                    // Other values go through CleanUpString, which collapses runs
                                    // of spaces and line breaks and removes control characters.
                                    data.Add(curOid, PelmevanUtil.CleanUpString(r.Value.ToString().Trim()));
                                }
                            }
                        }
                        catch { }
                    }
                    // Emptied so a later call does not process the same reply again.
                    result.Clear();
                }
            }
            catch { }
        }
        public void ResultsToStdout()
        {
            // Non-command-line callers read data directly; nothing is written here.
            if (!forCmdLine)
            {
                return;
            }
            foreach (KeyValuePair<string, string> k in data)
            {
                Console.WriteLine("{0} = {1}", k.Key, k.Value);
            }
        }
        public void SnmpWalk()
        {
            try
            {
                // Nothing is sent when the constructor found missing options.
                if (parseErrors.Count > 0)
                {
                    return;
                }
                result = snmp.Walk(snmpVersion, oid);
                ProcessResults();
                // When the walk left no entry under oid, the same oid is asked for with a single
                // Get, for example when oid names one instance such as sysname's
                // "1.3.6.1.2.1.1.5.0".
                if (data.Count > 0)
                {
                    ResultsToStdout();
                }
                else
                {
                    SnmpGet();
                }
            }
            catch (Exception ex)
            {
                // The exception text is printed even when forCmdLine is false.
                Console.WriteLine(ex.ToString());
            }
        }
        public void SnmpGet()
        {
            try
            {
                List<string> oids = new List<string>();
                oids.Add(oid);
                // The Get takes an array of OIDs; here it always holds exactly the one requested
                // oid.
                result = snmp.Get(snmpVersion, oids.ToArray());
                ProcessResults();
                if (data.Count > 0)
                {
                    ResultsToStdout();
                }
                else
                {
                    // Reached when both the walk and the get left data empty; printed regardless
                    // of forCmdLine.
                    Console.WriteLine("Error: No results were found.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Prints usage text; the quick names it lists are the ones SnmpTranslate accepts.
        /// </summary>
        public void SnmpHelp()
        {
            try
            {
                Console.WriteLine("Defaults:");
                Console.WriteLine("  -c = 'public'");
                Console.WriteLine("  -t = '10'");
                Console.WriteLine("  -v = '2'");
                Console.WriteLine("");
                Console.WriteLine("SNMP WALK:");
                Console.WriteLine("  -snmpwalk -h <hostname|ip_address> -o <oid> [-c <read_commuity_string>] [-t <timeout_secs>] [-v <1|2>]");
                Console.WriteLine("");
                Console.WriteLine("SNMP GET:");
                Console.WriteLine("  -snmpget -h <hostname|ip_address> -o <oid> [-c <read_commuity_string>] [-t <timeout_secs>] [-v <1|2>]");
                Console.WriteLine("");
                Console.WriteLine("The following 'quick names' can be used in the -o parameter:");
                Console.WriteLine("  system = This will do all the sys values below.");
                Console.WriteLine("  sysdescr = System Description");
                Console.WriteLine("  sysobjectid = System ObjectID");
                Console.WriteLine("  sysuptime = System Uptime");
                Console.WriteLine("  syscontact = System Contact");
                Console.WriteLine("  sysname = System Name");
                Console.WriteLine("  syslocation = System Location");
                Console.WriteLine("  sysservices = System Services");
                Console.WriteLine("  ifindex = Interface Index");
                Console.WriteLine("  ifdescr = Interface Description");
                Console.WriteLine("  iftype = Interface Type");
                Console.WriteLine("  ifspeed = Interface Speed");
                Console.WriteLine("  ifadminstatus = Interface Admin Status");
                Console.WriteLine("  ifoperstatus = Interface Operational Status");
                Console.WriteLine("  porttoindex = Port to Index");
                Console.WriteLine("  mactoport = MAC to Port");
                Console.WriteLine("  mactoport2 = MAC to Port (for some devices like netgear)");
                Console.WriteLine("  indextoname = Index to Name");
                Console.WriteLine("  indextoportmac = Index to Port MAC");
                Console.WriteLine("  lagtoport = LAG to Port");
                Console.WriteLine("  iptomac = IP to MAC");
            }
            catch { }
        }
        /// <summary>
        /// Matches the exact text, so "SysName" is returned unchanged; numeric OIDs and unknown
        /// names also pass through as given.
        /// </summary>
        public string SnmpTranslate(string oid)
        {
            try
            {
                switch (oid)
                {
                    // A subtree prefix without the trailing .0, so a walk on it returns all the
                    // sys* values listed below it.
                    case "system":
                        {
                            return "1.3.6.1.2.1.1";
                        }
                    case "sysdescr":
                        {
                            // The sys* entries end in .0, the instance of a single scalar value,
                            // which suits a Get directly.
                            return "1.3.6.1.2.1.1.1.0";
                        }
                    case "sysobjectid":
                        {
                            return "1.3.6.1.2.1.1.2.0";
                        }
                    case "sysuptime":
                        {
                            return "1.3.6.1.2.1.1.3.0";
                        }
                    case "syscontact":
                        {
                            return "1.3.6.1.2.1.1.4.0";
                        }
                    case "sysname":
                        {
                            return "1.3.6.1.2.1.1.5.0";
                        }
                    case "syslocation":
                        {
                            return "1.3.6.1.2.1.1.6.0";
                        }
                    case "sysservices":
                        {
                            return "1.3.6.1.2.1.1.7.0";
                        }
                    case "ifindex":
                        {
                            // The if* entries are table columns without an instance index, so a
                            // walk returns one row per interface.
                            return "1.3.6.1.2.1.2.2.1.1";
                        }
                    case "ifdescr":
                        {
                            return "1.3.6.1.2.1.2.2.1.2";
                        }
                    case "iftype":
                        {
                            return "1.3.6.1.2.1.2.2.1.3";
                        }
                    case "ifspeed":
                        {
                            return "1.3.6.1.2.1.2.2.1.5";
                        }
                    case "ifadminstatus":
                        {
                            return "1.3.6.1.2.1.2.2.1.7";
                        }
                    case "ifoperstatus":
                        {
                            return "1.3.6.1.2.1.2.2.1.8";
                        }
                    case "porttoindex":
                        {
                            return "1.3.6.1.2.1.17.1.4.1.2";
                        }
                    case "mactoport":
                        {
                            return "1.3.6.1.2.1.17.4.3.1.2";
                        }
                    case "mactoport2":
                        {
                            return "1.3.6.1.2.1.17.7.1.2.2.1.2";
                        }
                    case "indextoname":
                        {
                            return "1.3.6.1.2.1.31.1.1.1.1";
                        }
                    case "indextoportmac":
                        {
                            return "1.3.6.1.2.1.2.2.1.6";
                        }
                    case "lagtoport":
                        {
                            return "1.2.840.10006.300.43.1.1.2.1.1";
                        }
                    case "iptomac":
                        {
                            return "1.3.6.1.2.1.4.22.1.2";
                        }
                    default:
                        {
                            return oid;
                        }
                }
            }
            catch { }
            return oid;
        }
    }
}
