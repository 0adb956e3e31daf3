namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents records of the query result. 
    /// 
    /// QueryResultRecords
    /// </summary>
    public class QueryResultRecords : Container
    {
        #region Fields

        /// <summary>
        /// Models the data of the element 'Record'
        /// </summary>
        private QueryResultRecord[] _record;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultRecords(EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordsType schemaObject, CloudClient client) 
            : base(schemaObject, client) 
        {
            // Converts the records after the base constructor has set up the container state.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base call is expected to fill the container values that GetSchemaObject reads
            // later, such as Total, Page and PageSize.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            QueryResultRecordsType schemaObject = (QueryResultRecordsType)schemaObjectData;

            // When the server sends no records, _record is left as it was, so it stays null on a
            // fresh view; a repeat update without records keeps the old array.
            if (schemaObject.Record != null)
            {
                this._record = new QueryResultRecord[schemaObject.Record.Length];
                for (int i = 0; i < schemaObject.Record.Length; i++)
                {
                    // Each element is converted by its runtime schema type through the generic
                    // converter, so the array can hold the specific record subclasses.
                    this._record[i] = SchemaConvertable.ConvertFromSchemaObject<QueryResultRecord>(schemaObject.Record[i], client);
                }

            }

            // Runs only after every record has been converted.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an instance of the view with a given href and client.
        /// </summary>
        /// <param name="href">The URI of the entity</param>
        /// <param name="client">Client for communicating with the server.</param>
        public QueryResultRecords(string href, CloudClient client) 
            : base(href, client) 
        {
            
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultRecords()
        {
        }

        #endregion
        #region Properties
        /// <summary>
        /// Elements may be of different QueryResultRecord subclasses.
        /// </summary>
        public QueryResultRecord[] Record { get { return this._record; } set { this._record = value; } }

        #endregion
        #region Methods

        /// <summary>
        /// Provides the schema object, on which the view is based and which is used
        /// when persisting the modified data to the server.
        /// </summary>
        /// <returns>A schema object, not necessarily of the type of the base schema object, on which the view is based.</returns>
        internal override object GetSchemaObject()
        {
            // The paging values are nullable; null clears their Specified flags so they are left
            // out of the XML.
            QueryResultRecordsType schemaObject = new QueryResultRecordsType();
            if (this.Total.HasValue)
            {
                schemaObject.total = this.Total.Value;
                schemaObject.totalSpecified = true;
            }
            else
            {
                schemaObject.totalSpecified = false;
            }

            if (this.Page.HasValue)
            {
                schemaObject.page = this.Page.Value;
                schemaObject.pageSpecified = true;
            }
            else
            {
                schemaObject.pageSpecified = false;
            }

            schemaObject.name = this.Name;
            if (this.PageSize.HasValue)
            {
                schemaObject.pageSize = this.PageSize.Value;
                schemaObject.pageSizeSpecified = true;
            }
            else
            {
                schemaObject.pageSizeSpecified = false;
            }

            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }

            }

            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }

            }

            // Each record produces the schema object of its own subtype, which is stored in the
            // base QueryResultRecordType array; a null element throws.
            if (this.Record != null)
            {
                schemaObject.Record = new QueryResultRecordType[this.Record.Length];
                for (int i = 0; i < this.Record.Length; i++)
                {
                    schemaObject.Record[i] = (QueryResultRecordType)this.Record[i].GetSchemaObject();
                }

            }

            return schemaObject;
        }
        #endregion
    }
}
