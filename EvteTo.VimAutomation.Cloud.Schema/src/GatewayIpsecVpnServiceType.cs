namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayIpsecVpnService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayIpsecVpnServiceType : NetworkServiceType {
        
        private GatewayIpsecVpnEndpointType[] endpointField;
        
        private GatewayIpsecVpnTunnelType[] tunnelField;
        
        [System.Xml.Serialization.XmlElementAttribute("Endpoint")]
        public GatewayIpsecVpnEndpointType[] Endpoint {
            get {
                return this.endpointField;
            }
            set {
                this.endpointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Tunnel")]
        public GatewayIpsecVpnTunnelType[] Tunnel {
            get {
                return this.tunnelField;
            }
            set {
                this.tunnelField = value;
            }
        }
    }
}
