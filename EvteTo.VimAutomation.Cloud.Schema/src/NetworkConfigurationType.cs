namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkConfiguration", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class NetworkConfigurationType : VCloudExtensibleType {
        
        private IpScopeType ipScopeField;
        
        private IpScopesType ipScopesField;
        
        private ReferenceType parentNetworkField;
        
        private string fenceModeField;
        
        private NetworkServiceType[] featuresField;
        
        private bool backwardCompatibilityModeField;
        
        private bool backwardCompatibilityModeFieldSpecified;
        
        public IpScopeType IpScope {
            get {
                return this.ipScopeField;
            }
            set {
                this.ipScopeField = value;
            }
        }
        
        public IpScopesType IpScopes {
            get {
                return this.ipScopesField;
            }
            set {
                this.ipScopesField = value;
            }
        }
        
        public ReferenceType ParentNetwork {
            get {
                return this.parentNetworkField;
            }
            set {
                this.parentNetworkField = value;
            }
        }
        
        public string FenceMode {
            get {
                return this.fenceModeField;
            }
            set {
                this.fenceModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DhcpService", typeof(DhcpServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FirewallService", typeof(FirewallServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("GatewayDhcpService", typeof(GatewayDhcpServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("GatewayIpsecVpnService", typeof(GatewayIpsecVpnServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LoadBalancerService", typeof(LoadBalancerServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NatService", typeof(NatServiceType), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NetworkService", typeof(NetworkServiceType), IsNullable=false)]
        public NetworkServiceType[] Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        public bool BackwardCompatibilityMode {
            get {
                return this.backwardCompatibilityModeField;
            }
            set {
                this.backwardCompatibilityModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackwardCompatibilityModeSpecified {
            get {
                return this.backwardCompatibilityModeFieldSpecified;
            }
            set {
                this.backwardCompatibilityModeFieldSpecified = value;
            }
        }
    }
}
