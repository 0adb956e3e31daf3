namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Group", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GroupType : EntityType {
        
        private string nameInSourceField;
        
        private string providerTypeField;
        
        private ReferenceType roleField;
        
        private UsersListType usersListField;
        
        public string NameInSource {
            get {
                return this.nameInSourceField;
            }
            set {
                this.nameInSourceField = value;
            }
        }
        
        public string ProviderType {
            get {
                return this.providerTypeField;
            }
            set {
                this.providerTypeField = value;
            }
        }
        
        public ReferenceType Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        public UsersListType UsersList {
            get {
                return this.usersListField;
            }
            set {
                this.usersListField = value;
            }
        }
    }
}
