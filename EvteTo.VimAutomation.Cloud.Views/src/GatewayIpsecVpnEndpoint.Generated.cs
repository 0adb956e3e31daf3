/*
 * Represents one IPsec VPN endpoint of a gateway, which is a network reference paired with a
 * public IP string, and converts it to and from its schema type. PopulateFromSchemaObject, reached
 * through the internal constructor, fills the base state, converts the network reference through
 * SchemaConvertable, copies the IP text, and ends with AfterUpdateFromServer. GetSchemaObject
 * builds a fresh schema object from the current values.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayIpsecVpnEndpoint.
    ///</summary>
    public class GatewayIpsecVpnEndpoint : VCloudExtensible {

        #region Private Fields
        /// <summary>
        /// Network reference in view form. GetSchemaObject skips it when it is null.
        /// </summary>
        private Reference _network;
        /// <summary>
        /// Kept as the raw string; the address is not parsed or checked here.
        /// </summary>
        private string _publicIp;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayIpsecVpnEndpoint object from the XML Representation.
        ///</summary>
        internal GatewayIpsecVpnEndpoint(EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
                EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType)schemaObjectData;
            // Converted without a null check, so what a missing network produces depends on
            // SchemaConvertable.
            this._network = SchemaConvertable.ConvertFromSchemaObject<Reference>(sourceObject.Network, client);
            this._publicIp = sourceObject.PublicIp;
            // Called after both fields have been set.
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayIpsecVpnEndpoint.
        ///</summary>
        public GatewayIpsecVpnEndpoint() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the Network.
        ///</summary>
        public Reference Network {
            get {
                return this._network;
            }
            set {
                this._network = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the PublicIp.
        ///</summary>
        public string PublicIp {
            get {
                return this._publicIp;
            }
            set {
                this._publicIp = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayIpsecVpnEndpointType();
            // Extension attributes are passed through from the base view.
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // Only a non-null reference is converted; otherwise the schema Network keeps its
            // default.
            if ((this.Network != null)) {
                dataObject.Network = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Network.GetSchemaObject()));
            }
            // Copied as it is, including null or empty text.
            dataObject.PublicIp = this.PublicIp;
            // Each call returns a new schema object.
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
