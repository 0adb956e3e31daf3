namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("StrandedUserRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultStrandedUserRecordType : QueryResultRecordType {
        
        private string fullNameField;
        
        private bool isInSyncField;
        
        private bool isInSyncFieldSpecified;
        
        private string nameField;
        
        private int numberOfDeployedVMsField;
        
        private bool numberOfDeployedVMsFieldSpecified;
        
        private int numberOfStoredVMsField;
        
        private bool numberOfStoredVMsFieldSpecified;
        
        private string orgField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isInSync {
            get {
                return this.isInSyncField;
            }
            set {
                this.isInSyncField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isInSyncSpecified {
            get {
                return this.isInSyncFieldSpecified;
            }
            set {
                this.isInSyncFieldSpecified = value;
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
        public int numberOfDeployedVMs {
            get {
                return this.numberOfDeployedVMsField;
            }
            set {
                this.numberOfDeployedVMsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfDeployedVMsSpecified {
            get {
                return this.numberOfDeployedVMsFieldSpecified;
            }
            set {
                this.numberOfDeployedVMsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfStoredVMs {
            get {
                return this.numberOfStoredVMsField;
            }
            set {
                this.numberOfStoredVMsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfStoredVMsSpecified {
            get {
                return this.numberOfStoredVMsFieldSpecified;
            }
            set {
                this.numberOfStoredVMsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string org {
            get {
                return this.orgField;
            }
            set {
                this.orgField = value;
            }
        }
    }
}
