/*
 * Command-line entry point that either performs one maintenance action and exits, or runs the
 * long-lived Work loop. Each switch is tested as a substring of the whole command line in a fixed
 * order; the first match runs, and Environment.Exit stops the process before any later check. The
 * service actions look the service up by applicationTitle, which install also uses as the service
 * name and display name. With no action switch, the -deviceid and -regcode overrides are stored on
 * Work, and Work runs either under the service control manager or directly in the console.
 * Registration finds the installed service's folder through WMI. It fetches an activation record
 * by ID and writes main.cfg and auto-update.txt into that folder.
 */
using NetworkDetectiveInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceProcess;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Management;
using Utility;
using System.Security.Principal;

namespace NetworkGlueCollector
{
    class Program
    {
        static string applicationName = AppDomain.CurrentDomain.FriendlyName;
        /// <summary>
        /// Folder of the entry assembly. Main makes it the current directory, so the relative file
        /// names used later resolve there.
        /// </summary>
        public static string applicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        /// <summary>
        /// Used as the service name and display name at install, and as the name every service
        /// lookup and control call matches against.
        /// </summary>
        static string applicationTitle = "Network Glue Collector";

        static void Main(string[] args)
        {
            // Must come first. The error file checks, deletes and writes in Main use relative
            // paths, and a service process would otherwise resolve them against a different
            // working directory.
            Directory.SetCurrentDirectory(applicationPath);
            string procName = Process.GetCurrentProcess().ProcessName;

            // Capture unhandled exceptions
            try
            {
                // Removes the error text left by an earlier run, so the file only ever holds an
                // exception from the current run.
                if (File.Exists("serviceExceptionError.txt"))
                {
                    MyUtility.FileDelete("serviceExceptionError.txt");
                }

                // List version
                if ((Environment.CommandLine.Contains("-v")))
                {
                    Console.WriteLine(Version.version);
                    Environment.Exit(0);
                }

                // Test backend
                if ((Environment.CommandLine.Contains("-testbackend")))
                {
                    Work.TestBackend(args);
                    Environment.Exit(0);
                }

                // Run get domains
                if ((Environment.CommandLine.Contains("-getdomains")))
                {
                    RunGetDomains(args);
                    Environment.Exit(0);
                }

                // Converts an ID to a file through Audit.Id2File. See Id2File for the required
                // arguments.
                if ((Environment.CommandLine.Contains("-id2file")))
                {
                    Id2File(args);
                    Environment.Exit(0);
                }

                // Install service
                if ((Environment.CommandLine.Contains("-install")))
                {
                    if (!ServiceCheck())
                    {
                        // The executable path is wrapped in quotes so that a folder containing
                        // spaces is registered as one path.
                        ServiceInstaller.InstallService("\"" + applicationPath + "\\" + applicationName + "\"", applicationTitle, applicationTitle, true, false);
                        // Applied right after install, and again on every start in service mode.
                        MyUtility.SetServiceRecoveryOptions(applicationTitle);
                        Console.WriteLine("Service installed successfully.");
                    }
                    else
                    {
                        Console.WriteLine("Service already installed.");
                    }
                    Environment.Exit(0);
                }

                // Remove service
                if ((Environment.CommandLine.Contains("-remove")) || (Environment.CommandLine.Contains("-uninstall")))
                {
                    if (ServiceCheck())
                    {
                        // A running service is asked to stop before it is uninstalled. Stop is not
                        // followed by a wait for the Stopped state.
                        ServiceController sc = new ServiceController(applicationTitle);
                        if (sc.Status == ServiceControllerStatus.Running)
                            sc.Stop();
                        ServiceInstaller.UnInstallService(applicationTitle);
                        Console.WriteLine("Service removed successfully.");
                    }
                    else
                    {
                        Console.WriteLine("Service already removed.");
                    }
                    Environment.Exit(0);
                }

                // Start service
                if ((Environment.CommandLine.Contains("-start")))
                {
                    if (!ServiceCheck())
                    {
                        Console.WriteLine("Service is not installed.");
                    }
                    else
                    {
                        // 10000 is passed through to ServiceUtility as its second argument.
                        ServiceUtility.ServiceStart(applicationTitle, 10000);
                        Console.WriteLine("Service started.");
                    }
                    Environment.Exit(0);
                }

                // Stop service
                if ((Environment.CommandLine.Contains("-stop")))
                {
                    if (!ServiceCheck())
                    {
                        Console.WriteLine("Service is not installed.");
                    }
                    else
                    {
                        ServiceUtility.ServiceStop(applicationTitle, 10000);
                        Console.WriteLine("Service stopped.");
                    }
                    Environment.Exit(0);
                }

                // Restart service
                if ((Environment.CommandLine.Contains("-restart")))
                {
                    if (!ServiceCheck())
                    {
                        Console.WriteLine("Service is not installed.");
                    }
                    else
                    {
                        ServiceUtility.ServiceRestart(applicationTitle, 10000);
                        Console.WriteLine("Service restarted.");
                    }
                    Environment.Exit(0);
                }

                // Status
                if ((Environment.CommandLine.Contains("-status")))
                {
                    if (!ServiceCheck())
                    {
                        Console.WriteLine("Service is not installed.");
                    }
                    else
                    {
                        var status = ServiceUtility.ServiceStatus(applicationTitle);
                        Console.WriteLine(status);
                    }
                    Environment.Exit(0);
                }


                // Run proxy test
                if ((Environment.CommandLine.Contains("-testproxy")))
                {
                    Utility.Network.Proxy.TestProxy(args);
                    Environment.Exit(0);
                }

                // Register Deployment
                if ((Environment.CommandLine.Contains("-register")))
                {
                    Register(args);
                    Environment.Exit(0);
                } 

                // Both overrides default to an empty string when their switch is absent. They are
                // set before either run path, so the service host and the console run see the same
                // values.
                Work.deviceIdOverride = MyUtility.ArgGetString(args, "-deviceid", "");
                Work.registrationCodeOverride = MyUtility.ArgGetString(args, "-regcode", "");
                Work.forNetworkGlueCollector = true;
                // A process started by the service control manager is not interactive and is
                // handed to ServiceBase.Run. A run from a console calls Work.Start in this process
                // instead.
                if (!Environment.UserInteractive)
                {
                    MyUtility.SetServiceRecoveryOptions(applicationTitle);
                    ServiceBase[] ServicesToRun;
                    ServicesToRun = new ServiceBase[]
                    {
                      new MyService()
                    };
                    ServiceBase.Run(ServicesToRun);
                }
                else
                {
                    Work w = new Work();
                    w.Start();
                }
            }
            catch (Exception ex)
            {
                // Any exception from any mode ends up here. It is written, stack trace included,
                // to the error file in the application folder, and nothing goes to the console.
                File.WriteAllText("serviceExceptionError.txt", ex.ToString());
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison of each installed service's ServiceName with
        /// applicationTitle. It returns true on the first match.
        /// </summary>
        private static bool ServiceCheck()
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (var service in services)
            {
                if (service.ServiceName == applicationTitle)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// -u and -p are passed to GetDomains, and the string it returns is written to the file
        /// named by -d. Each switch defaults to an empty string when missing.
        /// </summary>
        private static void RunGetDomains(string[] args)
        {
            string username = MyUtility.ArgGetString(args, "-u", "");
            string password = MyUtility.ArgGetString(args, "-p", "");
            string outputFile = MyUtility.ArgGetString(args, "-d", "");
            File.WriteAllText(outputFile, Utility.DomainController.DcUtilities.GetDomains(username, password));
        }

        static void Id2File(string[] args)
        {
            string id = MyUtility.ArgGetString(args, "-id", "");
            string file = MyUtility.ArgGetString(args, "-file", "");
            // -f is accepted as a short form, read only when -file is missing or empty.
            if (file == "") file = MyUtility.ArgGetString(args, "-f", "");
            if (id == "" || file == "")
            {
                Console.WriteLine("Required paramaters: -id <id> -file <output_file>");
                return;
            }
            Audit.Id2File(id, file);
        }

        /// <summary>
        /// Null or empty input yields an empty string, and any other value is trimmed. For example,
        /// "  Acme " becomes "Acme".
        /// </summary>
        private static string GetCleanValue(string val)
        {
            try
            {
                if (!string.IsNullOrEmpty(val))
                {
                    return val.Trim();
                }
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Resets binFolder to an empty string, then sets it to the folder of the service binary
        /// with a trailing backslash. It stays empty when the service is absent or the query
        /// throws. If several services match, the last one wins.
        /// </summary>
        private static void CheckForService(ref string binFolder)
        {
            try
            {
                binFolder = "";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Service where Name = 'Network Glue Collector'");
                ManagementObjectCollection queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    string val = m["PathName"] as string;
                    // PathName usually carries quotes around the executable. Stripping them lets
                    // FileInfo parse it, so "\"C:\\App\\x.exe\"" gives "C:\\App\\".
                    FileInfo info = new FileInfo(val.Replace("\"", ""));
                    binFolder = info.DirectoryName + "\\";
                }
            }
            catch
            {

            }
        }

        private static void Register(string[] args)
        {
            try
            {
                // The ID is the value that follows the -register switch. Surrounding spaces are
                // trimmed before the empty check.
                string id = MyUtility.ArgGetString(args, "-register", "").Trim();
                if (id == "")
                {
                    Console.WriteLine("No ID was specified.");
                    return;
                }

                // true is passed as the default for when -no-auto-update is not given.
                bool noAutoUpdate = MyUtility.ArgGetBool(args, "-no-auto-update", true);

                string agentRootFolder = "";
                CheckForService(ref agentRootFolder);
                // An empty folder means CheckForService found no installed service, so there is
                // nowhere to write the configuration.
                if (agentRootFolder == "")
                {
                    Console.WriteLine("MSI not installed.");
                    return;
                }

                NetworkDetectiveInspector.com.evlatro.go.fmit_na_ws v = new NetworkDetectiveInspector.com.evlatro.go.fmit_na_ws();
                NetworkDetectiveInspector.com.evlatro.go.NdGlueAgent result = v.GetNdGlueActivation(id);
                // A null activation record is reported as an invalid ID, and nothing is written.
                if (result == null)
                {
                    Console.WriteLine("FAILED: Invalid Collector ID. Please verify the Collector ID and try again.");
                    return;
                }

                StringBuilder sb = new StringBuilder();
                // main.cfg gets four key=value lines. The stored deviceid is the ID as typed, not
                // a value from the activation record.
                sb.AppendLine("deviceid=" + id);
                sb.AppendLine("accountid=" + GetCleanValue(result.AccountId));
                sb.AppendLine("organization=" + GetCleanValue(result.Organization));
                sb.AppendLine("location=" + GetCleanValue(result.Location));

                bool writeSuccess = false;
                // Up to 101 write attempts. Every attempt after the first waits 250 ms, so the
                // loop gives up after about 100 × 250 ms = 25 seconds of waiting. A throw from
                // either write discards that attempt and retries both files.
                for (int i = 0; i <= 100; i++)
                {
                    try
                    {
                        if (i != 0)
                        {
                            System.Threading.Thread.Sleep(250);
                        }
                        File.WriteAllText(agentRootFolder + "main.cfg", sb.ToString());
                        // Writes the bool's text form, "True" or "False".
                        File.WriteAllText(agentRootFolder + "auto-update.txt", noAutoUpdate.ToString() ?? "");
                        writeSuccess = true;
                        break;
                    }
                    catch
                    {

                    }
                }

                if (!writeSuccess)
                {
                    Console.WriteLine("FAILED: Could not create main.cfg.");
                    return;
                }

                Console.WriteLine("Success.");

            }
            catch (Exception ex)
            {
                // Failures outside the retry loop, such as the activation call throwing, are
                // printed in full to the console rather than to the error file.
                Console.WriteLine("FAILED: " + ex.ToString());
            }
        }

    }
}
