/*
 * Models a gateway IPsec VPN service as two arrays, endpoints and tunnels, on top of the inherited
 * network-service state. The internal constructor calls PopulateFromSchemaObject, which sets the
 * base state and converts each schema endpoint and tunnel to its view type through
 * SchemaConvertable. Only after that does it call AfterUpdateFromServer. GetSchemaObject walks the
 * same data outward, building a new schema service whose endpoint and tunnel entries come from
 * each element's own GetSchemaObject. The two arrays are independent, and nothing here links a
 * tunnel to an endpoint.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayIpsecVpnService.
    ///</summary>
    public class GatewayIpsecVpnService : NetworkService {

        #region Private Fields
        /// <summary>
        /// Endpoint views in source order. Null if none were read or set.
        /// </summary>
        private GatewayIpsecVpnEndpoint[] _endpoint;
        /// <summary>
        /// Tunnel views, handled like endpoints but in a separate array, so the two counts need not
        /// match.
        /// </summary>
        private GatewayIpsecVpnTunnel[] _tunnel;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayIpsecVpnService object from the XML Representation.
        ///</summary>
        internal GatewayIpsecVpnService(EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnServiceType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            // The base state is filled before either array is converted.
            base.PopulateFromSchemaObject(schemaObjectData, client);
                EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnServiceType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnServiceType)schemaObjectData;
            // Each array is checked on its own. A source with two endpoints and no tunnels gives a
            // two-element Endpoint array and leaves Tunnel null on a new object.
            if ((sourceObject.Endpoint != null)) {
                this._endpoint = new GatewayIpsecVpnEndpoint[sourceObject.Endpoint.Length];
                for (int i = 0; (i < sourceObject.Endpoint.Length); i = (i + 1)) {
                    this._endpoint[i] = SchemaConvertable.ConvertFromSchemaObject<GatewayIpsecVpnEndpoint>(sourceObject.Endpoint[i], client);
                }
            }
            if ((sourceObject.Tunnel != null)) {
                this._tunnel = new GatewayIpsecVpnTunnel[sourceObject.Tunnel.Length];
                for (int i = 0; (i < sourceObject.Tunnel.Length); i = (i + 1)) {
                    this._tunnel[i] = SchemaConvertable.ConvertFromSchemaObject<GatewayIpsecVpnTunnel>(sourceObject.Tunnel[i], client);
                }
            }
            // Runs once, after both arrays are in place.
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayIpsecVpnService.
        ///</summary>
        public GatewayIpsecVpnService() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the Endpoint.
        ///</summary>
        public GatewayIpsecVpnEndpoint[] Endpoint {
            get {
                return this._endpoint;
            }
            set {
                this._endpoint = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the Tunnel.
        ///</summary>
        public GatewayIpsecVpnTunnel[] Tunnel {
            get {
                return this._tunnel;
            }
            set {
                this._tunnel = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnServiceType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnServiceType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // IsEnabled is inherited. A null value maps to IsEnabledSpecified false, while a set
            // value is copied across with the flag set to true.
            if ((this.IsEnabled != null)) {
                dataObject.IsEnabled = this.IsEnabled.Value;
                dataObject.IsEnabledSpecified = true;
            }
            else {
                dataObject.IsEnabledSpecified = false;
            }
            // Endpoints are converted before tunnels, each element through its own
            // GetSchemaObject. A null element throws NullReferenceException.
            if ((this.Endpoint != null)) {
                dataObject.Endpoint = new EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType[this.Endpoint.Length];
                for (int i = 0; (i < this.Endpoint.Length); i = (i + 1)) {
                    dataObject.Endpoint[i] = ((EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType)(this.Endpoint[i].GetSchemaObject()));
                }
            }
            // A null Tunnel leaves the schema Tunnel unset; an empty one gives an empty schema
            // array.
            if ((this.Tunnel != null)) {
                dataObject.Tunnel = new EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType[this.Tunnel.Length];
                for (int i = 0; (i < this.Tunnel.Length); i = (i + 1)) {
                    dataObject.Tunnel[i] = ((EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnTunnelType)(this.Tunnel[i].GetSchemaObject()));
                }
            }
            // Setting fields on the returned object does not change this view.
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
