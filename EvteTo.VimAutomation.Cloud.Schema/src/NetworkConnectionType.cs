namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkConnection", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class NetworkConnectionType : VCloudExtensibleType {
        
        private int networkConnectionIndexField;
        
        private string ipAddressField;
        
        private string externalIpAddressField;
        
        private bool isConnectedField;
        
        private string mACAddressField;
        
        private string ipAddressAllocationModeField;
        
        private string networkField;
        
        public int NetworkConnectionIndex {
            get {
                return this.networkConnectionIndexField;
            }
            set {
                this.networkConnectionIndexField = value;
            }
        }
        
        public string IpAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        public string ExternalIpAddress {
            get {
                return this.externalIpAddressField;
            }
            set {
                this.externalIpAddressField = value;
            }
        }
        
        public bool IsConnected {
            get {
                return this.isConnectedField;
            }
            set {
                this.isConnectedField = value;
            }
        }
        
        public string MACAddress {
            get {
                return this.mACAddressField;
            }
            set {
                this.mACAddressField = value;
            }
        }
        
        public string IpAddressAllocationMode {
            get {
                return this.ipAddressAllocationModeField;
            }
            set {
                this.ipAddressAllocationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
    }
}
