namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LBPersistence", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LBPersistenceType : VCloudExtensibleType {
        
        private string cookieModeField;
        
        private string cookieNameField;
        
        private string methodField;
        
        public string CookieMode {
            get {
                return this.cookieModeField;
            }
            set {
                this.cookieModeField = value;
            }
        }
        
        public string CookieName {
            get {
                return this.cookieNameField;
            }
            set {
                this.cookieNameField = value;
            }
        }
        
        public string Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
}
