using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a Stranded User Query Result Record.
    /// </summary>
    public class QueryResultStrandedUserRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        private string   _name;
        public  string    Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string   _fullName;
        public  string    FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private bool?    _isInSync;
        public  bool?     IsInSync
        {
            get { return _isInSync; }
            set { _isInSync = value; }
        }

        private int?     _numberOfDeployedVMs;
        public  int?      NumberOfDeployedVMs
        {
            get { return _numberOfDeployedVMs; }
            set { _numberOfDeployedVMs = value; }
        }

        private int?     _numberOfStoredVMs;
        public  int?      NumberOfStoredVMs
        {
            get { return _numberOfStoredVMs; }
            set { _numberOfStoredVMs = value; }
        }

        /// <summary>
        /// Organization for this Stranded User Record.
        /// </summary>
        private string   _org;
        public  string    Org
        {
            get { return _org; }
            set { _org = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Create a new Query Result Stranded User Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultStrandedUserRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultStrandedUserRecord"/>.</param>
        internal QueryResultStrandedUserRecord(Schema.QueryResultStrandedUserRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // Fields are copied after the base constructor has run, so base properties are already
            // in place.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result Stranded User Record object.
        /// </summary>
        public QueryResultStrandedUserRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultStrandedUserRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultStrandedUserRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException if a schema object of any other type is passed
            // in, so callers must hand over the matching record type.
            Schema.QueryResultStrandedUserRecordType schemaData = (Schema.QueryResultStrandedUserRecordType)schemaObjectData;

            this._name = schemaData.name;
            this._fullName = schemaData.fullName;
            // A value type is copied only when its Specified flag is set, so an absent field stays
            // null rather than reading as false or zero; a field already set is left as it was.
            if (schemaData.isInSyncSpecified) this._isInSync = schemaData.isInSync;
            if (schemaData.numberOfDeployedVMsSpecified) this._numberOfDeployedVMs = schemaData.numberOfDeployedVMs;
            if (schemaData.numberOfStoredVMsSpecified) this._numberOfStoredVMs = schemaData.numberOfStoredVMs;
            this._org = schemaData.org;

            // Runs last so that it sees every field already copied from the server.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            Schema.QueryResultStrandedUserRecordType schemaObject = new Schema.QueryResultStrandedUserRecordType();

            // Shared loop counter for the Link copy below.
            int tempIndex;

            schemaObject.id = this.Id ;
            // A null property sends Specified as false, so the serializer omits the field instead
            // of writing 0 or false.
            if (this.NumberOfStoredVMs.HasValue) { schemaObject.numberOfStoredVMs = this.NumberOfStoredVMs.Value; schemaObject.numberOfStoredVMsSpecified = true; }
            else schemaObject.numberOfStoredVMsSpecified = false;
            if (this.IsInSync.HasValue) { schemaObject.isInSync = this.IsInSync.Value; schemaObject.isInSyncSpecified = true; }
            else schemaObject.isInSyncSpecified = false;
            if (this.NumberOfDeployedVMs.HasValue) { schemaObject.numberOfDeployedVMs = this.NumberOfDeployedVMs.Value; schemaObject.numberOfDeployedVMsSpecified = true; }
            else schemaObject.numberOfDeployedVMsSpecified = false;
            schemaObject.name = this.Name ;
            schemaObject.fullName = this.FullName ;
            schemaObject.org = this.Org ;
            schemaObject.type = this.Type ;
            schemaObject.href = this.Href ;
            // The cast throws if AnyAttr holds anything other than an XmlAttribute array.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;

            // With a null Link array the schema Link stays unset; an empty array gives an empty
            // schema array.
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (tempIndex = 0; tempIndex < this.Link.Length; tempIndex++)
                { schemaObject.Link[tempIndex] = (Schema.LinkType)this.Link[tempIndex].GetSchemaObject(); }
            }
            // Metadata is sent only when present; otherwise the schema field keeps its default.
            if (this.Metadata != null)
            { schemaObject.Metadata = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)this.Metadata.GetSchemaObject(); }

            return schemaObject ;
        }




        #endregion

    }
}
