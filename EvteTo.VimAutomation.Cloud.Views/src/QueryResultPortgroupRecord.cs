namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents record of the query result of type portgroup
    /// 
    /// QueryResultPortgroupRecord
    /// </summary>
    public class QueryResultPortgroupRecord : QueryResultRecord
    {
        #region Fields

        /// <summary>
        /// Models the data of the attribute 'moref'
        /// </summary>
        private string _moref;

        /// <summary>
        /// Models the data of the attribute 'name'
        /// </summary>
        private string _name;

        /// <summary>
        /// Models the data of the attribute 'portgroupType'
        /// </summary>
        private string _portgroupType;

        /// <summary>
        /// Models the data of the attribute 'vc'
        /// </summary>
        private string _vc;

        /// <summary>
        /// Models the data of the attribute 'vcName'
        /// </summary>
        private string _vcName;

        /// <summary>
        /// Models the data of the attribute 'isVCEnabled'
        /// </summary>
        private System.Nullable<bool> _isVCEnabled;

        /// <summary>
        /// Models the data of the attribute 'network'
        /// </summary>
        private string _network;

        /// <summary>
        /// Models the data of the attribute 'networkName'
        /// </summary>
        private string _networkName;

        /// <summary>
        /// Models the data of the attribute 'scopeType'
        /// </summary>
        private System.Nullable<int> _scopeType;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultPortgroupRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultPortgroupRecordType schemaObject, CloudClient client) 
            : base(schemaObject, client) 
        {
            // The base constructor receives the schema object too, and this call then fills the
            // fields declared here; a subclass override of PopulateFromSchemaObject also runs at
            // this point, before that subclass's own constructor body.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base class is populated first so that inherited values are set before this
            // type's fields and before AfterUpdateFromServer runs.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The cast throws InvalidCastException if the object is not of this record's schema
            // type, so callers must pass the matching type.
            QueryResultPortgroupRecordType schemaObject = (QueryResultPortgroupRecordType)schemaObjectData;

            this._moref = schemaObject.moref;
            this._name = schemaObject.name;
            this._portgroupType = schemaObject.portgroupType;
            this._vc = schemaObject.vc;
            this._vcName = schemaObject.vcName;
            // An optional attribute is copied only when its Specified flag is set; otherwise the
            // field keeps whatever it held before, so a repeat update does not clear a value the
            // server left out.
            if (schemaObject.isVCEnabledSpecified)
                this._isVCEnabled = schemaObject.isVCEnabled;
            this._network = schemaObject.network;
            this._networkName = schemaObject.networkName;
            // Same rule as above: an absent scopeType leaves the earlier value, or null on a fresh
            // view.
            if (schemaObject.scopeTypeSpecified)
                this._scopeType = schemaObject.scopeType;
            // Runs only after every field has been assigned, so it sees the complete record.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultPortgroupRecord()
        {
        }

        #endregion
        #region Properties
        public string Moref { get { return this._moref; } set { this._moref = value; } }
        public string Name { get { return this._name; } set { this._name = value; } }
        public string PortgroupType { get { return this._portgroupType; } set { this._portgroupType = value; } }
        public string Vc { get { return this._vc; } set { this._vc = value; } }
        public string VcName { get { return this._vcName; } set { this._vcName = value; } }
        public Nullable<bool> IsVCEnabled { get { return this._isVCEnabled; } set { this._isVCEnabled = value; } }
        public string Network { get { return this._network; } set { this._network = value; } }
        public string NetworkName { get { return this._networkName; } set { this._networkName = value; } }
        public Nullable<int> ScopeType { get { return this._scopeType; } set { this._scopeType = value; } }

        #endregion
        #region Methods

        /// <summary>
        /// Provides the schema object, on which the view is based and which is used
        /// when persisting the modified data to the server.
        /// </summary>
        /// <returns>A schema object, not necessarily of the type of the base schema object, on which the view is based.</returns>
        internal override object GetSchemaObject()
        {
            // Builds a new schema object on every call, so changes to it do not flow back into
            // this view.
            QueryResultPortgroupRecordType schemaObject = new QueryResultPortgroupRecordType();
            schemaObject.vcName = this.VcName;
            schemaObject.moref = this.Moref;
            schemaObject.id = this.Id;
            // A null ScopeType becomes scopeTypeSpecified = false, which leaves the attribute out
            // when serialized instead of sending the default 0.
            if (this.ScopeType.HasValue)
            {
                schemaObject.scopeType = this.ScopeType.Value;
                schemaObject.scopeTypeSpecified = true;
            }
            else
            {
                schemaObject.scopeTypeSpecified = false;
            }

            schemaObject.name = this.Name;
            schemaObject.portgroupType = this.PortgroupType;
            schemaObject.vc = this.Vc;
            schemaObject.networkName = this.NetworkName;
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.network = this.Network;
            // Same pattern: a null IsVCEnabled is left out instead of being sent as false.
            if (this.IsVCEnabled.HasValue)
            {
                schemaObject.isVCEnabled = this.IsVCEnabled.Value;
                schemaObject.isVCEnabledSpecified = true;
            }
            else
            {
                schemaObject.isVCEnabledSpecified = false;
            }

            // The attribute array reference is assigned as is, so the view and the schema object
            // share the same array.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            // A null Link stays null, while an empty array gives an empty array; each link is
            // converted through its own GetSchemaObject.
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }

            }

            // Metadata is set only when present, so otherwise the schema object keeps its own
            // default.
            if (this.Metadata != null)
            {
                schemaObject.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            return schemaObject;
        }
        #endregion
    }
}
