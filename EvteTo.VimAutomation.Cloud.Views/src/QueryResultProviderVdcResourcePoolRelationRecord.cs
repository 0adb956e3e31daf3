namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents record of the query result of type provider Vdc resource pool relation
    /// 
    /// QueryResultProviderVdcResourcePoolRelationRecord
    /// </summary>
    public class QueryResultProviderVdcResourcePoolRelationRecord : QueryResultRecord
    {
        #region Fields

        /// <summary>
        /// Models the data of the attribute 'name'
        /// </summary>
        private string _name;

        /// <summary>
        /// Models the data of the attribute 'resourcePoolMoref'
        /// </summary>
        private string _resourcePoolMoref;

        /// <summary>
        /// Models the data of the attribute 'cpuReservationLimitMhz'
        /// </summary>
        private System.Nullable<long> _cpuReservationLimitMhz;

        /// <summary>
        /// Models the data of the attribute 'cpuReservationAllocationMhz'
        /// </summary>
        private System.Nullable<long> _cpuReservationAllocationMhz;

        /// <summary>
        /// Models the data of the attribute 'isEnabled'
        /// </summary>
        private System.Nullable<bool> _isEnabled;

        /// <summary>
        /// Models the data of the attribute 'memoryReservationLimitMB'
        /// </summary>
        private System.Nullable<long> _memoryReservationLimitMB;

        /// <summary>
        /// Models the data of the attribute 'memoryReservationAllocationMB'
        /// </summary>
        private System.Nullable<long> _memoryReservationAllocationMB;

        /// <summary>
        /// Models the data of the attribute 'isPrimary'
        /// </summary>
        private System.Nullable<bool> _isPrimary;

        /// <summary>
        /// Models the data of the attribute 'providerVdc'
        /// </summary>
        private string _providerVdc;

        /// <summary>
        /// Models the data of the attribute 'vc'
        /// </summary>
        private string _vc;

        /// <summary>
        /// Models the data of the attribute 'vcName'
        /// </summary>
        private string _vcName;

        /// <summary>
        /// Models the data of the attribute 'numberOfVMs'
        /// </summary>
        private System.Nullable<int> _numberOfVMs;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultProviderVdcResourcePoolRelationRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultProviderVdcResourcePoolRelationRecordType schemaObject, CloudClient client) 
            : base(schemaObject, client) 
        {
            // Fills this type's fields after the base constructor has set up the inherited state.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The inherited fields are populated before the cast, so a wrong schema type fails
            // only after base state has changed.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            QueryResultProviderVdcResourcePoolRelationRecordType schemaObject = (QueryResultProviderVdcResourcePoolRelationRecordType)schemaObjectData;

            this._name = schemaObject.name;
            this._resourcePoolMoref = schemaObject.resourcePoolMoref;
            // Every optional numeric and boolean attribute follows the same rule: it is copied
            // only when its Specified flag is set and otherwise keeps its previous value. For
            // example, an update that leaves out cpuReservationLimitMhz keeps the old limit
            // instead of setting it to null.
            if (schemaObject.cpuReservationLimitMhzSpecified)
                this._cpuReservationLimitMhz = schemaObject.cpuReservationLimitMhz;
            if (schemaObject.cpuReservationAllocationMhzSpecified)
                this._cpuReservationAllocationMhz = schemaObject.cpuReservationAllocationMhz;
            if (schemaObject.isEnabledSpecified)
                this._isEnabled = schemaObject.isEnabled;
            if (schemaObject.memoryReservationLimitMBSpecified)
                this._memoryReservationLimitMB = schemaObject.memoryReservationLimitMB;
            if (schemaObject.memoryReservationAllocationMBSpecified)
                this._memoryReservationAllocationMB = schemaObject.memoryReservationAllocationMB;
            if (schemaObject.isPrimarySpecified)
                this._isPrimary = schemaObject.isPrimary;
            this._providerVdc = schemaObject.providerVdc;
            this._vc = schemaObject.vc;
            this._vcName = schemaObject.vcName;
            if (schemaObject.numberOfVMsSpecified)
                this._numberOfVMs = schemaObject.numberOfVMs;
            // Called last, once all of this record's fields are in place.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultProviderVdcResourcePoolRelationRecord()
        {
        }

        #endregion
        #region Properties
        public string Name { get { return this._name; } set { this._name = value; } }
        public string ResourcePoolMoref { get { return this._resourcePoolMoref; } set { this._resourcePoolMoref = value; } }
        public Nullable<long> CpuReservationLimitMhz { get { return this._cpuReservationLimitMhz; } set { this._cpuReservationLimitMhz = value; } }
        public Nullable<long> CpuReservationAllocationMhz { get { return this._cpuReservationAllocationMhz; } set { this._cpuReservationAllocationMhz = value; } }
        public Nullable<bool> IsEnabled { get { return this._isEnabled; } set { this._isEnabled = value; } }
        public Nullable<long> MemoryReservationLimitMB { get { return this._memoryReservationLimitMB; } set { this._memoryReservationLimitMB = value; } }
        public Nullable<long> MemoryReservationAllocationMB { get { return this._memoryReservationAllocationMB; } set { this._memoryReservationAllocationMB = value; } }
        public Nullable<bool> IsPrimary { get { return this._isPrimary; } set { this._isPrimary = value; } }
        public string ProviderVdc { get { return this._providerVdc; } set { this._providerVdc = value; } }
        public string Vc { get { return this._vc; } set { this._vc = value; } }
        public string VcName { get { return this._vcName; } set { this._vcName = value; } }
        public Nullable<int> NumberOfVMs { get { return this._numberOfVMs; } set { this._numberOfVMs = value; } }

        #endregion
        #region Methods

        /// <summary>
        /// Provides the schema object, on which the view is based and which is used
        /// when persisting the modified data to the server.
        /// </summary>
        /// <returns>A schema object, not necessarily of the type of the base schema object, on which the view is based.</returns>
        internal override object GetSchemaObject()
        {
            // The order of assignments below has no effect, because each one sets a different
            // member of a new object.
            QueryResultProviderVdcResourcePoolRelationRecordType schemaObject = new QueryResultProviderVdcResourcePoolRelationRecordType();
            schemaObject.vcName = this.VcName;
            // A null nullable sets its Specified flag to false, so the attribute is left out
            // rather than sent as 0 or false; a value of 0 with HasValue is still sent.
            if (this.MemoryReservationLimitMB.HasValue)
            {
                schemaObject.memoryReservationLimitMB = this.MemoryReservationLimitMB.Value;
                schemaObject.memoryReservationLimitMBSpecified = true;
            }
            else
            {
                schemaObject.memoryReservationLimitMBSpecified = false;
            }

            if (this.IsPrimary.HasValue)
            {
                schemaObject.isPrimary = this.IsPrimary.Value;
                schemaObject.isPrimarySpecified = true;
            }
            else
            {
                schemaObject.isPrimarySpecified = false;
            }

            if (this.CpuReservationLimitMhz.HasValue)
            {
                schemaObject.cpuReservationLimitMhz = this.CpuReservationLimitMhz.Value;
                schemaObject.cpuReservationLimitMhzSpecified = true;
            }
            else
            {
                schemaObject.cpuReservationLimitMhzSpecified = false;
            }

            if (this.NumberOfVMs.HasValue)
            {
                schemaObject.numberOfVMs = this.NumberOfVMs.Value;
                schemaObject.numberOfVMsSpecified = true;
            }
            else
            {
                schemaObject.numberOfVMsSpecified = false;
            }

            schemaObject.providerVdc = this.ProviderVdc;
            schemaObject.type = this.Type;
            // The same XmlAttribute array instance is shared with this view and is not copied.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (this.CpuReservationAllocationMhz.HasValue)
            {
                schemaObject.cpuReservationAllocationMhz = this.CpuReservationAllocationMhz.Value;
                schemaObject.cpuReservationAllocationMhzSpecified = true;
            }
            else
            {
                schemaObject.cpuReservationAllocationMhzSpecified = false;
            }

            if (this.IsEnabled.HasValue)
            {
                schemaObject.isEnabled = this.IsEnabled.Value;
                schemaObject.isEnabledSpecified = true;
            }
            else
            {
                schemaObject.isEnabledSpecified = false;
            }

            schemaObject.id = this.Id;
            if (this.MemoryReservationAllocationMB.HasValue)
            {
                schemaObject.memoryReservationAllocationMB = this.MemoryReservationAllocationMB.Value;
                schemaObject.memoryReservationAllocationMBSpecified = true;
            }
            else
            {
                schemaObject.memoryReservationAllocationMBSpecified = false;
            }

            schemaObject.name = this.Name;
            schemaObject.vc = this.Vc;
            schemaObject.resourcePoolMoref = this.ResourcePoolMoref;
            schemaObject.href = this.Href;
            // Each link is converted one by one; a null element in Link throws
            // NullReferenceException.
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }

            }

            // Metadata is left unset when the view has none.
            if (this.Metadata != null)
            {
                schemaObject.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            // Returns a new object on each call, independent of earlier results.
            return schemaObject;
        }
        #endregion
    }
}
