namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CreateVdcParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class CreateVdcParamsType : ParamsType {
        
        private string allocationModelField;
        
        private ComputeCapacityType computeCapacityField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isThinProvisionField;
        
        private bool isThinProvisionFieldSpecified;
        
        private ReferenceType networkPoolReferenceField;
        
        private int networkQuotaField;
        
        private bool networkQuotaFieldSpecified;
        
        private int nicQuotaField;
        
        private bool nicQuotaFieldSpecified;
        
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
        
        private VdcStorageProfileParamsType[] vdcStorageProfileField;
        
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
        
        public int NetworkQuota {
            get {
                return this.networkQuotaField;
            }
            set {
                this.networkQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetworkQuotaSpecified {
            get {
                return this.networkQuotaFieldSpecified;
            }
            set {
                this.networkQuotaFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NicQuotaSpecified {
            get {
                return this.nicQuotaFieldSpecified;
            }
            set {
                this.nicQuotaFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("VdcStorageProfile")]
        public VdcStorageProfileParamsType[] VdcStorageProfile {
            get {
                return this.vdcStorageProfileField;
            }
            set {
                this.vdcStorageProfileField = value;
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
