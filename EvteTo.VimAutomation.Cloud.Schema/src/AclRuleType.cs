namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AclRule", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AclRuleType : EntityType {
        
        private AclAccessType organizationAccessField;
        
        private AclAccessType principalAccessField;
        
        private AclAccessType serviceResourceAccessField;
        
        public AclAccessType OrganizationAccess {
            get {
                return this.organizationAccessField;
            }
            set {
                this.organizationAccessField = value;
            }
        }
        
        public AclAccessType PrincipalAccess {
            get {
                return this.principalAccessField;
            }
            set {
                this.principalAccessField = value;
            }
        }
        
        public AclAccessType ServiceResourceAccess {
            get {
                return this.serviceResourceAccessField;
            }
            set {
                this.serviceResourceAccessField = value;
            }
        }
    }
}
