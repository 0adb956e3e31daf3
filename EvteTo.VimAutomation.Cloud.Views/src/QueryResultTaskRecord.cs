using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a Task Query Result Record.
    /// </summary>
    public class QueryResultTaskRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        /// <summary>
        /// Organization for this Task Record.
        /// </summary>
        private string   _org;
        public  string    Org
        {
            get { return _org; }
            set { _org = value; }
        }

        /// <summary>
        /// Organization Display Name for this Task Record.
        /// </summary>
        private string   _orgName;
        public  string    OrgName
        {
            get { return _orgName; }
            set { _orgName = value; }
        }

        private string   _name;
        public  string    Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private DateTime? _startDate;
        public  DateTime?  StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        private DateTime? _endDate;
        public  DateTime?  EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        private string   _status;
        public  string    Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string   _ownerName;
        public  string    OwnerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }

        private string   _object;
        public  string    Object
        {
            get { return _object; }
            set { _object = value; }
        }

        private string   _objectType;
        public  string    ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }

        private string   _objectName;
        public  string    ObjectName
        {
            get { return _objectName; }
            set { _objectName = value; }
        }

        private string   _serviceNamespace;
        public  string    ServiceNamespace
        {
            get { return _serviceNamespace; }
            set { _serviceNamespace = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Create a new Query Result Task Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultTaskRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultTaskRecord"/>.</param>
        internal QueryResultTaskRecord(Schema.QueryResultTaskRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // Fields are filled after the base constructor, so base values come first.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result Task Record object.
        /// </summary>
        public QueryResultTaskRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultTaskRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultTaskRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException for any other schema type.
            Schema.QueryResultTaskRecordType schemaData = (Schema.QueryResultTaskRecordType)schemaObjectData;

            this._org = schemaData.org;
            this._orgName = schemaData.orgName;
            this._name = schemaData.name;
            // Dates are copied only when the Specified flag is set; otherwise they stay null
            // instead of DateTime.MinValue.
            if (schemaData.startDateSpecified) this._startDate = schemaData.startDate;
            if (schemaData.endDateSpecified) this._endDate = schemaData.endDate;
            this._status = schemaData.status;
            this._ownerName = schemaData.ownerName;
            // The schema member is named object, a C# keyword, so it needs the @ prefix.
            this._object = schemaData.@object;
            this._objectType = schemaData.objectType;
            this._objectName = schemaData.objectName;
            this._serviceNamespace = schemaData.serviceNamespace;

            // Called after all fields are set so that it sees the finished record.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            Schema.QueryResultTaskRecordType schemaObject = new Schema.QueryResultTaskRecordType();

            int tempIndex;

            // A null date sends startDateSpecified as false and the field is left out, rather than
            // sent as a default date.
            if (this.StartDate.HasValue) { schemaObject.startDate = this.StartDate.Value; schemaObject.startDateSpecified = true; }
            else schemaObject.startDateSpecified = false;
            schemaObject.ownerName = this.OwnerName ;
            schemaObject.objectName = this.ObjectName ;
            schemaObject.status = this.Status ;
            schemaObject.serviceNamespace = this.ServiceNamespace ;
            // The end date follows the same rule on its own, so a running task can send a start
            // date with no end date.
            if (this.EndDate.HasValue) { schemaObject.endDate = this.EndDate.Value; schemaObject.endDateSpecified = true; }
            else schemaObject.endDateSpecified = false;
            // The @ prefix is needed because object is a C# keyword.
            schemaObject.@object = this.Object ;
            schemaObject.type = this.Type ;
            schemaObject.org = this.Org ;
            schemaObject.orgName = this.OrgName ;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;
            schemaObject.id = this.Id ;
            schemaObject.name = this.Name ;
            schemaObject.objectType = this.ObjectType ;
            schemaObject.href = this.Href ;

            // A null Link array leaves the schema Link unset; each entry is converted one by one.
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (tempIndex = 0; tempIndex < this.Link.Length; tempIndex++)
                { schemaObject.Link[tempIndex] = (Schema.LinkType)this.Link[tempIndex].GetSchemaObject(); }
            }
            // Metadata is sent only when it has been set.
            if (this.Metadata != null)
            { schemaObject.Metadata = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)this.Metadata.GetSchemaObject(); }

            return schemaObject ;
        }




        #endregion

    }
}
