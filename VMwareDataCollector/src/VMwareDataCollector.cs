/*
 * Collects inventory from a VMware endpoint over the vSphere web services API. A VMwareHost
 * connects through VMwareUtil and runs VMwareHostDataCollector to read the host name and version,
 * plus, optionally, physical adapters, virtual switches, port groups and host virtual NICs. It
 * then runs VMwareGuestDataCollector to list virtual machines with power state, OS, notes and,
 * optionally, their network cards. Both collectors build the same property-collector traversal
 * from the root folder and page through results with a continuation token. The host collector
 * writes straight into the VMwareHost lists, while the guest collector returns a new list. After
 * disconnecting, VMwareHost links adapters, host NICs and guest NICs to switch names by matching
 * keys and port group names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VMwareDataCollector
{
    /// <summary>
    /// Holds the connection settings for one endpoint and, after PerformCollection, everything
    /// gathered from it. Errors are reported through ConnectionError rather than thrown.
    /// </summary>
    public class VMwareHost
    {
        /// <summary>
        /// Live session used by the collectors. TestConnection or PerformCollection sets it, and
        /// PerformCollection sets it back to null once it has disconnected.
        /// </summary>
        public AppUtil.AppUtil au { get; set; }

        /// <summary>
        /// Credentials are kept only to be passed to VMwareUtil.Connect on each connect call.
        /// </summary>
        private string User { get; set; }
        private string Password { get; set; }
        /// <summary>
        /// Passed to VMwareUtil.Connect. When true, the user name is sent along with --disablesso;
        /// when false, only the password is sent.
        /// </summary>
        private bool DisableSso { get; set; }
        private bool IgnoreCert { get; set; }

        /// <summary>
        /// Address used to build the SDK URL. Unlike Hostname, it is never overwritten by
        /// collection.
        /// </summary>
        public string Host { get; set; }
        /// <summary>
        /// Distinct, non-empty IP addresses of the host's virtual NICs. It is filled only when
        /// networking info is collected.
        /// </summary>
        public List<string> IpList { get; set; }
        /// <summary>
        /// Starts equal to Host and is replaced by the name property of each HostSystem returned.
        /// </summary>
        public string Hostname { get; set; }
        /// <summary>
        /// Product full name from the host config. It stays empty if no config property was read.
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Stays empty until a connection or host-collection failure stores the exception message
        /// here.
        /// </summary>
        public string ConnectionError { get; set; }
        public bool CollectedData { get; set; }

        /// <summary>
        /// Must be set before PerformCollection. It switches on networking details for both the
        /// host collector and the guest collector.
        /// </summary>
        public bool getNetworkingInfo = false;

        /// <summary>
        /// Null until guest collection succeeds. If that collection throws, the property keeps its
        /// previous value.
        /// </summary>
        public List<VMwareGuest> VmwareGuests { get; set; }

        /// <summary>
        /// These four lists are filled by VMwareHostDataCollector and then linked by the
        /// cross-reference pass. Nothing here clears them, so a second PerformCollection on the
        /// same instance appends to the earlier entries.
        /// </summary>
        public List<VMwarePhysicalAdapters> physicalAdapters = new List<VMwarePhysicalAdapters>();
        public List<VMwareSwitch> virtualSwitches = new List<VMwareSwitch>();
        public List<VMwarePortGroup> portGroups = new List<VMwarePortGroup>();
        public List<VMwareHostVirtualNic> hostVirtualNics = new List<VMwareHostVirtualNic>();

        /// <summary>
        /// Only stores settings; no connection is opened until TestConnection or PerformCollection
        /// runs.
        /// </summary>
        public VMwareHost(string host, string user, string password, bool disableSso = true, bool ignoreCert = false)
        {
            this.Host = host;
            this.Hostname = host;

            this.User = user;
            this.Password = password;

            this.DisableSso = disableSso;
            this.IgnoreCert = ignoreCert;

            this.CollectedData = false;
            // Non-null defaults let callers read the result fields even when collection never runs
            // or fails.
            this.ConnectionError = "";
            this.IpList = new List<string>();
            this.Version = "";
        }

        /// <summary>
        /// Returns an empty string on success and the exception message on failure. On success, au
        /// keeps the connected session, and PerformCollection later opens its own and overwrites
        /// it.
        /// </summary>
        public string TestConnection()
        {
            try
            {
                this.au = VMwareUtil.Connect(Host, User, Password, DisableSso, IgnoreCert);
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return "";
        }

        /// <summary>
        /// Connects, collects host data then guest data, disconnects and cross-references switch
        /// names. Failures are recorded in ConnectionError or swallowed, so nothing propagates to
        /// the caller.
        /// </summary>
        public void PerformCollection()
        {
            try
            {
                // A failed connect jumps to the outer catch, which records the message and then
                // still runs the cross-reference pass on whatever the lists already hold.
                this.au = VMwareUtil.Connect(Host, User, Password, DisableSso, IgnoreCert);

                try
                {
                    // Fills Hostname and Version directly on this object, plus the adapter,
                    // switch, port group, virtual NIC and IP lists when getNetworkingInfo is set.
                    VMwareHostDataCollector.PerformCollection(this);
                }
                catch (Exception e)
                {
                    // A host-collection failure disconnects and returns early, so guests are not
                    // collected and the cross-reference pass is skipped.
                    this.ConnectionError = e.Message;
                    VMwareUtil.Disconnect(this.au);
                    return;
                }
                try
                {
                    // Guest errors are ignored so that the host data gathered above is kept.
                    this.VmwareGuests = VMwareGuestDataCollector.PerformCollection(this.au, getNetworkingInfo);
                }
                catch { }

                try
                {
                    VMwareUtil.Disconnect(this.au);
                }
                catch { }

                // Cleared so au no longer refers to the session just closed.
                this.au = null;
            }
            catch(Exception e)
            {
                this.ConnectionError = e.Message;
            }

            // cross-reference switch names etc
            try
            {
                try
                {
                    // Each switch lists its physical adapters by key, and the matching adapter
                    // gets the switch name. Keys with no matching adapter are passed over, and
                    // duplicate adapter keys resolve to the first adapter in the list.
                    foreach (VMwareSwitch vswitch in this.virtualSwitches)
                    {
                        try
                        {
                            foreach (string paKey in vswitch.physicalAdapters)
                            {
                                var pa1 = this.physicalAdapters.FirstOrDefault(x => x.key == paKey);
                                if (pa1 != null)
                                {
                                    pa1.switchName = vswitch.name;
                                }
                            }
                        }
                        catch { }
                    }

                    foreach (VMwareHostVirtualNic nic in this.hostVirtualNics)
                    {
                        try
                        {
                            // Host virtual NICs name their port group, and the port group knows
                            // its switch. For example, a NIC on port group Management Network,
                            // whose switchName is vSwitch0, gets switchName vSwitch0. The match is
                            // exact string equality; with no match, switchName stays empty.
                            var pg1 = portGroups.FirstOrDefault(x => x.name == nic.portGroup);
                            if (pg1 != null)
                            {
                                nic.switchName = pg1.switchName;
                            }
                        }
                        catch { }
                    }

                    // When VmwareGuests is null, enumerating it throws and the empty catch below
                    // ends the pass here. Adapters and host NICs have already been linked by then.
                    foreach (var machine in this.VmwareGuests)
                    {
                        foreach (VMwareGuestNic nic in machine.nics)
                        {
                            // Guest NICs carry the card's summary text as portGroup, so a switch
                            // name is filled only when that text equals a host port group name
                            // exactly.
                            var pg1 = portGroups.FirstOrDefault(x => x.name == nic.portGroup);
                            if (pg1 != null)
                            {
                                nic.switchName = pg1.switchName;
                            }
                        }
                    }
                }
                catch { }

            }
            catch { }
        }
    }


    /// <summary>
    /// One physical NIC of the host. Switches refer to it by key, and switchName is filled later by
    /// the cross-reference pass.
    /// </summary>
    public class VMwarePhysicalAdapters
    {
        public string key = "";
        public string name = "";
        public string adapterType = "";
        public string mac = "";
        public string duplex = "";
        public string speedMb = "";
        public string autoNegotiateSupported = "";
        public string wakeOnLanSupported = "";
        public string switchName = "";
    }

    /// <summary>
    /// A standard virtual switch. physicalAdapters holds adapter keys and portGroups holds port
    /// group identifiers, both copied from the API as strings.
    /// </summary>
    public class VMwareSwitch
    {
        public string key = "";
        public string name = "";
        public string numPorts = "";
        public string numPortsAvailable = "";
        public List<string> physicalAdapters = new List<string>();
        public List<string> portGroups = new List<string>();
    }

    /// <summary>
    /// A port group together with the name of the switch it sits on, which is what links NICs to
    /// switches. macs collects the non-empty MAC addresses seen on its ports.
    /// </summary>
    public class VMwarePortGroup
    {
        public string key = "";
        public string name = "";
        public string switchName = "";
        public string vlandId = "";
        public List<string> macs = new List<string>();
    }

    /// <summary>
    /// A virtual NIC of the host itself. switchName is derived from its port group after
    /// collection.
    /// </summary>
    public class VMwareHostVirtualNic
    {
        public string name = "";
        public string portGroup = "";
        public string switchName = "";
        public string mac = "";
        public string ip = "";
        public string subnetMask = "";
        public string dhcp = "";
    }

    public class VMwareUtil
    {
        /// <summary>
        /// Builds command-line style arguments for AppUtil and connects, using the host wrapped in
        /// an https scheme with the /sdk path as the URL. Exceptions are passed back to the caller.
        /// </summary>
        public static AppUtil.AppUtil Connect(string host, string user, string password, bool disableSso = true, bool ignoreCert = false)
        {
            AppUtil.AppUtil au = null;

            try
            {
                string server = "https://" + host + "/sdk";
                List<string> args = new List<string>()
                {
                    "--url", server
                };

                // With SSO disabled, the user name, the password and the --disablesso switch are
                // passed. Otherwise only the password is added, and the user argument is not used.
                if (disableSso)
                {
                    args.Add("--username");
                    args.Add(user);
                    args.Add("--password");
                    args.Add(password);
                    args.Add("--disablesso");
                }
                else
                {
                    args.Add("--password");
                    args.Add(password);
                }

                // --ignorecert is appended only when requested; by default it is left out.
                if (ignoreCert)
                {
                    args.Add("--ignorecert");
                }

                // initialize parses the argument array built above and connect opens the session.
                // Both sit inside the try, so any failure reaches the caller.
                au = AppUtil.AppUtil.initialize("SimpleClient", args.ToArray());
                au.connect();
            }
            catch (Exception e)
            {
                throw e;
            }

            return au;
        }

        /// <summary>
        /// Ends the session. Any exception, including one caused by a null au, is swallowed so that
        /// callers can go on.
        /// </summary>
        public static void Disconnect(AppUtil.AppUtil au)
        {
            try
            {
                au.disConnect();
            }
            catch { }
        }
    }

    /// <summary>
    /// One virtual machine. Its fields stay null when the matching property was not returned, and
    /// nics is filled only when networking info was requested.
    /// </summary>
    public class VMwareGuest
    {
        public string Name { get; set; }
        public string OperatingSystem { get; set; }
        public string State { get; set; }
        public string Notes { get; set; }
        public string Host { get; set; }

        public List<VMwareGuestNic> nics = new List<VMwareGuestNic>();
    }

    /// <summary>
    /// One network card of a virtual machine. switchName is set later by the VMwareHost
    /// cross-reference pass.
    /// </summary>
    public class VMwareGuestNic
    {
        public string name = "";
        public string portGroup = "";
        public string switchName = "";
        public string mac = "";
        public string ip = "";
        public string subnetMask = "";
        public string dhcp = "";
    }

    public class VMwareGuestDataCollector
    {
        /// <summary>
        /// Runs one property-collector query from the root folder for every VirtualMachine
        /// reachable through folders, datacenters, compute resources, hosts and resource pools,
        /// reading name, config, summary and network. Each returned object becomes one VMwareGuest,
        /// filled from whichever non-array properties came back.
        /// </summary>
        private static List<VMwareGuest> GetContainerContents(Vim25Api.ManagedObjectReference _rootFolder
            , Vim25Api.VimService _service
            , Vim25Api.ManagedObjectReference _propCol, bool getNetworkingInfo)
        {


            List<VMwareGuest> result = new List<VMwareGuest>();

            // Create Property Spec
            Vim25Api.TraversalSpec rpToVm = new Vim25Api.TraversalSpec();
            // rpToVm goes from a resource pool to the virtual machines in it.
            rpToVm.name = "rpToVm";
            rpToVm.type = "ResourcePool";
            rpToVm.path = "vm";
            rpToVm.skip = false;

            // rpToRp recurses into child pools and, at each level, into their virtual machines.
            // selectSet entries that carry only a name point back to the TraversalSpec of that
            // name in sspec, so the names must match exactly.
            Vim25Api.TraversalSpec rpToRp = new Vim25Api.TraversalSpec();
            rpToRp.name = "rpToRp";
            rpToRp.type = "ResourcePool";
            rpToRp.path = "resourcePool";
            rpToRp.skip = false;
            rpToRp.selectSet = new Vim25Api.SelectionSpec[]
            {
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec()
            };
            rpToRp.selectSet[0].name = "rpToRp";
            rpToRp.selectSet[1].name = "rpToVm";


            // crToRp goes from a compute resource into its root resource pool, then on through the
            // pool specs.
            Vim25Api.TraversalSpec crToRp = new Vim25Api.TraversalSpec();
            crToRp.name = "crToRp";
            crToRp.type = "ComputeResource";
            crToRp.path = "resourcePool";
            crToRp.skip = false;
            crToRp.selectSet = new Vim25Api.SelectionSpec[]
            {
        new Vim25Api.SelectionSpec() ,
        new Vim25Api.SelectionSpec()
            };
            crToRp.selectSet[0].name = "rpToRp";
            crToRp.selectSet[1].name = "rpToVm";

            // crToH goes from a compute resource to its hosts, which HToVm then follows.
            Vim25Api.TraversalSpec crToH = new Vim25Api.TraversalSpec();
            crToH.name = "crToH";
            crToH.type = "ComputeResource";
            crToH.path = "host";
            crToH.skip = false;

            // dcToHf and dcToVmf step from a datacenter into its host folder and its VM folder,
            // then back into visitFolders.
            Vim25Api.TraversalSpec dcToHf = new Vim25Api.TraversalSpec();
            dcToHf.name = "dcToHf";
            dcToHf.type = "Datacenter";
            dcToHf.path = "hostFolder";
            dcToHf.skip = false;
            dcToHf.selectSet = new Vim25Api.SelectionSpec[]
            {
        new Vim25Api.SelectionSpec()
            };
            dcToHf.selectSet[0].name = "visitFolders";

            Vim25Api.TraversalSpec dcToVmf = new Vim25Api.TraversalSpec();
            dcToVmf.name = "dcToVmf";
            dcToVmf.type = "Datacenter";
            dcToVmf.path = "vmFolder";
            dcToVmf.skip = false;
            dcToVmf.selectSet = new Vim25Api.SelectionSpec[]
            {
        new Vim25Api.SelectionSpec()
            };
            dcToVmf.selectSet[0].name = "visitFolders";

            // HToVm goes from a host to the virtual machines registered on it.
            Vim25Api.TraversalSpec HToVm = new Vim25Api.TraversalSpec();
            HToVm.name = "HToVm";
            HToVm.type = "HostSystem";
            HToVm.path = "vm";
            HToVm.skip = false;
            HToVm.selectSet = new Vim25Api.SelectionSpec[]
            {
        new Vim25Api.SelectionSpec()
            };
            HToVm.selectSet[0].name = "visitFolders";

            // visitFolders is the entry spec. It walks Folder.childEntity and branches into every
            // other spec, including itself for nested folders.
            Vim25Api.TraversalSpec visitFolders = new Vim25Api.TraversalSpec();
            visitFolders.name = "visitFolders";
            visitFolders.type = "Folder";
            visitFolders.path = "childEntity";
            visitFolders.skip = false;
            visitFolders.selectSet = new Vim25Api.SelectionSpec[] {
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec()};
            visitFolders.selectSet[0].name = "visitFolders";
            visitFolders.selectSet[1].name = "dcToHf";
            visitFolders.selectSet[2].name = "dcToVmf";
            visitFolders.selectSet[3].name = "crToH";
            visitFolders.selectSet[4].name = "crToRp";
            visitFolders.selectSet[5].name = "HToVm";
            visitFolders.selectSet[6].name = "rpToVm";

            // Every spec goes into the object spec's selectSet so that each name-only reference
            // can be resolved. Removing one breaks the references to it.
            Vim25Api.SelectionSpec[] sspec = new Vim25Api.SelectionSpec[]
            {
        visitFolders,
        dcToVmf,
        dcToHf,
        crToH,
        crToRp,
        rpToRp,
        HToVm,
        rpToVm
            };

            // Only the four listed properties are fetched. allSpecified makes the generated proxy
            // serialize all=false.
            Vim25Api.PropertySpec[] propspec = new Vim25Api.PropertySpec[] {
        new Vim25Api.PropertySpec()
            };
            propspec[0].all = false;
            propspec[0].allSpecified = true;
            propspec[0].pathSet = new string[] {
        "name",
        "config",
        "summary",
        "network" };

            // Only VirtualMachine objects reached by the traversal produce results; objects of
            // other types are walked through but yield no properties.
            propspec[0].type = "VirtualMachine";

            Vim25Api.PropertyFilterSpec spec = new Vim25Api.PropertyFilterSpec();
            spec.propSet = propspec;
            spec.objectSet = new Vim25Api.ObjectSpec[]
            {
        new Vim25Api.ObjectSpec()
            };
            // The traversal starts at the service's root folder.
            spec.objectSet[0].obj = _rootFolder;
            spec.objectSet[0].skip = false;
            spec.objectSet[0].selectSet = sspec;

            List<Vim25Api.ObjectContent> oCont = new List<Vim25Api.ObjectContent>();

            // The first call returns a batch and possibly a token. The loop below keeps calling
            // ContinueRetrievePropertiesEx with each new token until it comes back null or empty,
            // appending every batch to oCont.
            Vim25Api.RetrieveResult rslts = _service.RetrievePropertiesEx(_propCol, new Vim25Api.PropertyFilterSpec[] { spec }, new Vim25Api.RetrieveOptions());
            if ((rslts != null) && (rslts.objects != null) && (rslts.objects.Length > 0))
            {
                oCont.AddRange(rslts.objects);
            }
            string token = null;
            if ((rslts != null) && (rslts.token != null))
            {
                token = rslts.token;
            }
            while ((token != null) && !token.Equals(""))
            {
                rslts = _service.ContinueRetrievePropertiesEx(_propCol, token);
                // Reset before reading the new result, so a null result ends the loop instead of
                // reusing the old token.
                token = null;
                if (rslts != null)
                {
                    token = rslts.token;
                    if ((rslts.objects != null) && (rslts.objects.Length > 0))
                    {
                        oCont.AddRange(rslts.objects);
                    }
                }
            }

            Vim25Api.ObjectContent[] objects = oCont.ToArray();

            if (objects != null)
            {
                Vim25Api.ObjectContent oc = null;
                Vim25Api.ManagedObjectReference mor = null;
                Vim25Api.DynamicProperty[] dps = null;
                Vim25Api.DynamicProperty dp = null;

                for (int oci = 0; oci < objects.Length; oci++)
                {
                    // Added before its properties are read, so every returned object yields a
                    // guest even if none of its properties are usable.
                    VMwareGuest guest = new VMwareGuest();
                    result.Add(guest);

                    oc = objects[oci];
                    mor = oc.obj;
                    dps = oc.propSet;
                    if (dps != null)
                    {
                        for (int dpi = 0; dpi < dps.Length; dpi++)
                        {
                            dp = dps[dpi];
                            if (dp != null)
                            {
                                // Array-valued properties are passed over, such as network, which
                                // the API returns as an array of references.
                                if (!dp.val.GetType().IsArray)
                                {
                                    if (dp.name == "name")
                                    {
                                        guest.Name = dp.val.ToString();
                                    }
                                    if (dp.val is Vim25Api.VirtualMachineSummary)
                                    {
                                        Vim25Api.VirtualMachineSummary summary = dp.val as Vim25Api.VirtualMachineSummary;
                                        // Maps the power state to On, Off or Suspended; any other
                                        // value gives Unknown.
                                        var poweredOn = summary.runtime.powerState == Vim25Api.VirtualMachinePowerState.poweredOn;
                                        var suspended = summary.runtime.powerState == Vim25Api.VirtualMachinePowerState.suspended;
                                        var poweredOff = summary.runtime.powerState == Vim25Api.VirtualMachinePowerState.poweredOff;
                                        guest.State = poweredOn ? "On" : (poweredOff ? "Off" : (suspended ? "Suspended" : "Unknown"));

                                    }
                                    else if (dp.val is Vim25Api.VirtualMachineConfigInfo)
                                    {
                                        Vim25Api.VirtualMachineConfigInfo summary = dp.val as Vim25Api.VirtualMachineConfigInfo;
                                        // guestFullName is the configured guest OS name and
                                        // annotation is the notes text.
                                        guest.OperatingSystem = summary.guestFullName;
                                        guest.Notes = summary.annotation;

                                        // NIC details come only from config, so they are added
                                        // only when this property arrives and networking info was
                                        // requested.
                                        if (getNetworkingInfo)
                                        {
                                            GetNetworkingInfo(guest, summary);
                                        }


                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds one VMwareGuestNic per virtual Ethernet card of the five recognised types; devices
        /// of any other type are not recorded. The per-device catch drops just a card that fails to
        /// read, and the outer catch covers a config with no hardware or no device list.
        /// </summary>
        private static void GetNetworkingInfo(VMwareGuest guest, Vim25Api.VirtualMachineConfigInfo config)
        {
            try
            {
                foreach (Vim25Api.VirtualDevice device in config.hardware.device)
                {
                    try
                    {
                        // All five branches build the same record: the label as name, the card's
                        // summary text as portGroup (later matched against port group names) and
                        // its MAC address.
                        if (device is Vim25Api.VirtualVmxnet3)
                        {
                            Vim25Api.VirtualVmxnet3 nic = device as Vim25Api.VirtualVmxnet3;
                            var nic1 = new VMwareGuestNic()
                            {
                                name = nic.deviceInfo.label,
                                portGroup = nic.deviceInfo.summary,
                                mac = nic.macAddress
                            };

                            guest.nics.Add(nic1);
                        }
                        else if (device is Vim25Api.VirtualVmxnet2)
                        {
                            Vim25Api.VirtualVmxnet2 nic = device as Vim25Api.VirtualVmxnet2;
                            var nic1 = new VMwareGuestNic()
                            {
                                name = nic.deviceInfo.label,
                                portGroup = nic.deviceInfo.summary,
                                mac = nic.macAddress
                            };

                            guest.nics.Add(nic1);
                        }
                        else if (device is Vim25Api.VirtualVmxnet)
                        {
                            Vim25Api.VirtualVmxnet nic = device as Vim25Api.VirtualVmxnet;
                            var nic1 = new VMwareGuestNic()
                            {
                                name = nic.deviceInfo.label,
                                portGroup = nic.deviceInfo.summary,
                                mac = nic.macAddress
                            };

                            guest.nics.Add(nic1);
                        }
                        else if (device is Vim25Api.VirtualE1000)
                        {
                            Vim25Api.VirtualE1000 nic = device as Vim25Api.VirtualE1000;
                            var nic1 = new VMwareGuestNic()
                            {
                                name = nic.deviceInfo.label,
                                portGroup = nic.deviceInfo.summary,
                                mac = nic.macAddress
                            };

                            guest.nics.Add(nic1);
                        }
                        else if (device is Vim25Api.VirtualE1000e)
                        {
                            Vim25Api.VirtualE1000e nic = device as Vim25Api.VirtualE1000e;
                            var nic1 = new VMwareGuestNic()
                            {
                                name = nic.deviceInfo.label,
                                portGroup = nic.deviceInfo.summary,
                                mac = nic.macAddress
                            };

                            guest.nics.Add(nic1);
                        }
                    }
                    catch { }
                }
            }
            catch { }

        }

        /// <summary>
        /// Overload that leaves networking details off.
        /// </summary>
        public static List<VMwareGuest> PerformCollection(AppUtil.AppUtil au)
        {
            return PerformCollection(au, false);
        }

        /// <summary>
        /// Takes the service, property collector and root folder from an already connected AppUtil.
        /// Exceptions from the query are passed back to the caller.
        /// </summary>
        public static List<VMwareGuest> PerformCollection(AppUtil.AppUtil au, bool getNetworkingInfo)
        {
            List<VMwareGuest> result = new List<VMwareGuest>();

            try
            {
                var svcConnection = au.getConnection();
                Vim25Api.VimService service = svcConnection.Service;
                Vim25Api.ManagedObjectReference propCol = svcConnection.PropCol;

                Vim25Api.ManagedObjectReference rootFolder = svcConnection.Root;

                // The networking flag is passed through unchanged and decides whether guest NIC
                // details are read.
                result = GetContainerContents(rootFolder, service, propCol, getNetworkingInfo);
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }


        /// <summary>
        /// Self-contained variant that opens its own session, collects guests without networking
        /// details and then disconnects.
        /// </summary>
        public static List<VMwareGuest> PerformCollection(string host, string user, string password, bool disableSso = true, bool ignoreCert = false)
        {
            List<VMwareGuest> result = new List<VMwareGuest>();

            try
            {
                AppUtil.AppUtil au = VMwareUtil.Connect(host, user, password, disableSso, ignoreCert);

                result = PerformCollection(au);

                VMwareUtil.Disconnect(au);

                au = null;

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }
    }

    public class VMwareHostDataCollector
    {
        /// <summary>
        /// Queries every HostSystem reachable from the root folder for name and config and writes
        /// the results into the given VMwareHost. au must already be connected. Exceptions are
        /// passed back, and VMwareHost.PerformCollection turns them into ConnectionError.
        /// </summary>
        public static void PerformCollection(VMwareHost vmwareHost)
        {
            try
            {
                AppUtil.SvcConnection connection = vmwareHost.au.getConnection();
                Vim25Api.VimService service = connection.Service;
                Vim25Api.ManagedObjectReference propCol = connection.PropCol;
                Vim25Api.ManagedObjectReference rootFolder = connection.Root;

                // Same traversal as the guest collector; only the property spec below differs.
                Vim25Api.TraversalSpec rpToVm = new Vim25Api.TraversalSpec();
                rpToVm.name = "rpToVm";
                rpToVm.type = "ResourcePool";
                rpToVm.path = "vm";
                rpToVm.skip = false;

                Vim25Api.TraversalSpec rpToRp = new Vim25Api.TraversalSpec();
                rpToRp.name = "rpToRp";
                rpToRp.type = "ResourcePool";
                rpToRp.path = "resourcePool";
                rpToRp.skip = false;
                rpToRp.selectSet = new Vim25Api.SelectionSpec[]
                {
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec()
                };
                rpToRp.selectSet[0].name = "rpToRp";
                rpToRp.selectSet[1].name = "rpToVm";


                Vim25Api.TraversalSpec crToRp = new Vim25Api.TraversalSpec();
                crToRp.name = "crToRp";
                crToRp.type = "ComputeResource";
                crToRp.path = "resourcePool";
                crToRp.skip = false;
                crToRp.selectSet = new Vim25Api.SelectionSpec[]
                {
        new Vim25Api.SelectionSpec() ,
        new Vim25Api.SelectionSpec()
                };
                crToRp.selectSet[0].name = "rpToRp";
                crToRp.selectSet[1].name = "rpToVm";

                Vim25Api.TraversalSpec crToH = new Vim25Api.TraversalSpec();
                crToH.name = "crToH";
                crToH.type = "ComputeResource";
                crToH.path = "host";
                crToH.skip = false;

                Vim25Api.TraversalSpec dcToHf = new Vim25Api.TraversalSpec();
                dcToHf.name = "dcToHf";
                dcToHf.type = "Datacenter";
                dcToHf.path = "hostFolder";
                dcToHf.skip = false;
                dcToHf.selectSet = new Vim25Api.SelectionSpec[]
                {
        new Vim25Api.SelectionSpec()
                };
                dcToHf.selectSet[0].name = "visitFolders";

                Vim25Api.TraversalSpec dcToVmf = new Vim25Api.TraversalSpec();
                dcToVmf.name = "dcToVmf";
                dcToVmf.type = "Datacenter";
                dcToVmf.path = "vmFolder";
                dcToVmf.skip = false;
                dcToVmf.selectSet = new Vim25Api.SelectionSpec[]
                {
        new Vim25Api.SelectionSpec()
                };
                dcToVmf.selectSet[0].name = "visitFolders";

                Vim25Api.TraversalSpec HToVm = new Vim25Api.TraversalSpec();
                HToVm.name = "HToVm";
                HToVm.type = "HostSystem";
                HToVm.path = "vm";
                HToVm.skip = false;
                HToVm.selectSet = new Vim25Api.SelectionSpec[]
                {
        new Vim25Api.SelectionSpec()
                };
                HToVm.selectSet[0].name = "visitFolders";

                Vim25Api.TraversalSpec visitFolders = new Vim25Api.TraversalSpec();
                visitFolders.name = "visitFolders";
                visitFolders.type = "Folder";
                visitFolders.path = "childEntity";
                visitFolders.skip = false;
                visitFolders.selectSet = new Vim25Api.SelectionSpec[] {
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec(),
        new Vim25Api.SelectionSpec()};
                visitFolders.selectSet[0].name = "visitFolders";
                visitFolders.selectSet[1].name = "dcToHf";
                visitFolders.selectSet[2].name = "dcToVmf";
                visitFolders.selectSet[3].name = "crToH";
                visitFolders.selectSet[4].name = "crToRp";
                visitFolders.selectSet[5].name = "HToVm";
                visitFolders.selectSet[6].name = "rpToVm";

                Vim25Api.SelectionSpec[] sspec = new Vim25Api.SelectionSpec[]
                {
        visitFolders,
        dcToVmf,
        dcToHf,
        crToH,
        crToRp,
        rpToRp,
        HToVm,
        rpToVm
                };

                Vim25Api.PropertySpec[] propspec = new Vim25Api.PropertySpec[] {
        new Vim25Api.PropertySpec()
                };
                propspec[0].all = false;
                propspec[0].allSpecified = true;
                // config is a HostConfigInfo, which holds the product description and the network
                // settings.
                propspec[0].pathSet = new string[] {
        "name",
        "config" };

                propspec[0].type = "HostSystem";

                Vim25Api.PropertyFilterSpec spec = new Vim25Api.PropertyFilterSpec();
                spec.propSet = propspec;
                spec.objectSet = new Vim25Api.ObjectSpec[]
                {
        new Vim25Api.ObjectSpec()
                };
                spec.objectSet[0].obj = rootFolder;
                spec.objectSet[0].skip = false;
                spec.objectSet[0].selectSet = sspec;

                List<Vim25Api.ObjectContent> oCont = new List<Vim25Api.ObjectContent>();

                // Paged like the guest query: the first batch, then one continuation call for each
                // non-empty token.
                Vim25Api.RetrieveResult rslts = service.RetrievePropertiesEx(propCol, new Vim25Api.PropertyFilterSpec[] { spec }, new Vim25Api.RetrieveOptions());
                if ((rslts != null) && (rslts.objects != null) && (rslts.objects.Length > 0))
                {
                    oCont.AddRange(rslts.objects);
                }
                string token = null;
                if ((rslts != null) && (rslts.token != null))
                {
                    token = rslts.token;
                }
                while ((token != null) && !token.Equals(""))
                {
                    rslts = service.ContinueRetrievePropertiesEx(propCol, token);
                    token = null;
                    if (rslts != null)
                    {
                        token = rslts.token;
                        if ((rslts.objects != null) && (rslts.objects.Length > 0))
                        {
                            oCont.AddRange(rslts.objects);
                        }
                    }
                }

                // now parse objects

                Vim25Api.ObjectContent[] objects = oCont.ToArray();

                if (objects != null)
                {
                    Vim25Api.ObjectContent oc = null;
                    Vim25Api.ManagedObjectReference mor = null;
                    Vim25Api.DynamicProperty[] dps = null;
                    Vim25Api.DynamicProperty dp = null;

                    // Each HostSystem found overwrites Hostname and Version, so when the root
                    // reaches several hosts the last one processed wins. The networking lists, by
                    // contrast, accumulate entries from all of them.
                    for (int oci = 0; oci < objects.Length; oci++)
                    {
                        oc = objects[oci];
                        mor = oc.obj;
                        dps = oc.propSet;
                        if (dps != null)
                        {
                            for (int dpi = 0; dpi < dps.Length; dpi++)
                            {
                                dp = dps[dpi];
                                if (dp != null)
                                {
                                    if (!dp.val.GetType().IsArray)
                                    {
                                        // Checked before the type tests, so the name string never
                                        // reaches them.
                                        if (dp.name == "name")
                                        {
                                            vmwareHost.Hostname = dp.val.ToString();
                                        }
                                        else if (dp.val is Vim25Api.HostSystemInfo)
                                        {
                                            Vim25Api.HostSystemInfo hostInfo = dp.val as Vim25Api.HostSystemInfo;

                                        }
                                        else if (dp.val is Vim25Api.HostConfigInfo)
                                        {
                                            Vim25Api.HostConfigInfo config = dp.val as Vim25Api.HostConfigInfo;

                                            // product.fullName is the descriptive product string,
                                            // copied as is.
                                            vmwareHost.Version = config.product.fullName;

                                            if (vmwareHost.getNetworkingInfo)
                                            {
                                                GetNetworkingInfo(vmwareHost, config);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Copies physical NICs, standard virtual switches, port groups and host virtual NICs into
        /// the VMwareHost lists. Each item has its own try, so a single bad entry is dropped
        /// without stopping the rest.
        /// </summary>
        private static void GetNetworkingInfo(VMwareHost vmwareHost, Vim25Api.HostConfigInfo config)
        {
            try
            {
                // The pnic loop runs before the null checks below. If network or pnic is null, it
                // throws into the outer catch and nothing else here is read.
                foreach (Vim25Api.PhysicalNic pnic in config.network.pnic)
                {
                    try
                    {
                        // Any null sub-object, such as a null linkSpeed, throws inside the
                        // initializer, and that adapter is skipped.
                        var pn = new VMwarePhysicalAdapters()
                        {
                            key = pnic.key,
                            name = pnic.device,
                            adapterType = pnic.driver,
                            mac = pnic.mac,
                            duplex = pnic.linkSpeed.duplex.ToString() ?? "",
                            speedMb = pnic.linkSpeed.speedMb.ToString() ?? "",
                            autoNegotiateSupported = pnic.autoNegotiateSupported.ToString() ?? "",
                            wakeOnLanSupported = pnic.wakeOnLanSupported.ToString() ?? ""
                        };

                        vmwareHost.physicalAdapters.Add(pn);
                    }
                    catch { }
                }

                // Port groups and host virtual NICs are read only inside this block, so they are
                // collected only when the switch array is present.
                if (config.network != null
                    && config.network.vswitch != null)
                {
                    foreach (Vim25Api.HostVirtualSwitch vswitch in config.network.vswitch)
                    {
                        try
                        {
                            var vs1 = new VMwareSwitch()
                            {
                                key = vswitch.key,
                                name = vswitch.name,
                                numPorts = vswitch.numPorts.ToString() ?? "",
                                numPortsAvailable = vswitch.numPortsAvailable.ToString() ?? ""
                            };
                            // Added before its adapter and port group lists are filled, so if
                            // filling throws, the switch is kept with partial lists.
                            vmwareHost.virtualSwitches.Add(vs1);

                            if (vswitch.pnic != null)
                            {
                                foreach (string pnic in vswitch.pnic)
                                {
                                    // These are adapter keys, which the cross-reference pass
                                    // matches against VMwarePhysicalAdapters.key.
                                    vs1.physicalAdapters.Add(pnic);
                                }
                            }

                            if (vswitch.portgroup != null)
                            {
                                foreach (string pg in vswitch.portgroup)
                                {
                                    vs1.portGroups.Add(pg);
                                }
                            }
                        }
                        catch { }
                    }

                    if (config.network != null
                            && config.network.portgroup != null)
                    {
                        foreach (Vim25Api.HostPortGroup pg in config.network.portgroup)
                        {
                            try
                            {
                                // switchName comes from the spec's vswitchName and is what the
                                // cross-reference pass hands to NICs on this port group.
                                var pg1 = new VMwarePortGroup()
                                {
                                    key = pg.key,
                                    name = pg.spec.name,
                                    vlandId = pg.spec.vlanId.ToString() ?? "",
                                    switchName = pg.spec.vswitchName
                                };
                                vmwareHost.portGroups.Add(pg1);

                                if (pg.port != null)
                                {
                                    foreach (Vim25Api.HostPortGroupPort portGroupPort in pg.port)
                                    {
                                        if (portGroupPort.mac != null)
                                        {
                                            foreach (string mac in portGroupPort.mac)
                                            {
                                                // Empty MAC strings are left out.
                                                if (mac != "")
                                                {
                                                    pg1.macs.Add(mac);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }

                    if (config.network != null
                        && config.network.vnic != null)
                    {
                        foreach (Vim25Api.HostVirtualNic vnic in config.network.vnic)
                        {
                            try
                            {
                                // ip and subnetMask come from the NIC's IP config; a null spec or
                                // ip object throws and skips this NIC.
                                var nic1 = new VMwareHostVirtualNic()
                                {
                                    name = vnic.device,
                                    portGroup = vnic.spec.portgroup,
                                    mac = vnic.spec.mac,
                                    ip = vnic.spec.ip.ipAddress,
                                    subnetMask = vnic.spec.ip.subnetMask,
                                    dhcp = vnic.spec.ip.dhcp.ToString() ?? ""
                                };

                                vmwareHost.hostVirtualNics.Add(nic1);

                                // Adds the address to IpList once, skipping empty addresses and
                                // repeats; for example, two NICs on the same address add it only
                                // once.
                                if (nic1.ip != "" &&
                                    !vmwareHost.IpList.Contains(nic1.ip))
                                {
                                    vmwareHost.IpList.Add(nic1.ip);
                                }
                            }
                            catch { }
                        }
                    }
                }

            }
            catch { }
        }


    }
}
