namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("UserRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultUserRecordType : QueryResultRecordType {
        
        private int deployedVMQuotaField;
        
        private bool deployedVMQuotaFieldSpecified;
        
        private string fullNameField;
        
        private string identityProviderTypeField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isLdapUserField;
        
        private bool isLdapUserFieldSpecified;
        
        private string nameField;
        
        private int numberOfDeployedVMsField;
        
        private bool numberOfDeployedVMsFieldSpecified;
        
        private int numberOfStoredVMsField;
        
        private bool numberOfStoredVMsFieldSpecified;
        
        private int storedVMQuotaField;
        
        private bool storedVMQuotaFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int deployedVMQuota {
            get {
                return this.deployedVMQuotaField;
            }
            set {
                this.deployedVMQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deployedVMQuotaSpecified {
            get {
                return this.deployedVMQuotaFieldSpecified;
            }
            set {
                this.deployedVMQuotaFieldSpecified = value;
            }
        }
        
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
        public string identityProviderType {
            get {
                return this.identityProviderTypeField;
            }
            set {
                this.identityProviderTypeField = value;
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
        public bool isLdapUser {
            get {
                return this.isLdapUserField;
            }
            set {
                this.isLdapUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isLdapUserSpecified {
            get {
                return this.isLdapUserFieldSpecified;
            }
            set {
                this.isLdapUserFieldSpecified = value;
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
        public int storedVMQuota {
            get {
                return this.storedVMQuotaField;
            }
            set {
                this.storedVMQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storedVMQuotaSpecified {
            get {
                return this.storedVMQuotaFieldSpecified;
            }
            set {
                this.storedVMQuotaFieldSpecified = value;
            }
        }
    }
}
