/*
 * Request and reply shapes for property retrieval, serialized by XmlSerializer in namespace
 * urn:vim25. A PropertyFilterSpec pairs PropertySpec entries, each a type with property paths,
 * with ObjectSpec entries that name objects and optional selectSet steps. RetrievePropertiesEx
 * sends these and gets back a RetrieveResult whose ObjectContent items each list DynamicProperty
 * name and value pairs for one object.
 */
namespace Vim25Api {

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ServiceContent {

        public ManagedObjectReference rootFolder;

        public ManagedObjectReference propertyCollector;

        public ManagedObjectReference sessionManager;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserSession {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TraversalSpec))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SelectionSpec {

        public string name;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TraversalSpec : SelectionSpec {

        public string type;

        public string path;

        /// <summary>
        /// There is no skipSpecified companion, so skip is always written, as false when never set;
        /// ObjectSpec.skip behaves the same way.
        /// </summary>
        public bool skip;

        /// <summary>
        /// Items may be SelectionSpec or TraversalSpec. The XmlInclude on SelectionSpec lets a
        /// subclass be sent tagged with xsi:type so the reader rebuilds it, and each item is
        /// written as its own selectSet element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("selectSet")]
        public SelectionSpec[] selectSet;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertySpec {

        public string type;

        public bool all;

        /// <summary>
        /// XmlSerializer writes all only when allSpecified is true, and sets allSpecified to true
        /// when a reply contains all. While it is false, no all element is sent, whatever all
        /// holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allSpecified;

        /// <summary>
        /// Each path is a separate pathSet element; a null array sends none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pathSet")]
        public string[] pathSet;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectSpec {

        public ManagedObjectReference obj;

        public bool skip;

        [System.Xml.Serialization.XmlElementAttribute("selectSet")]
        public SelectionSpec[] selectSet;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyFilterSpec {

        [System.Xml.Serialization.XmlElementAttribute("propSet")]
        public PropertySpec[] propSet;

        [System.Xml.Serialization.XmlElementAttribute("objectSet")]
        public ObjectSpec[] objectSet;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RetrieveOptions {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RetrieveResult {

        /// <summary>
        /// This is the string that ContinueRetrievePropertiesEx takes as its token argument.
        /// </summary>
        public string token;

        [System.Xml.Serialization.XmlElementAttribute("objects")]
        public ObjectContent[] objects;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectContent {

        public ManagedObjectReference obj;

        [System.Xml.Serialization.XmlElementAttribute("propSet")]
        public DynamicProperty[] propSet;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostConfigInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineSummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConfigInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectReference[]))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DynamicProperty {

        public string name;

        /// <summary>
        /// val is typed object, so the reply's xsi:type decides its runtime type. The XmlInclude
        /// list on this class names the custom types the serializer knows for it, and a value of
        /// any other custom type can't be serialized.
        /// </summary>
        public object val;
    }
}
