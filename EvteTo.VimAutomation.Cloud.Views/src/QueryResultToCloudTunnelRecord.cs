using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a toCloud Tunnel Query Result Record.
    /// </summary>
    public class QueryResultToCloudTunnelRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        private string   _trafficType;
        public  string    TrafficType
        {
            get { return _trafficType; }
            set { _trafficType = value; }
        }

        private string   _destinationId;
        public  string    DestinationId
        {
            get { return _destinationId; }
            set { _destinationId = value; }
        }

        private string   _destinationHost;
        public  string    DestinationHost
        {
            get { return _destinationHost; }
            set { _destinationHost = value; }
        }

        private int?     _destinationPort;
        public  int?      DestinationPort
        {
            get { return _destinationPort; }
            set { _destinationPort = value; }
        }

        /// <summary>
        /// Organization for this to Cloud Tunnel Record.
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
        /// Create a new Query Result toCloud Tunnel Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultToCloudTunnelRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultToCloudTunnelRecord"/>.</param>
        internal QueryResultToCloudTunnelRecord(Schema.QueryResultToCloudTunnelRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // Base properties are filled by the base constructor before these fields.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result toCloud Tunnel Record object.
        /// </summary>
        public QueryResultToCloudTunnelRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultToCloudTunnelRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultToCloudTunnelRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException unless the matching tunnel record type is
            // passed.
            Schema.QueryResultToCloudTunnelRecordType schemaData = (Schema.QueryResultToCloudTunnelRecordType)schemaObjectData;

            this._trafficType = schemaData.trafficType;
            this._destinationId = schemaData.destinationId;
            this._destinationHost = schemaData.destinationHost;
            // The port is taken only when its Specified flag is set, so a missing port stays null,
            // not 0.
            if (schemaData.destinationPortSpecified) this._destinationPort = schemaData.destinationPort;
            this._org = schemaData.org;

            // Called last so that it sees every copied field.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            Schema.QueryResultToCloudTunnelRecordType schemaObject = new Schema.QueryResultToCloudTunnelRecordType();

            int tempIndex;

            schemaObject.id = this.Id ;
            schemaObject.trafficType = this.TrafficType ;
            schemaObject.destinationHost = this.DestinationHost ;
            // A null port sets destinationPortSpecified to false so the port is left out instead
            // of being sent as 0.
            if (this.DestinationPort.HasValue) { schemaObject.destinationPort = this.DestinationPort.Value; schemaObject.destinationPortSpecified = true; }
            else schemaObject.destinationPortSpecified = false;
            schemaObject.destinationId = this.DestinationId ;
            schemaObject.org = this.Org ;
            schemaObject.type = this.Type ;
            schemaObject.href = this.Href ;
            // The cast throws if AnyAttr is not an XmlAttribute array.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;

            // Links are converted item by item; a null Link leaves the schema field unset.
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (tempIndex = 0; tempIndex < this.Link.Length; tempIndex++)
                { schemaObject.Link[tempIndex] = (Schema.LinkType)this.Link[tempIndex].GetSchemaObject(); }
            }
            // Metadata is copied only when present.
            if (this.Metadata != null)
            { schemaObject.Metadata = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)this.Metadata.GetSchemaObject(); }

            return schemaObject ;
        }




        #endregion

    }
}
