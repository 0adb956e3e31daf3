namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("HybridSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class HybridSettingsType : ResourceType {
        
        private string cloudProxyBaseUriField;
        
        private string cloudProxyBaseUriOverrideField;
        
        private string cloudProxyBaseUriPublicCertChainField;
        
        private string cloudProxyBaseUriPublicCertChainOverrideField;
        
        public string CloudProxyBaseUri {
            get {
                return this.cloudProxyBaseUriField;
            }
            set {
                this.cloudProxyBaseUriField = value;
            }
        }
        
        public string CloudProxyBaseUriOverride {
            get {
                return this.cloudProxyBaseUriOverrideField;
            }
            set {
                this.cloudProxyBaseUriOverrideField = value;
            }
        }
        
        public string CloudProxyBaseUriPublicCertChain {
            get {
                return this.cloudProxyBaseUriPublicCertChainField;
            }
            set {
                this.cloudProxyBaseUriPublicCertChainField = value;
            }
        }
        
        public string CloudProxyBaseUriPublicCertChainOverride {
            get {
                return this.cloudProxyBaseUriPublicCertChainOverrideField;
            }
            set {
                this.cloudProxyBaseUriPublicCertChainOverrideField = value;
            }
        }
    }
}
