/*
 * Holds the set of network services on a gateway as view objects and converts them to and from
 * their schema form. The internal constructor passes the schema object to
 * PopulateFromSchemaObject. That method fills the base state, turns each schema service into a
 * NetworkService through SchemaConvertable, and finishes with AfterUpdateFromServer.
 * GetSchemaObject builds a new schema object from the current properties and asks each service for
 * its own schema object, so nested services serialize themselves.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayFeatures.
    ///</summary>
    public class GatewayFeatures : VCloudExtensible {

        #region Private Fields
        /// <summary>
        /// Typed as the base NetworkService, so this one array can hold instances of any subclass,
        /// such as GatewayDhcpService or GatewayIpsecVpnService.
        /// </summary>
        private NetworkService[] _networkService;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayFeatures object from the XML Representation.
        ///</summary>
        internal GatewayFeatures(EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType schemaObject, CloudClient client)
                : base(schemaObject, client){
            // Population runs after the base constructor has run with the same schema object.
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
                EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType)schemaObjectData;
            // A null source array leaves the field as it was, which is null for a newly
            // constructed object.
            if ((sourceObject.NetworkService != null)) {
                this._networkService = new NetworkService[sourceObject.NetworkService.Length];
                for (int i = 0; (i < sourceObject.NetworkService.Length); i = (i + 1)) {
                    this._networkService[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkService>(sourceObject.NetworkService[i], client);
                }
            }
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayFeatures.
        ///</summary>
        public GatewayFeatures() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the NetworkService.
        ///      <para>The gateway services.</para>
        ///</summary>
        public NetworkService[] NetworkService {
            get {
                return this._networkService;
            }
            set {
                this._networkService = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // GetSchemaObject is overridden per subclass, so a GatewayDhcpService element
            // contributes the schema object that its own override builds.
            if ((this.NetworkService != null)) {
                dataObject.NetworkService = new EvteTo.VimAutomation.Cloud.Schema.NetworkServiceType[this.NetworkService.Length];
                for (int i = 0; (i < this.NetworkService.Length); i = (i + 1)) {
                    dataObject.NetworkService[i] = ((EvteTo.VimAutomation.Cloud.Schema.NetworkServiceType)(this.NetworkService[i].GetSchemaObject()));
                }
            }
            // Each call builds a new schema object and new arrays; nothing is cached between
            // calls.
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
