using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace InternalVimApi_55
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [XmlType(Namespace = "urn:internalvim25")]
    [DebuggerStepThrough]
    public class VirtualMachineDatastoreInfo : VirtualMachineTargetInfo
    {
        public DatastoreSummary datastore { get; set; }

        public DatastoreCapability capability { get; set; }

        public long maxFileSize { get; set; }

        public long maxVirtualDiskCapacity { get; set; }

        [XmlIgnore]
        public bool maxVirtualDiskCapacitySpecified { get; set; }

        public string mode { get; set; }

        public string vStorageSupport { get; set; }
    }
}
