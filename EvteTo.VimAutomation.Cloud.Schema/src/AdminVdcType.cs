namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminVdc", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AdminVdcType : VdcType {
        
        private bool isThinProvisionField;
        
        private bool isThinProvisionFieldSpecified;
        
        private ReferenceType networkPoolReferenceField;
        
        private bool overCommitAllowedField;
        
        private ReferenceType providerVdcReferenceField;
        
        private double resourceGuaranteedCpuField;
        
        private bool resourceGuaranteedCpuFieldSpecified;
        
        private double resourceGuaranteedMemoryField;
        
        private bool resourceGuaranteedMemoryFieldSpecified;
        
        private bool usesFastProvisioningField;
        
        private bool usesFastProvisioningFieldSpecified;
        
        private long vCpuInMhzField;
        
        private bool vCpuInMhzFieldSpecified;
        
        private VendorServicesType vendorServicesField;
        
        public bool IsThinProvision {
            get {
                return this.isThinProvisionField;
            }
            set {
                this.isThinProvisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsThinProvisionSpecified {
            get {
                return this.isThinProvisionFieldSpecified;
            }
            set {
                this.isThinProvisionFieldSpecified = value;
            }
        }
        
        public ReferenceType NetworkPoolReference {
            get {
                return this.networkPoolReferenceField;
            }
            set {
                this.networkPoolReferenceField = value;
            }
        }
        
        public bool OverCommitAllowed {
            get {
                return this.overCommitAllowedField;
            }
            set {
                this.overCommitAllowedField = value;
            }
        }
        
        public ReferenceType ProviderVdcReference {
            get {
                return this.providerVdcReferenceField;
            }
            set {
                this.providerVdcReferenceField = value;
            }
        }
        
        public double ResourceGuaranteedCpu {
            get {
                return this.resourceGuaranteedCpuField;
            }
            set {
                this.resourceGuaranteedCpuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedCpuSpecified {
            get {
                return this.resourceGuaranteedCpuFieldSpecified;
            }
            set {
                this.resourceGuaranteedCpuFieldSpecified = value;
            }
        }
        
        public double ResourceGuaranteedMemory {
            get {
                return this.resourceGuaranteedMemoryField;
            }
            set {
                this.resourceGuaranteedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedMemorySpecified {
            get {
                return this.resourceGuaranteedMemoryFieldSpecified;
            }
            set {
                this.resourceGuaranteedMemoryFieldSpecified = value;
            }
        }
        
        public bool UsesFastProvisioning {
            get {
                return this.usesFastProvisioningField;
            }
            set {
                this.usesFastProvisioningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsesFastProvisioningSpecified {
            get {
                return this.usesFastProvisioningFieldSpecified;
            }
            set {
                this.usesFastProvisioningFieldSpecified = value;
            }
        }
        
        public long VCpuInMhz {
            get {
                return this.vCpuInMhzField;
            }
            set {
                this.vCpuInMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCpuInMhzSpecified {
            get {
                return this.vCpuInMhzFieldSpecified;
            }
            set {
                this.vCpuInMhzFieldSpecified = value;
            }
        }
        
        public VendorServicesType VendorServices {
            get {
                return this.vendorServicesField;
            }
            set {
                this.vendorServicesField = value;
            }
        }
    }
}
