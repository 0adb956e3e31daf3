namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("DatastoreRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultDatastoreRecordType : QueryResultRecordType {
        
        private string nameField;
        
        private string datastoreTypeField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private long provisionedStorageMBField;
        
        private bool provisionedStorageMBFieldSpecified;
        
        private long requestedStorageMBField;
        
        private bool requestedStorageMBFieldSpecified;
        
        private long storageMBField;
        
        private bool storageMBFieldSpecified;
        
        private long storageUsedMBField;
        
        private bool storageUsedMBFieldSpecified;
        
        private bool isDeletedField;
        
        private bool isDeletedFieldSpecified;
        
        private string morefField;
        
        private string vcField;
        
        private string vcNameField;
        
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
        public string datastoreType {
            get {
                return this.datastoreTypeField;
            }
            set {
                this.datastoreTypeField = value;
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
        public long provisionedStorageMB {
            get {
                return this.provisionedStorageMBField;
            }
            set {
                this.provisionedStorageMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool provisionedStorageMBSpecified {
            get {
                return this.provisionedStorageMBFieldSpecified;
            }
            set {
                this.provisionedStorageMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long requestedStorageMB {
            get {
                return this.requestedStorageMBField;
            }
            set {
                this.requestedStorageMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedStorageMBSpecified {
            get {
                return this.requestedStorageMBFieldSpecified;
            }
            set {
                this.requestedStorageMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long storageMB {
            get {
                return this.storageMBField;
            }
            set {
                this.storageMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageMBSpecified {
            get {
                return this.storageMBFieldSpecified;
            }
            set {
                this.storageMBFieldSpecified = value;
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
        public string moref {
            get {
                return this.morefField;
            }
            set {
                this.morefField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vcName {
            get {
                return this.vcNameField;
            }
            set {
                this.vcNameField = value;
            }
        }
    }
}
