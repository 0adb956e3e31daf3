namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LdapUserAttributes", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LdapUserAttributesType : ResourceType {
        
        private string emailField;
        
        private string fullNameField;
        
        private string givenNameField;
        
        private string groupBackLinkIdentifierField;
        
        private string groupMembershipIdentifierField;
        
        private string objectClassField;
        
        private string objectIdentifierField;
        
        private string surnameField;
        
        private string telephoneField;
        
        private string userNameField;
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        public string GivenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
        
        public string GroupBackLinkIdentifier {
            get {
                return this.groupBackLinkIdentifierField;
            }
            set {
                this.groupBackLinkIdentifierField = value;
            }
        }
        
        public string GroupMembershipIdentifier {
            get {
                return this.groupMembershipIdentifierField;
            }
            set {
                this.groupMembershipIdentifierField = value;
            }
        }
        
        public string ObjectClass {
            get {
                return this.objectClassField;
            }
            set {
                this.objectClassField = value;
            }
        }
        
        public string ObjectIdentifier {
            get {
                return this.objectIdentifierField;
            }
            set {
                this.objectIdentifierField = value;
            }
        }
        
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
