namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AclRuleRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultAclRuleRecordType : QueryResultRecordType {
        
        private string nameField;
        
        private string orgField;
        
        private string orgAccessField;
        
        private string principalField;
        
        private string principalAccessField;
        
        private string principalTypeField;
        
        private string resourceClassActionField;
        
        private string serviceResourceField;
        
        private string serviceResourceAccessField;
        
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
        public string org {
            get {
                return this.orgField;
            }
            set {
                this.orgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orgAccess {
            get {
                return this.orgAccessField;
            }
            set {
                this.orgAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string principal {
            get {
                return this.principalField;
            }
            set {
                this.principalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string principalAccess {
            get {
                return this.principalAccessField;
            }
            set {
                this.principalAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string principalType {
            get {
                return this.principalTypeField;
            }
            set {
                this.principalTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resourceClassAction {
            get {
                return this.resourceClassActionField;
            }
            set {
                this.resourceClassActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceResource {
            get {
                return this.serviceResourceField;
            }
            set {
                this.serviceResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceResourceAccess {
            get {
                return this.serviceResourceAccessField;
            }
            set {
                this.serviceResourceAccessField = value;
            }
        }
    }
}
