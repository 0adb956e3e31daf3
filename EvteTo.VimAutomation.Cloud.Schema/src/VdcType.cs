namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Vdc", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcType))]
    public class VdcType : EntityType {
        
        private string allocationModelField;
        
        private AvailableNetworksType availableNetworksField;
        
        private CapabilitiesType capabilitiesField;
        
        private ComputeCapacityType computeCapacityField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private int networkQuotaField;
        
        private int nicQuotaField;
        
        private ResourceEntitiesType resourceEntitiesField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private CapacityWithUsageType storageCapacityField;
        
        private int usedNetworkCountField;
        
        private bool usedNetworkCountFieldSpecified;
        
        private VdcStorageProfilesType vdcStorageProfilesField;
        
        private int vmQuotaField;
        
        private bool vmQuotaFieldSpecified;
        
        public string AllocationModel {
            get {
                return this.allocationModelField;
            }
            set {
                this.allocationModelField = value;
            }
        }
        
        public AvailableNetworksType AvailableNetworks {
            get {
                return this.availableNetworksField;
            }
            set {
                this.availableNetworksField = value;
            }
        }
        
        public CapabilitiesType Capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        public ComputeCapacityType ComputeCapacity {
            get {
                return this.computeCapacityField;
            }
            set {
                this.computeCapacityField = value;
            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        public int NetworkQuota {
            get {
                return this.networkQuotaField;
            }
            set {
                this.networkQuotaField = value;
            }
        }
        
        public int NicQuota {
            get {
                return this.nicQuotaField;
            }
            set {
                this.nicQuotaField = value;
            }
        }
        
        public ResourceEntitiesType ResourceEntities {
            get {
                return this.resourceEntitiesField;
            }
            set {
                this.resourceEntitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        public CapacityWithUsageType StorageCapacity {
            get {
                return this.storageCapacityField;
            }
            set {
                this.storageCapacityField = value;
            }
        }
        
        public int UsedNetworkCount {
            get {
                return this.usedNetworkCountField;
            }
            set {
                this.usedNetworkCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedNetworkCountSpecified {
            get {
                return this.usedNetworkCountFieldSpecified;
            }
            set {
                this.usedNetworkCountFieldSpecified = value;
            }
        }
        
        public VdcStorageProfilesType VdcStorageProfiles {
            get {
                return this.vdcStorageProfilesField;
            }
            set {
                this.vdcStorageProfilesField = value;
            }
        }
        
        public int VmQuota {
            get {
                return this.vmQuotaField;
            }
            set {
                this.vmQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VmQuotaSpecified {
            get {
                return this.vmQuotaFieldSpecified;
            }
            set {
                this.vmQuotaFieldSpecified = value;
            }
        }
    }
}
