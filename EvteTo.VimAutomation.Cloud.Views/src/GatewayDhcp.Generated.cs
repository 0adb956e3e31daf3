/*
 * Mirrors a gateway DHCP schema object as a client-side view that adds a pool list to the
 * inherited network-service state. Data comes in through the internal constructor, which hands the
 * schema object to PopulateFromSchemaObject. That method fills the base state, converts each pool
 * entry with SchemaConvertable, then calls AfterUpdateFromServer. GetSchemaObject works the other
 * way: it builds a fresh schema object from the current properties, so changes made through the
 * setters are what get written out.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayDhcpService.
    ///</summary>
    public class GatewayDhcpService : NetworkService {

        #region Private Fields
        /// <summary>
        /// Pool entries in view form. This is null when no pool was read or set, and in that case
        /// GetSchemaObject leaves the schema Pool unset.
        /// </summary>
        private DhcpPoolService[] _pool;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayDhcpService object from the XML Representation.
        ///</summary>
        internal GatewayDhcpService(EvteTo.VimAutomation.Cloud.Schema.GatewayDhcpServiceType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            // The base state is filled first, so the inherited fields are in place before this
            // class adds its own.
            base.PopulateFromSchemaObject(schemaObjectData, client);
                // This cast throws InvalidCastException if any other schema type is passed in.
                EvteTo.VimAutomation.Cloud.Schema.GatewayDhcpServiceType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayDhcpServiceType)schemaObjectData;
            if ((sourceObject.Pool != null)) {
                this._pool = new DhcpPoolService[sourceObject.Pool.Length];
                for (int i = 0; (i < sourceObject.Pool.Length); i = (i + 1)) {
                    // Each pool entry keeps its index, so a source array of three entries gives
                    // three views in the same order.
                    this._pool[i] = SchemaConvertable.ConvertFromSchemaObject<DhcpPoolService>(sourceObject.Pool[i], client);
                }
            }
            // Runs only after every field here has been assigned.
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayDhcpService.
        ///</summary>
        public GatewayDhcpService() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the Pool.
        ///</summary>
        public DhcpPoolService[] Pool {
            get {
                return this._pool;
            }
            set {
                this._pool = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayDhcpServiceType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayDhcpServiceType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Extensions are rebuilt one element at a time through each element's own
            // GetSchemaObject, so a null element throws NullReferenceException.
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // A null IsEnabled clears IsEnabledSpecified and leaves the schema IsEnabled at its
            // default. A value of true sets both the value and the flag.
            if ((this.IsEnabled != null)) {
                dataObject.IsEnabled = this.IsEnabled.Value;
                dataObject.IsEnabledSpecified = true;
            }
            else {
                dataObject.IsEnabledSpecified = false;
            }
            if ((this.Pool != null)) {
                dataObject.Pool = new EvteTo.VimAutomation.Cloud.Schema.DhcpPoolServiceType[this.Pool.Length];
                for (int i = 0; (i < this.Pool.Length); i = (i + 1)) {
                    dataObject.Pool[i] = ((EvteTo.VimAutomation.Cloud.Schema.DhcpPoolServiceType)(this.Pool[i].GetSchemaObject()));
                }
            }
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
