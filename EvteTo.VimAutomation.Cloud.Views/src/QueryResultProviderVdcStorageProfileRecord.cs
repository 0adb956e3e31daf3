namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents record of the query result of type provider Vdc storage profile
    /// 
    /// QueryResultProviderVdcStorageProfileRecord
    /// </summary>
    public class QueryResultProviderVdcStorageProfileRecord : QueryResultRecord
    {
        #region Fields
        
        /// <summary>
        /// Models the data of the attribute 'isEnabled'
        /// </summary>
        private System.Nullable<bool> _isEnabled;
        
        /// <summary>
        /// Models the data of the attribute 'name'
        /// </summary>
        private string _name;
        
        /// <summary>
        /// Models the data of the attribute 'storageTotalMB'
        /// </summary>
        private System.Nullable<long> _storageTotalMB;
        
        /// <summary>
        /// Models the data of the attribute 'storageUsedMB'
        /// </summary>
        private System.Nullable<long> _storageUsedMB;
        
        /// <summary>
        /// Models the data of the attribute 'storageRequestedMB'
        /// </summary>
        private System.Nullable<long> _storageRequestedMB;
        
        /// <summary>
        /// Models the data of the attribute 'storageProvisionedMB'
        /// </summary>
        private System.Nullable<long> _storageProvisionedMB;
        
        /// <summary>
        /// Models the data of the attribute 'numberOfConditions'
        /// </summary>
        private System.Nullable<int> _numberOfConditions;
        
        /// <summary>
        /// Models the data of the attribute 'providerVdc'
        /// </summary>
        private string _providerVdc;
        
        /// <summary>
        /// Models the data of the attribute 'vc'
        /// </summary>
        private string _vc;
        
        /// <summary>
        /// Models the data of the attribute 'storageProfileMoref'
        /// </summary>
        private string _storageProfileMoref;
        
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultProviderVdcStorageProfileRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultProviderVdcStorageProfileRecordType schemaObject, CloudClient client) : 
                base(schemaObject, client) 
        {
            // Fills this type's fields after the base constructor; overrides in subclasses run
            // here as well.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base state first, then the cast, which throws if the schema object has a different
            // type.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            QueryResultProviderVdcStorageProfileRecordType schemaObject = ((QueryResultProviderVdcStorageProfileRecordType)(schemaObjectData));
            // Optional values are copied only when their Specified flag is set, so a field the
            // server left out keeps its earlier value instead of becoming null.
            if (schemaObject.isEnabledSpecified)
                this._isEnabled = schemaObject.isEnabled;
            this._name = schemaObject.name;
            if (schemaObject.storageTotalMBSpecified)
                this._storageTotalMB = schemaObject.storageTotalMB;
            if (schemaObject.storageUsedMBSpecified)
                this._storageUsedMB = schemaObject.storageUsedMB;
            if (schemaObject.storageRequestedMBSpecified)
                this._storageRequestedMB = schemaObject.storageRequestedMB;
            if (schemaObject.storageProvisionedMBSpecified)
                this._storageProvisionedMB = schemaObject.storageProvisionedMB;
            if (schemaObject.numberOfConditionsSpecified)
                this._numberOfConditions = schemaObject.numberOfConditions;
            this._providerVdc = schemaObject.providerVdc;
            this._vc = schemaObject.vc;
            this._storageProfileMoref = schemaObject.storageProfileMoref;
            // Runs after all storage fields are assigned.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultProviderVdcStorageProfileRecord()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Null means the server did not supply the attribute or it was never set; this is
        /// different from false.
        /// </summary>
        public Nullable<bool> IsEnabled
        {
            get { return this._isEnabled; }
            set { this._isEnabled = value; }
        }
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// The MB quantities are null when absent, not zero, so callers must check HasValue before
        /// doing arithmetic such as Total minus Used.
        /// </summary>
        public Nullable<long> StorageTotalMB
        {
            get { return this._storageTotalMB; }
            set { this._storageTotalMB = value; }
        }
        public Nullable<long> StorageUsedMB
        {
            get { return this._storageUsedMB; }
            set { this._storageUsedMB = value; }
        }
        public Nullable<long> StorageRequestedMB
        {
            get { return this._storageRequestedMB; }
            set { this._storageRequestedMB = value; }
        }
        public Nullable<long> StorageProvisionedMB
        {
            get { return this._storageProvisionedMB; }
            set { this._storageProvisionedMB = value; }
        }
        public Nullable<int> NumberOfConditions
        {
            get { return this._numberOfConditions; }
            set { this._numberOfConditions = value; }
        }
        public string ProviderVdc
        {
            get { return this._providerVdc; }
            set { this._providerVdc = value; }
        }
        public string Vc
        {
            get { return this._vc; }
            set { this._vc = value; }
        }
        public string StorageProfileMoref
        {
            get { return this._storageProfileMoref; }
            set { this._storageProfileMoref = value; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Provides the schema object, on which the view is based and which is used
        /// when persisting the modified data to the server.
        /// </summary>
        /// <returns>A schema object, not necessarily of the type of the base schema object, on which the view is based.</returns>
        internal override object GetSchemaObject()
        {
            // Each nullable below maps to a value plus a Specified flag; null clears the flag so
            // the attribute is left out of the XML.
            QueryResultProviderVdcStorageProfileRecordType schemaObject = new QueryResultProviderVdcStorageProfileRecordType();
            if (this.NumberOfConditions.HasValue)
            {
                schemaObject.numberOfConditions = this.NumberOfConditions.Value;
                schemaObject.numberOfConditionsSpecified = true;
            }
            else
            {
                schemaObject.numberOfConditionsSpecified = false;
            }
            if (this.StorageTotalMB.HasValue)
            {
                schemaObject.storageTotalMB = this.StorageTotalMB.Value;
                schemaObject.storageTotalMBSpecified = true;
            }
            else
            {
                schemaObject.storageTotalMBSpecified = false;
            }
            if (this.StorageProvisionedMB.HasValue)
            {
                schemaObject.storageProvisionedMB = this.StorageProvisionedMB.Value;
                schemaObject.storageProvisionedMBSpecified = true;
            }
            else
            {
                schemaObject.storageProvisionedMBSpecified = false;
            }
            if (this.StorageRequestedMB.HasValue)
            {
                schemaObject.storageRequestedMB = this.StorageRequestedMB.Value;
                schemaObject.storageRequestedMBSpecified = true;
            }
            else
            {
                schemaObject.storageRequestedMBSpecified = false;
            }
            schemaObject.providerVdc = this.ProviderVdc;
            schemaObject.storageProfileMoref = this.StorageProfileMoref;
            schemaObject.type = this.Type;
            // This shares the view's attribute array with the schema object; it is not a copy.
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if (this.IsEnabled.HasValue)
            {
                schemaObject.isEnabled = this.IsEnabled.Value;
                schemaObject.isEnabledSpecified = true;
            }
            else
            {
                schemaObject.isEnabledSpecified = false;
            }
            if (this.StorageUsedMB.HasValue)
            {
                schemaObject.storageUsedMB = this.StorageUsedMB.Value;
                schemaObject.storageUsedMBSpecified = true;
            }
            else
            {
                schemaObject.storageUsedMBSpecified = false;
            }
            schemaObject.id = this.Id;
            schemaObject.name = this.Name;
            schemaObject.vc = this.Vc;
            schemaObject.href = this.Href;
            // Only non-null Link arrays are converted, one element at a time; a null element
            // throws.
            if ((this.Link != null))
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i = (i + 1))
                {
                    schemaObject.Link[i] = ((LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            // Metadata is converted only when present.
            if ((this.Metadata != null))
            {
                schemaObject.Metadata = ((MetadataType)(this.Metadata.GetSchemaObject()));
            }
            return schemaObject;
        }
        #endregion
    }
}
