namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdc", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcType))]
    public class ProviderVdcType : EntityType {
        
        private AvailableNetworksType availableNetworksField;
        
        private CapabilitiesType capabilitiesField;
        
        private RootComputeCapacityType computeCapacityField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private NetworkPoolReferencesType networkPoolReferencesField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private ProviderVdcCapacityType storageCapacityField;
        
        private ProviderVdcStorageProfilesType storageProfilesField;
        
        private VdcsType vdcsField;
        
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
        
        public RootComputeCapacityType ComputeCapacity {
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
        
        public NetworkPoolReferencesType NetworkPoolReferences {
            get {
                return this.networkPoolReferencesField;
            }
            set {
                this.networkPoolReferencesField = value;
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
        
        public ProviderVdcCapacityType StorageCapacity {
            get {
                return this.storageCapacityField;
            }
            set {
                this.storageCapacityField = value;
            }
        }
        
        public ProviderVdcStorageProfilesType StorageProfiles {
            get {
                return this.storageProfilesField;
            }
            set {
                this.storageProfilesField = value;
            }
        }
        
        public VdcsType Vdcs {
            get {
                return this.vdcsField;
            }
            set {
                this.vdcsField = value;
            }
        }
    }
}
