using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a vAppOrg Network Relation Query Result Record.
    /// </summary>
    public class QueryResultVAppOrgNetworkRelationRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        /// <summary>
        /// Name of the vApp Network.
        /// </summary>
        private string   _name;
        public  string    Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Organization for this vAppOrg Network Relation Record.
        /// </summary>
        private string   _org;
        public  string    Org
        {
            get { return _org; }
            set { _org = value; }
        }

        private string   _orgNetwork;
        public  string    OrgNetwork
        {
            get { return _orgNetwork; }
            set { _orgNetwork = value; }
        }

        private string   _orgNetworkName;
        public  string    OrgNetworkName
        {
            get { return _orgNetworkName; }
            set { _orgNetworkName = value; }
        }

        private string   _configurationType;
        public  string    ConfigurationType
        {
            get { return _configurationType; }
            set { _configurationType = value; }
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

        #endregion


        #region Methods

        /// <summary>
        /// Create a new Query Result vAppOrg Network Relation Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultVAppOrgNetworkRelationRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultVAppOrgNetworkRelationRecord"/>.</param>
        internal QueryResultVAppOrgNetworkRelationRecord(Schema.QueryResultVAppOrgNetworkRelationRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // Base properties are filled by the base constructor first.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result vAppOrg Network Relation Record object.
        /// </summary>
        public QueryResultVAppOrgNetworkRelationRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultVAppOrgNetworkRelationRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultVAppOrgNetworkRelationRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException unless the matching relation record type is
            // passed.
            Schema.QueryResultVAppOrgNetworkRelationRecordType schemaData = (Schema.QueryResultVAppOrgNetworkRelationRecordType)schemaObjectData;

            // Every field here is a string copied as it is, so null from the server stays null and
            // no Specified flags are involved.
            this._name = schemaData.name;
            this._org = schemaData.org;
            this._orgNetwork = schemaData.orgNetwork;
            this._orgNetworkName = schemaData.orgNetworkName;
            this._configurationType = schemaData.configurationType;
            this._status = schemaData.status;
            this._ownerName = schemaData.ownerName;

            // Called after all fields have been copied.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            // Only reference types are copied, so every field is written even when null.
            Schema.QueryResultVAppOrgNetworkRelationRecordType schemaObject = new Schema.QueryResultVAppOrgNetworkRelationRecordType();

            int tempIndex;

            schemaObject.id = this.Id ;
            schemaObject.ownerName = this.OwnerName ;
            schemaObject.configurationType = this.ConfigurationType ;
            schemaObject.orgNetworkName = this.OrgNetworkName ;
            schemaObject.status = this.Status ;
            schemaObject.name = this.Name ;
            schemaObject.orgNetwork = this.OrgNetwork ;
            schemaObject.org = this.Org ;
            schemaObject.type = this.Type ;
            schemaObject.href = this.Href ;
            // The cast throws if AnyAttr holds anything other than an XmlAttribute array.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;

            // A null Link leaves the schema field unset; otherwise each entry is converted in
            // order.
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
