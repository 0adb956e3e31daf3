namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents record of the query result of type resource class action
    /// 
    /// QueryResultResourceClassActionRecord
    /// </summary>
    public class QueryResultResourceClassActionRecord : QueryResultRecord
    {
        #region Fields
        
        /// <summary>
        /// Models the data of the attribute 'name'
        /// </summary>
        private string _name;
        
        /// <summary>
        /// Models the data of the attribute 'httpMethod'
        /// </summary>
        private string _httpMethod;
        
        /// <summary>
        /// Models the data of the attribute 'urlPattern'
        /// </summary>
        private string _urlPattern;
        
        /// <summary>
        /// Models the data of the attribute 'resourceClass'
        /// </summary>
        private string _resourceClass;
        
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultResourceClassActionRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultResourceClassActionRecordType schemaObject, CloudClient client) : 
                base(schemaObject, client) 
        {
            // Fills the action fields after the base constructor.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base first, then the cast, which throws for any other schema type.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            QueryResultResourceClassActionRecordType schemaObject = ((QueryResultResourceClassActionRecordType)(schemaObjectData));
            // All attributes here are strings and are copied directly, so a missing value becomes
            // null rather than keeping the old one.
            this._name = schemaObject.name;
            this._httpMethod = schemaObject.httpMethod;
            this._urlPattern = schemaObject.urlPattern;
            this._resourceClass = schemaObject.resourceClass;
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultResourceClassActionRecord()
        {
        }
        #endregion
        #region Properties
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public string HttpMethod
        {
            get { return this._httpMethod; }
            set { this._httpMethod = value; }
        }
        public string UrlPattern
        {
            get { return this._urlPattern; }
            set { this._urlPattern = value; }
        }
        public string ResourceClass
        {
            get { return this._resourceClass; }
            set { this._resourceClass = value; }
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
            // Only string attributes are involved, so no Specified flags are needed; null strings
            // are passed through unchanged.
            QueryResultResourceClassActionRecordType schemaObject = new QueryResultResourceClassActionRecordType();
            schemaObject.id = this.Id;
            schemaObject.urlPattern = this.UrlPattern;
            schemaObject.httpMethod = this.HttpMethod;
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            // The attribute array is shared with the view, not copied.
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            schemaObject.resourceClass = this.ResourceClass;
            // Links are converted one by one; a null Link stays null.
            if ((this.Link != null))
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i = (i + 1))
                {
                    schemaObject.Link[i] = ((LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            if ((this.Metadata != null))
            {
                schemaObject.Metadata = ((MetadataType)(this.Metadata.GetSchemaObject()));
            }
            return schemaObject;
        }
        #endregion
    }
}
