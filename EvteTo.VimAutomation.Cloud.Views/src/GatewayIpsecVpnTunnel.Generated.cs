using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayIpsecVpnTunnel.
    ///</summary>
    public class GatewayIpsecVpnTunnel : VCloudExtensible {

        #region Private Fields
        private string _name;
        private string _description;
        private IpsecVpnPeer _ipsecVpnPeer;
        private string _peerIpAddress;
        private string _peerId;
        private string _localIpAddress;
        private string _localId;
        private IpsecVpnSubnet[] _localSubnet;
        private IpsecVpnSubnet[] _peerSubnet;
        /// <summary>
        /// SharedSecret may hold plain or encrypted text. SharedSecretEncrypted says which, and the
        /// two must be changed together.
        /// </summary>
        private string _sharedSecret;
        private System.Nullable<bool> _sharedSecretEncrypted;
        private string _encryptionProtocol;
        /// <summary>
        /// Null means no MTU was given. A real value, even 0, is sent with MtuSpecified set.
        /// </summary>
        private System.Nullable<int> _mtu;
        private System.Nullable<bool> _isEnabled;
        /// <summary>
        /// IsOperational and ErrorDetails describe tunnel state reported by the server. They are
        /// still written back whenever set.
        /// </summary>
        private System.Nullable<bool> _isOperational;
        private string _errorDetails;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayIpsecVpnTunnel object from the XML Representation.
        ///</summary>
        internal GatewayIpsecVpnTunnel(EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
                EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType)schemaObjectData;
            this._name = sourceObject.Name;
            this._description = sourceObject.Description;
            // The peer object is converted without a null check. Its result for a missing
            // IpsecVpnPeer depends on ConvertFromSchemaObject.
            this._ipsecVpnPeer = SchemaConvertable.ConvertFromSchemaObject<IpsecVpnPeer>(sourceObject.IpsecVpnPeer, client);
            this._peerIpAddress = sourceObject.PeerIpAddress;
            this._peerId = sourceObject.PeerId;
            this._localIpAddress = sourceObject.LocalIpAddress;
            this._localId = sourceObject.LocalId;
            // LocalSubnet and PeerSubnet use the same IpsecVpnSubnet type and are filled
            // separately. Swapping these two blocks would reverse the tunnel's sides.
            if ((sourceObject.LocalSubnet != null)) {
                this._localSubnet = new IpsecVpnSubnet[sourceObject.LocalSubnet.Length];
                for (int i = 0; (i < sourceObject.LocalSubnet.Length); i = (i + 1)) {
                    this._localSubnet[i] = SchemaConvertable.ConvertFromSchemaObject<IpsecVpnSubnet>(sourceObject.LocalSubnet[i], client);
                }
            }
            if ((sourceObject.PeerSubnet != null)) {
                this._peerSubnet = new IpsecVpnSubnet[sourceObject.PeerSubnet.Length];
                for (int i = 0; (i < sourceObject.PeerSubnet.Length); i = (i + 1)) {
                    this._peerSubnet[i] = SchemaConvertable.ConvertFromSchemaObject<IpsecVpnSubnet>(sourceObject.PeerSubnet[i], client);
                }
            }
            // The secret is copied exactly as the server sent it, with no decryption. The
            // encrypted flag below keeps its meaning.
            this._sharedSecret = sourceObject.SharedSecret;
            // The encrypted flag is only taken when present. An absent flag leaves the field null
            // rather than false.
            if ((sourceObject.SharedSecretEncryptedSpecified == true)) {
                this._sharedSecretEncrypted = new System.Nullable<bool>(sourceObject.SharedSecretEncrypted);
            }
            this._encryptionProtocol = sourceObject.EncryptionProtocol;
            // Mtu is read only when MtuSpecified is true, so a default 0 from a missing element
            // never becomes a real MTU.
            if ((sourceObject.MtuSpecified == true)) {
                this._mtu = new System.Nullable<int>(sourceObject.Mtu);
            }
            if ((sourceObject.IsEnabledSpecified == true)) {
                this._isEnabled = new System.Nullable<bool>(sourceObject.IsEnabled);
            }
            // IsOperational is server-side status. It is set here only when reported, and is
            // otherwise left as before.
            if ((sourceObject.IsOperationalSpecified == true)) {
                this._isOperational = new System.Nullable<bool>(sourceObject.IsOperational);
            }
            // Null when no error was reported. Repopulating overwrites it, so a cleared error
            // becomes null again.
            this._errorDetails = sourceObject.ErrorDetails;
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayIpsecVpnTunnel.
        ///</summary>
        public GatewayIpsecVpnTunnel() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the Name.
        ///</summary>
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the Description.
        ///</summary>
        public string Description {
            get {
                return this._description;
            }
            set {
                this._description = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the IpsecVpnPeer.
        ///</summary>
        public IpsecVpnPeer IpsecVpnPeer {
            get {
                return this._ipsecVpnPeer;
            }
            set {
                this._ipsecVpnPeer = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the PeerIpAddress.
        ///      <para>IP Address of peer of VPN tunnel.</para>
        ///</summary>
        public string PeerIpAddress {
            get {
                return this._peerIpAddress;
            }
            set {
                this._peerIpAddress = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the PeerId.
        ///      <para>Peer's ID used by gateway to initiate a connection. This must be an IP address.</para>
        ///</summary>
        public string PeerId {
            get {
                return this._peerId;
            }
            set {
                this._peerId = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the LocalIpAddress.
        ///      <para>Local IP Address of the VPN tunnel.</para>
        ///</summary>
        public string LocalIpAddress {
            get {
                return this._localIpAddress;
            }
            set {
                this._localIpAddress = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the LocalId.
        ///      <para>Local ID used by the peer to initiate a connection. This may be an IP address or an FQDN.</para>
        ///</summary>
        public string LocalId {
            get {
                return this._localId;
            }
            set {
                this._localId = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the LocalSubnet.
        ///      <para>List of local subnets to be exposed for this VPN tunnel.</para>
        ///</summary>
        public IpsecVpnSubnet[] LocalSubnet {
            get {
                return this._localSubnet;
            }
            set {
                this._localSubnet = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the PeerSubnet.
        ///      <para>List of peer subnets to be connected through this VPN tunnel.</para>
        ///</summary>
        public IpsecVpnSubnet[] PeerSubnet {
            get {
                return this._peerSubnet;
            }
            set {
                this._peerSubnet = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the SharedSecret.
        ///      <para>Secret to be used when initiating connection to the peer.  This can be in plain text or encrypted form.</para>
        ///</summary>
        public string SharedSecret {
            get {
                return this._sharedSecret;
            }
            set {
                this._sharedSecret = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the SharedSecretEncrypted.
        ///      <para>Indicates if the shared secret is in plain text or encrypted form.</para>
        ///</summary>
        public System.Nullable<bool> SharedSecretEncrypted {
            get {
                return this._sharedSecretEncrypted;
            }
            set {
                this._sharedSecretEncrypted = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the EncryptionProtocol.
        ///      <para>Internet Key Exchange protocol in VPN. Possible values include - v1 and v2.</para>
        ///</summary>
        public string EncryptionProtocol {
            get {
                return this._encryptionProtocol;
            }
            set {
                this._encryptionProtocol = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the Mtu.
        ///      <para>MTU value.</para>
        ///</summary>
        public System.Nullable<int> Mtu {
            get {
                return this._mtu;
            }
            set {
                this._mtu = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the IsEnabled.
        ///      <para>Indicates if the tunnel is enabled, as opposed to being in a disabled state. The tunnel can be in an enabled state but not be operational. For example, peer gateway not reachable or network port blocked.</para>
        ///</summary>
        public System.Nullable<bool> IsEnabled {
            get {
                return this._isEnabled;
            }
            set {
                this._isEnabled = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the IsOperational.
        ///      <para>Indicates if the tunnel has successfully been connected to the peer gateway.</para>
        ///</summary>
        public System.Nullable<bool> IsOperational {
            get {
                return this._isOperational;
            }
            set {
                this._isOperational = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the ErrorDetails.
        ///      <para>Details about vpn tunnel error.</para>
        ///</summary>
        public string ErrorDetails {
            get {
                return this._errorDetails;
            }
            set {
                this._errorDetails = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            dataObject.Name = this.Name;
            dataObject.Description = this.Description;
            // A null peer leaves the IpsecVpnPeer element out. Its schema object must cast to
            // IpsecVpnPeerType, or the cast throws.
            if ((this.IpsecVpnPeer != null)) {
                dataObject.IpsecVpnPeer = ((EvteTo.VimAutomation.Cloud.Schema.IpsecVpnPeerType)(this.IpsecVpnPeer.GetSchemaObject()));
            }
            dataObject.PeerIpAddress = this.PeerIpAddress;
            dataObject.PeerId = this.PeerId;
            dataObject.LocalIpAddress = this.LocalIpAddress;
            dataObject.LocalId = this.LocalId;
            // Each subnet list is written only when set, and any null entry throws
            // NullReferenceException.
            if ((this.LocalSubnet != null)) {
                dataObject.LocalSubnet = new EvteTo.VimAutomation.Cloud.Schema.IpsecVpnSubnetType[this.LocalSubnet.Length];
                for (int i = 0; (i < this.LocalSubnet.Length); i = (i + 1)) {
                    dataObject.LocalSubnet[i] = ((EvteTo.VimAutomation.Cloud.Schema.IpsecVpnSubnetType)(this.LocalSubnet[i].GetSchemaObject()));
                }
            }
            if ((this.PeerSubnet != null)) {
                dataObject.PeerSubnet = new EvteTo.VimAutomation.Cloud.Schema.IpsecVpnSubnetType[this.PeerSubnet.Length];
                for (int i = 0; (i < this.PeerSubnet.Length); i = (i + 1)) {
                    dataObject.PeerSubnet[i] = ((EvteTo.VimAutomation.Cloud.Schema.IpsecVpnSubnetType)(this.PeerSubnet[i].GetSchemaObject()));
                }
            }
            // The secret goes out in whatever form it holds. If SharedSecretEncrypted is null, the
            // flag is omitted and the form is not stated.
            dataObject.SharedSecret = this.SharedSecret;
            if ((this.SharedSecretEncrypted != null)) {
                dataObject.SharedSecretEncrypted = this.SharedSecretEncrypted.Value;
                dataObject.SharedSecretEncryptedSpecified = true;
            }
            else {
                dataObject.SharedSecretEncryptedSpecified = false;
            }
            dataObject.EncryptionProtocol = this.EncryptionProtocol;
            // For example, Mtu = 1500 sends 1500 with MtuSpecified true. A null Mtu sends
            // MtuSpecified false, and the default 0 stays unsent.
            if ((this.Mtu != null)) {
                dataObject.Mtu = this.Mtu.Value;
                dataObject.MtuSpecified = true;
            }
            else {
                dataObject.MtuSpecified = false;
            }
            if ((this.IsEnabled != null)) {
                dataObject.IsEnabled = this.IsEnabled.Value;
                dataObject.IsEnabledSpecified = true;
            }
            else {
                dataObject.IsEnabledSpecified = false;
            }
            // IsOperational and ErrorDetails go back exactly as they were read, so a server status
            // read earlier is included in the outgoing object.
            if ((this.IsOperational != null)) {
                dataObject.IsOperational = this.IsOperational.Value;
                dataObject.IsOperationalSpecified = true;
            }
            else {
                dataObject.IsOperationalSpecified = false;
            }
            dataObject.ErrorDetails = this.ErrorDetails;
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
