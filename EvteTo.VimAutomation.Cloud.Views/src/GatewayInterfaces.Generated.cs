/*
 * Wraps the list of gateway interfaces in a view that converts to and from its schema counterpart.
 * The internal constructor feeds the schema object to PopulateFromSchemaObject. That method sets
 * the base state, converts each schema interface to a GatewayInterface view through
 * SchemaConvertable, then calls AfterUpdateFromServer. GetSchemaObject does the reverse on demand,
 * turning each current GatewayInterface back into a GatewayInterfaceType, so callers can edit the
 * array or its elements before converting.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayInterfaces.
    ///</summary>
    public class GatewayInterfaces : VCloudExtensible {

        #region Private Fields
        /// <summary>
        /// Interface views in source order. Stays null if the source had none.
        /// </summary>
        private GatewayInterface[] _gatewayInterface;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayInterfaces object from the XML Representation.
        ///</summary>
        internal GatewayInterfaces(EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
                // The cast comes after the base call, so a different schema type throws
                // InvalidCastException here after the base state has already been filled.
                EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType)schemaObjectData;
            if ((sourceObject.GatewayInterface != null)) {
                this._gatewayInterface = new GatewayInterface[sourceObject.GatewayInterface.Length];
                for (int i = 0; (i < sourceObject.GatewayInterface.Length); i = (i + 1)) {
                    // Element i of the view array always comes from element i of the source array.
                    // An empty source array gives an empty view array, not null.
                    this._gatewayInterface[i] = SchemaConvertable.ConvertFromSchemaObject<GatewayInterface>(sourceObject.GatewayInterface[i], client);
                }
            }
            // Called only after the interface array has been assigned.
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayInterfaces.
        ///</summary>
        public GatewayInterfaces() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the GatewayInterface.
        ///      <para>One or more gateway interfaces on the gateway.</para>
        ///</summary>
        public GatewayInterface[] GatewayInterface {
            get {
                return this._gatewayInterface;
            }
            set {
                this._gatewayInterface = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Extensions come from the base chain and are converted the same way as the interfaces
            // below.
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // A null array leaves the schema list unset, while an empty array gives an empty
            // schema array. A null element inside the array throws NullReferenceException.
            if ((this.GatewayInterface != null)) {
                dataObject.GatewayInterface = new EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType[this.GatewayInterface.Length];
                for (int i = 0; (i < this.GatewayInterface.Length); i = (i + 1)) {
                    dataObject.GatewayInterface[i] = ((EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType)(this.GatewayInterface[i].GetSchemaObject()));
                }
            }
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
