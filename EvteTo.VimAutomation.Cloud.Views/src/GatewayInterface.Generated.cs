using System;

namespace EvteTo.VimAutomation.Cloud.Views  {
    
    #pragma warning disable 114, 108
    
    
    ///<summary>
    ///Represents the EvteTo.VimAutomation.Cloud.Views.GatewayInterface.
    ///</summary>
    public class GatewayInterface : VCloudExtensible {

        #region Private Fields
        private string _name;
        private string _displayName;
        /// <summary>
        /// Left null when the schema had no Network, and then no Network element is written back.
        /// </summary>
        private Reference _network;
        private string _interfaceType;
        private SubnetParticipation[] _subnetParticipation;
        private System.Nullable<bool> _applyRateLimit;
        private System.Nullable<double> _inRateLimit;
        private System.Nullable<double> _outRateLimit;
        private System.Nullable<bool> _useForDefaultRoute;
        #endregion

        #region Constructors
        ///<summary>
        ///Constructs a GatewayInterface object from the XML Representation.
        ///</summary>
        internal GatewayInterface(EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType schemaObject, CloudClient client)
                : base(schemaObject, client){
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        ///<summary>
        ///Constructs the dataObject.
        ///</summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
                EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType sourceObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType)schemaObjectData;
            this._name = sourceObject.Name;
            this._displayName = sourceObject.DisplayName;
            // This is not null-guarded, unlike the arrays. The result for a missing Network
            // depends on how ConvertFromSchemaObject handles null.
            this._network = SchemaConvertable.ConvertFromSchemaObject<Reference>(sourceObject.Network, client);
            this._interfaceType = sourceObject.InterfaceType;
            if ((sourceObject.SubnetParticipation != null)) {
                this._subnetParticipation = new SubnetParticipation[sourceObject.SubnetParticipation.Length];
                for (int i = 0; (i < sourceObject.SubnetParticipation.Length); i = (i + 1)) {
                    this._subnetParticipation[i] = SchemaConvertable.ConvertFromSchemaObject<SubnetParticipation>(sourceObject.SubnetParticipation[i], client);
                }
            }
            // Value types such as bool and double cannot be null in the schema object. The paired
            // Specified flag tells an absent element from a real false or 0, and only a present
            // one is copied.
            if ((sourceObject.ApplyRateLimitSpecified == true)) {
                this._applyRateLimit = new System.Nullable<bool>(sourceObject.ApplyRateLimit);
            }
            // The rate limits only overwrite the field when present. A limit dropped by the server
            // keeps its old value if this object is repopulated.
            if ((sourceObject.InRateLimitSpecified == true)) {
                this._inRateLimit = new System.Nullable<double>(sourceObject.InRateLimit);
            }
            if ((sourceObject.OutRateLimitSpecified == true)) {
                this._outRateLimit = new System.Nullable<double>(sourceObject.OutRateLimit);
            }
            if ((sourceObject.UseForDefaultRouteSpecified == true)) {
                this._useForDefaultRoute = new System.Nullable<bool>(sourceObject.UseForDefaultRoute);
            }
            this.AfterUpdateFromServer();
        }
        
        ///<summary>
        ///Constructs a GatewayInterface.
        ///</summary>
        public GatewayInterface() {
        }
        #endregion

        #region Public Properties
        ///<summary>
        ///Gets or sets the Name.
        ///      <para>Unique name of the interface.</para>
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
        ///Gets or sets the DisplayName.
        ///      <para>Display name of the interface.</para>
        ///</summary>
        public string DisplayName {
            get {
                return this._displayName;
            }
            set {
                this._displayName = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the Network.
        ///      <para>Reference to the network connected to the interface.</para>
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
        ///Gets or sets the InterfaceType.
        ///      <para>Interface type: internal, uplink, trunk, or subinterface.</para>
        ///</summary>
        public string InterfaceType {
            get {
                return this._interfaceType;
            }
            set {
                this._interfaceType = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the SubnetParticipation.
        ///      <para>List of subnets configured on the interface. Mandatory for all interface types except unlinked sub-interfaces and distributed routing interface.</para>
        ///</summary>
        public SubnetParticipation[] SubnetParticipation {
            get {
                return this._subnetParticipation;
            }
            set {
                this._subnetParticipation = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the ApplyRateLimit.
        ///      <para>Specify if rate limiting is to be applied on traffic comign from the internal interface.</para>
        ///</summary>
        public System.Nullable<bool> ApplyRateLimit {
            get {
                return this._applyRateLimit;
            }
            set {
                this._applyRateLimit = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the InRateLimit.
        ///      <para>Inbound rate limit in MBps. Requred for uplink interface. Not applicable to Sub Interfaces. If it is set for an internal interface, ApplyRateLimit must also be set.</para>
        ///</summary>
        public System.Nullable<double> InRateLimit {
            get {
                return this._inRateLimit;
            }
            set {
                this._inRateLimit = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the OutRateLimit.
        ///      <para>Outbound rate limit in MBps. Required for uplink interface. Not applicable to Sub Interfaces If it is set for an internal interface, ApplyRateLimit must also be set.</para>
        ///</summary>
        public System.Nullable<double> OutRateLimit {
            get {
                return this._outRateLimit;
            }
            set {
                this._outRateLimit = value;
            }
        }
        
        ///<summary>
        ///Gets or sets the UseForDefaultRoute.
        ///</summary>
        public System.Nullable<bool> UseForDefaultRoute {
            get {
                return this._useForDefaultRoute;
            }
            set {
                this._useForDefaultRoute = value;
            }
        }
        #endregion

        #region Private Methods
        ///<summary>
        ///Returns the schema object.
        ///</summary>
        internal override Object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType dataObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayInterfaceType();
            dataObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null)) {
                dataObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    dataObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // Strings are copied as they are. Null simply omits the element, so no Specified flag
            // is needed for them.
            dataObject.Name = this.Name;
            dataObject.DisplayName = this.DisplayName;
            if ((this.Network != null)) {
                dataObject.Network = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Network.GetSchemaObject()));
            }
            dataObject.InterfaceType = this.InterfaceType;
            if ((this.SubnetParticipation != null)) {
                dataObject.SubnetParticipation = new EvteTo.VimAutomation.Cloud.Schema.SubnetParticipationType[this.SubnetParticipation.Length];
                for (int i = 0; (i < this.SubnetParticipation.Length); i = (i + 1)) {
                    dataObject.SubnetParticipation[i] = ((EvteTo.VimAutomation.Cloud.Schema.SubnetParticipationType)(this.SubnetParticipation[i].GetSchemaObject()));
                }
            }
            // Each nullable maps to a value plus a Specified flag. For example, InRateLimit = 0.0
            // is sent as 0 with Specified true, while null sends nothing. A bare 0 is therefore
            // never mistaken for "unset".
            if ((this.ApplyRateLimit != null)) {
                dataObject.ApplyRateLimit = this.ApplyRateLimit.Value;
                dataObject.ApplyRateLimitSpecified = true;
            }
            else {
                dataObject.ApplyRateLimitSpecified = false;
            }
            // The property docs say uplink interfaces need both limits and internal interfaces
            // also need ApplyRateLimit. Nothing here checks that, so a wrong mix is only rejected
            // by the server.
            if ((this.InRateLimit != null)) {
                dataObject.InRateLimit = this.InRateLimit.Value;
                dataObject.InRateLimitSpecified = true;
            }
            else {
                dataObject.InRateLimitSpecified = false;
            }
            if ((this.OutRateLimit != null)) {
                dataObject.OutRateLimit = this.OutRateLimit.Value;
                dataObject.OutRateLimitSpecified = true;
            }
            else {
                dataObject.OutRateLimitSpecified = false;
            }
            if ((this.UseForDefaultRoute != null)) {
                dataObject.UseForDefaultRoute = this.UseForDefaultRoute.Value;
                dataObject.UseForDefaultRouteSpecified = true;
            }
            else {
                dataObject.UseForDefaultRouteSpecified = false;
            }
            return dataObject;
        }
        #endregion
    }
    
    #pragma warning restore 108, 114
}
