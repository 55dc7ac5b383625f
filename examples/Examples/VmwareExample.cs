/*
 * Connects to a VMware host through VMwareHost with the host, user and password from the command
 * line, collects with networking turned on, then prints the host's name, version and IPs, its
 * physical adapters, port groups and host virtual NICs, and each guest with its NICs. It returns 1
 * when arguments are missing, 2 when the collector reports a connection error, and 0 otherwise.
 */
using System;
using VMwareDataCollector;

namespace Examples
{
    /// <summary>
    /// VMwareDataCollector: collects a host's name, version, networking and guests and prints them.
    /// Usage: Examples.exe vmware &lt;host[:port]&gt; &lt;user&gt; &lt;password&gt;
    /// </summary>
    static class VmwareExample
    {
        public static int Run(string[] args)
        {
            // args[0] is the "vmware" selector, so three more arguments are needed after it.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: Examples.exe vmware <host[:port]> <user> <password>");
                return 1;
            }

            // The host's certificate is checked unless the caller chooses to take any; here it is
            // taken, as the stand-in's is self-signed.
            VMwareHost host = new VMwareHost(args[1], args[2], args[3], ignoreCert: true);
            // Set before PerformCollection, the call that does the collecting, so that the setting
            // can take effect.
            host.getNetworkingInfo = true;
            host.PerformCollection();
            // A failure comes back as text in ConnectionError rather than as an exception, and an
            // empty string means the connection worked; on failure nothing is printed from the
            // host.
            if (host.ConnectionError != "")
            {
                Console.WriteLine("connection error: " + host.ConnectionError);
                return 2;
            }

            Console.WriteLine("{0}: {1}, IPs {2}", host.Hostname, host.Version, string.Join(", ", host.IpList));
            foreach (VMwarePhysicalAdapters pa in host.physicalAdapters)
            {
                Console.WriteLine("  adapter {0} {1} {2} {3} Mb on {4}", pa.name, pa.adapterType, pa.mac, pa.speedMb, pa.switchName);
            }
            foreach (VMwarePortGroup pg in host.portGroups)
            {
                Console.WriteLine("  port group {0} (VLAN {1}) on {2}", pg.name, pg.vlandId, pg.switchName);
            }
            foreach (VMwareHostVirtualNic nic in host.hostVirtualNics)
            {
                Console.WriteLine("  vnic {0} {1}/{2} in {3} on {4}", nic.name, nic.ip, nic.subnetMask, nic.portGroup, nic.switchName);
            }
            foreach (VMwareGuest guest in host.VmwareGuests)
            {
                Console.WriteLine("  guest {0} [{1}] {2}", guest.Name, guest.State, guest.OperatingSystem);
                foreach (VMwareGuestNic nic in guest.nics)
                {
                    Console.WriteLine("    {0} {1} in {2} on {3}", nic.name, nic.mac, nic.portGroup, nic.switchName);
                }
            }
            return 0;
        }
    }
}
