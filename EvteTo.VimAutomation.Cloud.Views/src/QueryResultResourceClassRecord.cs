namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Represents record of the query result of type resource class
    /// 
    /// QueryResultResourceClassRecord
    /// </summary>
    public class QueryResultResourceClassRecord : QueryResultRecord
    {
        #region Fields
        
        /// <summary>
        /// Models the data of the attribute 'name'
        /// </summary>
        private string _name;
        
        /// <summary>
        /// Models the data of the attribute 'service'
        /// </summary>
        private string _service;
        
        /// <summary>
        /// Models the data of the attribute 'mimeType'
        /// </summary>
        private string _mimeType;
        
        /// <summary>
        /// Models the data of the attribute 'urlTemplate'
        /// </summary>
        private string _urlTemplate;
        
        /// <summary>
        /// Models the data of the attribute 'nid'
        /// </summary>
        private string _nid;
        
        /// <summary>
        /// Models the data of the attribute 'urnPattern'
        /// </summary>
        private string _urnPattern;
        
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Creates an instance of the view based on a schema object and a client.
        /// </summary>
        /// <param name="schemaObject">Schema object to base the view on.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal QueryResultResourceClassRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultResourceClassRecordType schemaObject, CloudClient client) : 
                base(schemaObject, client) 
        {
            // Fills the resource class fields after the base constructor.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Updates the view with the data of a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">Schema object with which to update the view.</param>
        /// <param name="client">Client for communicating with the server.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base first; the cast throws for any other schema type.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            QueryResultResourceClassRecordType schemaObject = ((QueryResultResourceClassRecordType)(schemaObjectData));
            // The strings are copied directly, so each refresh overwrites all six of them,
            // including with null.
            this._name = schemaObject.name;
            this._service = schemaObject.service;
            this._mimeType = schemaObject.mimeType;
            this._urlTemplate = schemaObject.urlTemplate;
            this._nid = schemaObject.nid;
            this._urnPattern = schemaObject.urnPattern;
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates an empty instance of the view.
        /// </summary>
        public QueryResultResourceClassRecord()
        {
        }
        #endregion
        #region Properties
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public string Service
        {
            get { return this._service; }
            set { this._service = value; }
        }
        public string MimeType
        {
            get { return this._mimeType; }
            set { this._mimeType = value; }
        }
        public string UrlTemplate
        {
            get { return this._urlTemplate; }
            set { this._urlTemplate = value; }
        }
        public string Nid
        {
            get { return this._nid; }
            set { this._nid = value; }
        }
        public string UrnPattern
        {
            get { return this._urnPattern; }
            set { this._urnPattern = value; }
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
            // A new object is built on each call, and all its string attributes are taken directly
            // from the view.
            QueryResultResourceClassRecordType schemaObject = new QueryResultResourceClassRecordType();
            schemaObject.id = this.Id;
            schemaObject.nid = this.Nid;
            schemaObject.name = this.Name;
            schemaObject.service = this.Service;
            schemaObject.urlTemplate = this.UrlTemplate;
            schemaObject.type = this.Type;
            schemaObject.urnPattern = this.UrnPattern;
            schemaObject.href = this.Href;
            schemaObject.mimeType = this.MimeType;
            // The attribute array is shared with the view, not copied.
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Only a non-null Link array is converted; a null element inside it throws.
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
