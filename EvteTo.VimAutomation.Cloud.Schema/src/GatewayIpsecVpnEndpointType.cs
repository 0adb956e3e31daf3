namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayIpsecVpnEndpoint", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayIpsecVpnEndpointType : VCloudExtensibleType {
        
        private ReferenceType networkField;
        
        private string publicIpField;
        
        public ReferenceType Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public string PublicIp {
            get {
                return this.publicIpField;
            }
            set {
                this.publicIpField = value;
            }
        }
    }
}
