namespace Vim25Api {

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConfigInfo {

        /// <summary>
        /// Each public field in these types maps to a child element of the same name in urn:vim25,
        /// so renaming a field changes what is read and written.
        /// </summary>
        public AboutInfo product;

        public HostNetworkInfo network;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AboutInfo {

        public string fullName;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetworkInfo {

        /// <summary>
        /// With XmlElement on an array, items appear as repeated sibling elements with no wrapper.
        /// When none are present, the field stays null rather than becoming an empty array, so
        /// callers must check for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vswitch")]
        public HostVirtualSwitch[] vswitch;

        [System.Xml.Serialization.XmlElementAttribute("portgroup")]
        public HostPortGroup[] portgroup;

        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public PhysicalNic[] pnic;

        [System.Xml.Serialization.XmlElementAttribute("vnic")]
        public HostVirtualNic[] vnic;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNic {

        public string key;

        public string device;

        public string driver;

        public PhysicalNicLinkInfo linkSpeed;

        public string mac;

        /// <summary>
        /// Plain bool fields have no companion Specified flag. An absent element reads as false,
        /// and serializing always writes the element.
        /// </summary>
        public bool wakeOnLanSupported;

        public bool autoNegotiateSupported;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicLinkInfo {

        /// <summary>
        /// An absent speedMb reads as 0, which cannot be told apart from a reported zero.
        /// </summary>
        public int speedMb;

        public bool duplex;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualSwitch {

        public string name;

        public string key;

        public int numPorts;

        public int numPortsAvailable;

        /// <summary>
        /// This holds plain strings, unlike HostNetworkInfo.portgroup, although both use the
        /// element name portgroup. The owning type decides which shape is read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("portgroup")]
        public string[] portgroup;

        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public string[] pnic;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroup {

        public string key;

        [System.Xml.Serialization.XmlElementAttribute("port")]
        public HostPortGroupPort[] port;

        public HostPortGroupSpec spec;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroupPort {

        [System.Xml.Serialization.XmlElementAttribute("mac")]
        public string[] mac;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroupSpec {

        public string name;

        /// <summary>
        /// A missing vlanId deserializes as 0.
        /// </summary>
        public int vlanId;

        public string vswitchName;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNic {

        public string device;

        public HostVirtualNicSpec spec;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNicSpec {

        public HostIpConfig ip;

        public string mac;

        public string portgroup;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpConfig {

        public bool dhcp;

        public string ipAddress;

        public string subnetMask;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSystemInfo {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineSummary {

        public VirtualMachineRuntimeInfo runtime;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineRuntimeInfo {

        /// <summary>
        /// An absent powerState element leaves the enum at its zero value.
        /// </summary>
        public VirtualMachinePowerState powerState;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConfigInfo {

        public string guestFullName;

        public string annotation;

        public VirtualHardware hardware;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualHardware {

        /// <summary>
        /// Items may be any type listed through XmlInclude on VirtualDevice and its subclasses, and
        /// the serializer picks the type from xsi:type. A new derived device class must be added to
        /// those XmlInclude lists, or elements carrying its xsi:type fail to deserialize.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("device")]
        public VirtualDevice[] device;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualEthernetCard))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDevice {

        public Description deviceInfo;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Description {

        public string label;

        public string summary;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualVmxnet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualE1000))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualE1000e))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualEthernetCard : VirtualDevice {

        /// <summary>
        /// The listed subclasses declare no fields, so macAddress is read through this base type
        /// for every card kind.
        /// </summary>
        public string macAddress;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualVmxnet2))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualVmxnet3))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualVmxnet : VirtualEthernetCard {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualVmxnet2 : VirtualVmxnet {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualVmxnet3 : VirtualVmxnet {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualE1000 : VirtualEthernetCard {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualE1000e : VirtualEthernetCard {
    }
}
