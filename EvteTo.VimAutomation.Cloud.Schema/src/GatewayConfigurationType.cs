namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayConfiguration", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayConfigurationType : VCloudExtensibleType {
        
        private bool backwardCompatibilityModeField;
        
        private bool backwardCompatibilityModeFieldSpecified;
        
        private GatewayFeaturesType edgeGatewayServiceConfigurationField;
        
        private string gatewayBackingConfigField;
        
        private GatewayInterfacesType gatewayInterfacesField;
        
        private bool haEnabledField;
        
        private bool haEnabledFieldSpecified;
        
        private bool useDefaultRouteForDnsRelayField;
        
        private bool useDefaultRouteForDnsRelayFieldSpecified;
        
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
        
        public GatewayFeaturesType EdgeGatewayServiceConfiguration {
            get {
                return this.edgeGatewayServiceConfigurationField;
            }
            set {
                this.edgeGatewayServiceConfigurationField = value;
            }
        }
        
        public string GatewayBackingConfig {
            get {
                return this.gatewayBackingConfigField;
            }
            set {
                this.gatewayBackingConfigField = value;
            }
        }
        
        public GatewayInterfacesType GatewayInterfaces {
            get {
                return this.gatewayInterfacesField;
            }
            set {
                this.gatewayInterfacesField = value;
            }
        }
        
        public bool HaEnabled {
            get {
                return this.haEnabledField;
            }
            set {
                this.haEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HaEnabledSpecified {
            get {
                return this.haEnabledFieldSpecified;
            }
            set {
                this.haEnabledFieldSpecified = value;
            }
        }
        
        public bool UseDefaultRouteForDnsRelay {
            get {
                return this.useDefaultRouteForDnsRelayField;
            }
            set {
                this.useDefaultRouteForDnsRelayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseDefaultRouteForDnsRelaySpecified {
            get {
                return this.useDefaultRouteForDnsRelayFieldSpecified;
            }
            set {
                this.useDefaultRouteForDnsRelayFieldSpecified = value;
            }
        }
    }
}
