namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcStorageProfileRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultProviderVdcStorageProfileRecordType : QueryResultRecordType {
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private string nameField;
        
        private int numberOfConditionsField;
        
        private bool numberOfConditionsFieldSpecified;
        
        private string providerVdcField;
        
        private string storageProfileMorefField;
        
        private long storageProvisionedMBField;
        
        private bool storageProvisionedMBFieldSpecified;
        
        private long storageRequestedMBField;
        
        private bool storageRequestedMBFieldSpecified;
        
        private long storageTotalMBField;
        
        private bool storageTotalMBFieldSpecified;
        
        private long storageUsedMBField;
        
        private bool storageUsedMBFieldSpecified;
        
        private string vcField;
        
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfConditions {
            get {
                return this.numberOfConditionsField;
            }
            set {
                this.numberOfConditionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfConditionsSpecified {
            get {
                return this.numberOfConditionsFieldSpecified;
            }
            set {
                this.numberOfConditionsFieldSpecified = value;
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
        public string storageProfileMoref {
            get {
                return this.storageProfileMorefField;
            }
            set {
                this.storageProfileMorefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageProvisionedMB {
            get {
                return this.storageProvisionedMBField;
            }
            set {
                this.storageProvisionedMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageProvisionedMBSpecified {
            get {
                return this.storageProvisionedMBFieldSpecified;
            }
            set {
                this.storageProvisionedMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageRequestedMB {
            get {
                return this.storageRequestedMBField;
            }
            set {
                this.storageRequestedMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageRequestedMBSpecified {
            get {
                return this.storageRequestedMBFieldSpecified;
            }
            set {
                this.storageRequestedMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageTotalMB {
            get {
                return this.storageTotalMBField;
            }
            set {
                this.storageTotalMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageTotalMBSpecified {
            get {
                return this.storageTotalMBFieldSpecified;
            }
            set {
                this.storageTotalMBFieldSpecified = value;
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
        public string vc {
            get {
                return this.vcField;
            }
            set {
                this.vcField = value;
            }
        }
    }
}
