namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayIpsecVpnTunnel", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayIpsecVpnTunnelType : VCloudExtensibleType {
        
        private string descriptionField;
        
        private string encryptionProtocolField;
        
        private string errorDetailsField;
        
        private IpsecVpnPeerType ipsecVpnPeerField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isOperationalField;
        
        private bool isOperationalFieldSpecified;
        
        private string localIdField;
        
        private string localIpAddressField;
        
        private IpsecVpnSubnetType[] localSubnetField;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string nameField;
        
        private string peerIdField;
        
        private string peerIpAddressField;
        
        private IpsecVpnSubnetType[] peerSubnetField;
        
        private string sharedSecretField;
        
        private bool sharedSecretEncryptedField;
        
        private bool sharedSecretEncryptedFieldSpecified;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string EncryptionProtocol {
            get {
                return this.encryptionProtocolField;
            }
            set {
                this.encryptionProtocolField = value;
            }
        }
        
        public string ErrorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
        
        public IpsecVpnPeerType IpsecVpnPeer {
            get {
                return this.ipsecVpnPeerField;
            }
            set {
                this.ipsecVpnPeerField = value;
            }
        }
        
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
        
        public bool IsOperational {
            get {
                return this.isOperationalField;
            }
            set {
                this.isOperationalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOperationalSpecified {
            get {
                return this.isOperationalFieldSpecified;
            }
            set {
                this.isOperationalFieldSpecified = value;
            }
        }
        
        public string LocalId {
            get {
                return this.localIdField;
            }
            set {
                this.localIdField = value;
            }
        }
        
        public string LocalIpAddress {
            get {
                return this.localIpAddressField;
            }
            set {
                this.localIpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocalSubnet")]
        public IpsecVpnSubnetType[] LocalSubnet {
            get {
                return this.localSubnetField;
            }
            set {
                this.localSubnetField = value;
            }
        }
        
        public int Mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string PeerId {
            get {
                return this.peerIdField;
            }
            set {
                this.peerIdField = value;
            }
        }
        
        public string PeerIpAddress {
            get {
                return this.peerIpAddressField;
            }
            set {
                this.peerIpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PeerSubnet")]
        public IpsecVpnSubnetType[] PeerSubnet {
            get {
                return this.peerSubnetField;
            }
            set {
                this.peerSubnetField = value;
            }
        }
        
        public string SharedSecret {
            get {
                return this.sharedSecretField;
            }
            set {
                this.sharedSecretField = value;
            }
        }
        
        public bool SharedSecretEncrypted {
            get {
                return this.sharedSecretEncryptedField;
            }
            set {
                this.sharedSecretEncryptedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharedSecretEncryptedSpecified {
            get {
                return this.sharedSecretEncryptedFieldSpecified;
            }
            set {
                this.sharedSecretEncryptedFieldSpecified = value;
            }
        }
    }
}
