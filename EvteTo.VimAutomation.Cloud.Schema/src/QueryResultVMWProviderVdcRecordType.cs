namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VMWProviderVdcRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultVMWProviderVdcRecordType : QueryResultRecordType {
        
        private long cpuAllocationMhzField;
        
        private bool cpuAllocationMhzFieldSpecified;
        
        private long cpuLimitMhzField;
        
        private bool cpuLimitMhzFieldSpecified;
        
        private long cpuUsedMhzField;
        
        private bool cpuUsedMhzFieldSpecified;
        
        private bool isBusyField;
        
        private bool isBusyFieldSpecified;
        
        private bool isDeletedField;
        
        private bool isDeletedFieldSpecified;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private long memoryAllocationMBField;
        
        private bool memoryAllocationMBFieldSpecified;
        
        private long memoryLimitMBField;
        
        private bool memoryLimitMBFieldSpecified;
        
        private long memoryUsedMBField;
        
        private bool memoryUsedMBFieldSpecified;
        
        private string nameField;
        
        private int numberOfDatastoresField;
        
        private bool numberOfDatastoresFieldSpecified;
        
        private int numberOfStorageProfilesField;
        
        private bool numberOfStorageProfilesFieldSpecified;
        
        private int numberOfVdcsField;
        
        private bool numberOfVdcsFieldSpecified;
        
        private string statusField;
        
        private long storageAllocationMBField;
        
        private bool storageAllocationMBFieldSpecified;
        
        private long storageLimitMBField;
        
        private bool storageLimitMBFieldSpecified;
        
        private long storageUsedMBField;
        
        private bool storageUsedMBFieldSpecified;
        
        private int vcpuRatingMhzField;
        
        private bool vcpuRatingMhzFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long cpuAllocationMhz {
            get {
                return this.cpuAllocationMhzField;
            }
            set {
                this.cpuAllocationMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuAllocationMhzSpecified {
            get {
                return this.cpuAllocationMhzFieldSpecified;
            }
            set {
                this.cpuAllocationMhzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long cpuLimitMhz {
            get {
                return this.cpuLimitMhzField;
            }
            set {
                this.cpuLimitMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuLimitMhzSpecified {
            get {
                return this.cpuLimitMhzFieldSpecified;
            }
            set {
                this.cpuLimitMhzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long cpuUsedMhz {
            get {
                return this.cpuUsedMhzField;
            }
            set {
                this.cpuUsedMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuUsedMhzSpecified {
            get {
                return this.cpuUsedMhzFieldSpecified;
            }
            set {
                this.cpuUsedMhzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isBusy {
            get {
                return this.isBusyField;
            }
            set {
                this.isBusyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isBusySpecified {
            get {
                return this.isBusyFieldSpecified;
            }
            set {
                this.isBusyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isDeleted {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDeletedSpecified {
            get {
                return this.isDeletedFieldSpecified;
            }
            set {
                this.isDeletedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long memoryAllocationMB {
            get {
                return this.memoryAllocationMBField;
            }
            set {
                this.memoryAllocationMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryAllocationMBSpecified {
            get {
                return this.memoryAllocationMBFieldSpecified;
            }
            set {
                this.memoryAllocationMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long memoryLimitMB {
            get {
                return this.memoryLimitMBField;
            }
            set {
                this.memoryLimitMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryLimitMBSpecified {
            get {
                return this.memoryLimitMBFieldSpecified;
            }
            set {
                this.memoryLimitMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long memoryUsedMB {
            get {
                return this.memoryUsedMBField;
            }
            set {
                this.memoryUsedMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryUsedMBSpecified {
            get {
                return this.memoryUsedMBFieldSpecified;
            }
            set {
                this.memoryUsedMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfDatastores {
            get {
                return this.numberOfDatastoresField;
            }
            set {
                this.numberOfDatastoresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfDatastoresSpecified {
            get {
                return this.numberOfDatastoresFieldSpecified;
            }
            set {
                this.numberOfDatastoresFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfStorageProfiles {
            get {
                return this.numberOfStorageProfilesField;
            }
            set {
                this.numberOfStorageProfilesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfStorageProfilesSpecified {
            get {
                return this.numberOfStorageProfilesFieldSpecified;
            }
            set {
                this.numberOfStorageProfilesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfVdcs {
            get {
                return this.numberOfVdcsField;
            }
            set {
                this.numberOfVdcsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfVdcsSpecified {
            get {
                return this.numberOfVdcsFieldSpecified;
            }
            set {
                this.numberOfVdcsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageAllocationMB {
            get {
                return this.storageAllocationMBField;
            }
            set {
                this.storageAllocationMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageAllocationMBSpecified {
            get {
                return this.storageAllocationMBFieldSpecified;
            }
            set {
                this.storageAllocationMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageLimitMB {
            get {
                return this.storageLimitMBField;
            }
            set {
                this.storageLimitMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageLimitMBSpecified {
            get {
                return this.storageLimitMBFieldSpecified;
            }
            set {
                this.storageLimitMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageUsedMB {
            get {
                return this.storageUsedMBField;
            }
            set {
                this.storageUsedMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageUsedMBSpecified {
            get {
                return this.storageUsedMBFieldSpecified;
            }
            set {
                this.storageUsedMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int vcpuRatingMhz {
            get {
                return this.vcpuRatingMhzField;
            }
            set {
                this.vcpuRatingMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vcpuRatingMhzSpecified {
            get {
                return this.vcpuRatingMhzFieldSpecified;
            }
            set {
                this.vcpuRatingMhzFieldSpecified = value;
            }
        }
    }
}
