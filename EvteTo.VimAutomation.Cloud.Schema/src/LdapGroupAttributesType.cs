namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LdapGroupAttributes", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LdapGroupAttributesType : ResourceType {
        
        private string backLinkIdentifierField;
        
        private string groupNameField;
        
        private string membershipField;
        
        private string membershipIdentifierField;
        
        private string objectClassField;
        
        private string objectIdentifierField;
        
        public string BackLinkIdentifier {
            get {
                return this.backLinkIdentifierField;
            }
            set {
                this.backLinkIdentifierField = value;
            }
        }
        
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public string Membership {
            get {
                return this.membershipField;
            }
            set {
                this.membershipField = value;
            }
        }
        
        public string MembershipIdentifier {
            get {
                return this.membershipIdentifierField;
            }
            set {
                this.membershipIdentifierField = value;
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
    }
}
