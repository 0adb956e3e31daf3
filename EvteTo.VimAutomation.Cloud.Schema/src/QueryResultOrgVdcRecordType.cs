namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgVdcRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultOrgVdcRecordType : QueryResultRecordType {
        
        private long cpuAllocationMhzField;
        
        private bool cpuAllocationMhzFieldSpecified;
        
        private long cpuLimitMhzField;
        
        private bool cpuLimitMhzFieldSpecified;
        
        private long cpuUsedMhzField;
        
        private bool cpuUsedMhzFieldSpecified;
        
        private bool isBusyField;
        
        private bool isBusyFieldSpecified;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isSystemVdcField;
        
        private bool isSystemVdcFieldSpecified;
        
        private long memoryAllocationMBField;
        
        private bool memoryAllocationMBFieldSpecified;
        
        private long memoryLimitMBField;
        
        private bool memoryLimitMBFieldSpecified;
        
        private long memoryUsedMBField;
        
        private bool memoryUsedMBFieldSpecified;
        
        private string nameField;
        
        private int numberOfDatastoresField;
        
        private bool numberOfDatastoresFieldSpecified;
        
        private int numberOfDisksField;
        
        private bool numberOfDisksFieldSpecified;
        
        private int numberOfMediaField;
        
        private bool numberOfMediaFieldSpecified;
        
        private int numberOfStorageProfilesField;
        
        private bool numberOfStorageProfilesFieldSpecified;
        
        private int numberOfVAppsField;
        
        private bool numberOfVAppsFieldSpecified;
        
        private int numberOfVAppTemplatesField;
        
        private bool numberOfVAppTemplatesFieldSpecified;
        
        private string orgNameField;
        
        private string providerVdcField;
        
        private string providerVdcNameField;
        
        private string statusField;
        
        private long storageAllocationMBField;
        
        private bool storageAllocationMBFieldSpecified;
        
        private long storageLimitMBField;
        
        private bool storageLimitMBFieldSpecified;
        
        private long storageUsedMBField;
        
        private bool storageUsedMBFieldSpecified;
        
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
        public bool isSystemVdc {
            get {
                return this.isSystemVdcField;
            }
            set {
                this.isSystemVdcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSystemVdcSpecified {
            get {
                return this.isSystemVdcFieldSpecified;
            }
            set {
                this.isSystemVdcFieldSpecified = value;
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
        public int numberOfDisks {
            get {
                return this.numberOfDisksField;
            }
            set {
                this.numberOfDisksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfDisksSpecified {
            get {
                return this.numberOfDisksFieldSpecified;
            }
            set {
                this.numberOfDisksFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfMedia {
            get {
                return this.numberOfMediaField;
            }
            set {
                this.numberOfMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfMediaSpecified {
            get {
                return this.numberOfMediaFieldSpecified;
            }
            set {
                this.numberOfMediaFieldSpecified = value;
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
        public int numberOfVApps {
            get {
                return this.numberOfVAppsField;
            }
            set {
                this.numberOfVAppsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfVAppsSpecified {
            get {
                return this.numberOfVAppsFieldSpecified;
            }
            set {
                this.numberOfVAppsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfVAppTemplates {
            get {
                return this.numberOfVAppTemplatesField;
            }
            set {
                this.numberOfVAppTemplatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfVAppTemplatesSpecified {
            get {
                return this.numberOfVAppTemplatesFieldSpecified;
            }
            set {
                this.numberOfVAppTemplatesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orgName {
            get {
                return this.orgNameField;
            }
            set {
                this.orgNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string providerVdc {
            get {
                return this.providerVdcField;
            }
            set {
                this.providerVdcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string providerVdcName {
            get {
                return this.providerVdcNameField;
            }
            set {
                this.providerVdcNameField = value;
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
    }
}
