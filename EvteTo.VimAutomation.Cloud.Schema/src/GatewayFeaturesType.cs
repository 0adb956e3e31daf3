namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayFeatures", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayFeaturesType : VCloudExtensibleType {
        
        private NetworkServiceType[] networkServiceField;
        
        [System.Xml.Serialization.XmlElementAttribute("DhcpService", typeof(DhcpServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("FirewallService", typeof(FirewallServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("GatewayDhcpService", typeof(GatewayDhcpServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("GatewayIpsecVpnService", typeof(GatewayIpsecVpnServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("LoadBalancerService", typeof(LoadBalancerServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("NatService", typeof(NatServiceType))]
        [System.Xml.Serialization.XmlElementAttribute("NetworkService", typeof(NetworkServiceType))]
        public NetworkServiceType[] NetworkService {
            get {
                return this.networkServiceField;
            }
            set {
                this.networkServiceField = value;
            }
        }
    }
}
