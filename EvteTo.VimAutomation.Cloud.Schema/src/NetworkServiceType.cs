namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DhcpServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FirewallServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayDhcpServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayIpsecVpnServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoadBalancerServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NatServiceType))]
    public class NetworkServiceType : VCloudExtensibleType {
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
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
    }
}
