namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("User", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class UserType : EntityType {
        
        private string fullNameField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private string nameInSourceField;
        
        private string passwordField;
        
        private ReferenceType roleField;
        
        private GroupsListType groupReferencesField;
        
        private bool isGroupRoleField;
        
        private bool isGroupRoleFieldSpecified;
        
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        public string NameInSource {
            get {
                return this.nameInSourceField;
            }
            set {
                this.nameInSourceField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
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
        
        public GroupsListType GroupReferences {
            get {
                return this.groupReferencesField;
            }
            set {
                this.groupReferencesField = value;
            }
        }
        
        public bool IsGroupRole {
            get {
                return this.isGroupRoleField;
            }
            set {
                this.isGroupRoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGroupRoleSpecified {
            get {
                return this.isGroupRoleFieldSpecified;
            }
            set {
                this.isGroupRoleFieldSpecified = value;
            }
        }
    }
}
