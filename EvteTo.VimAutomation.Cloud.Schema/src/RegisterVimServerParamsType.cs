namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("RegisterVimServerParams", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class RegisterVimServerParamsType : VCloudExtensibleType {
        
        private ShieldManagerType shieldManagerField;
        
        private VimServerType vimServerField;
        
        public ShieldManagerType ShieldManager {
            get {
                return this.shieldManagerField;
            }
            set {
                this.shieldManagerField = value;
            }
        }
        
        public VimServerType VimServer {
            get {
                return this.vimServerField;
            }
            set {
                this.vimServerField = value;
            }
        }
    }
}
