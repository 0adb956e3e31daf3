namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LoadBalancerService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LoadBalancerServiceType : NetworkServiceType {
        
        private LoadBalancerPoolType[] poolField;
        
        private LoadBalancerVirtualServerType[] virtualServerField;
        
        [System.Xml.Serialization.XmlElementAttribute("Pool")]
        public LoadBalancerPoolType[] Pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VirtualServer")]
        public LoadBalancerVirtualServerType[] VirtualServer {
            get {
                return this.virtualServerField;
            }
            set {
                this.virtualServerField = value;
            }
        }
    }
}
