namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AuthorizationCheckResponse", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AuthorizationCheckResponseType : VCloudExtensibleType {
        
        private bool isAuthorizedField;
        
        private bool isAuthorizedFieldSpecified;
        
        public bool IsAuthorized {
            get {
                return this.isAuthorizedField;
            }
            set {
                this.isAuthorizedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAuthorizedSpecified {
            get {
                return this.isAuthorizedFieldSpecified;
            }
            set {
                this.isAuthorizedFieldSpecified = value;
            }
        }
    }
}
