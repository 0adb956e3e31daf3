namespace EvteTo.VimAutomation.Cloud.Views
{
    #region Imports
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using Spring.Rest.Client;
    using EvteTo.VimAutomation.Cloud.Schema;
    #endregion
    /// <summary>
    /// A filter to be applied to API responses.
    /// </summary>
    public class ApiFilter : EvteTo.VimAutomation.Cloud.Views.IdentifiableResource
    {
        #region Private Fields
        
        #pragma warning disable 0169


        /// <summary>
        /// Both fields are marked required by their remarks, but nothing here checks for null
        /// before sending them.
        /// </summary>
        private System.String _urlPattern;

        private System.String _responseContentType;

        

        #pragma warning restore 0169

        #endregion
        
        #region Non-Public Constructors
        /// <summary>
        /// Internal constructor to construct a view from given schema object.
        /// </summary>
        /// <param name="schemaObject">The schema object which will be used to contruct the view.</param>
        /// <param name="client">The client which may be used to perform service calls.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when <paramref name="schemaObject"/> is <c>null</c>.
        /// </exception>
        internal ApiFilter(EvteTo.VimAutomation.Cloud.Schema.ApiFilterType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            
            // IdentifiableResource supplies Id and OperationKey, which GetSchemaObject copies back
            // out alongside this filter's own fields.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populates this View with data from a given schema object.
        /// </summary>
        /// <param name="schemaObjectData">
        /// An instance of the schema type from which to populate the data.
        /// </param>
        /// <param name="client">The client which may be used to perform service calls.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when <paramref name="schemaObjectData"/> is <c>null</c>.
        /// </exception>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            
            // Always call the base class first to initialize any children objects
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Cast the schemaObjectData object to Schema type
            EvteTo.VimAutomation.Cloud.Schema.ApiFilterType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ApiFilterType)schemaObjectData;
            
            // UrlPattern
            this._urlPattern = schemaObject.UrlPattern;
          
            // ResponseContentType
            this._responseContentType = schemaObject.ResponseContentType;
          
            // Potentially refresh other associated properties
            this.AfterUpdateFromServer();
            
        }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructs an instance of ApiFilter.
        /// </summary>
        /// <param name="client">The CloudClient instance to use for web requests.</param>
        /// <param name="href">The href of the ApiFilter object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when any required parameter is <c>null</c>.
        /// </exception>
        public ApiFilter(string href, CloudClient client) : base(href, client)
        {
            
        }
        /// <summary>
        /// Default constructor for ApiFilter.
        /// </summary>
        public ApiFilter()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the UrlPattern value.
        /// </summary>
        /// <remarks>Required</remarks>
        public System.String UrlPattern {
            get
            {
                
                    return this._urlPattern;
                
            }
            set
            {
                
                    this._urlPattern = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the ResponseContentType value.
        /// </summary>
        /// <remarks>Required</remarks>
        public System.String ResponseContentType {
            get
            {
                
                    return this._responseContentType;
                
            }
            set
            {
                
                    this._responseContentType = value;
                
            }
        }

        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Returns a schema object corresponding to this view.
        /// </summary>
        /// <returns>Returns a schema object corresponding to this view.</returns>
        internal override object GetSchemaObject()
        {
            
            // Unlike ApiDefinition, no name or description is written here, because the
            // identifiable base carries none.
            EvteTo.VimAutomation.Cloud.Schema.ApiFilterType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ApiFilterType();
            
            // Id
            schemaObject.id = this.Id;

            // Type
            schemaObject.type = this.Type;

            // OperationKey
            schemaObject.operationKey = this.OperationKey;

            // Href
            schemaObject.href = this.Href;

            // anyAttr
            schemaObject.AnyAttr = this.AnyAttr;

            // VCloudExtension
            if(this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for(int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }

            // Link
            if(this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType) this.Link[i].GetSchemaObject();
                }
            }

            // UrlPattern
            
                schemaObject.UrlPattern = this.UrlPattern;
            

            // ResponseContentType
            
                schemaObject.ResponseContentType = this.ResponseContentType;
            

            return schemaObject;
            
        }
        
        /// <summary>
        /// Requests the server to update the status of this object. The method
        /// will update the mutable properties of this object.
        /// </summary>
        /// <exception cref="VimException">
        /// The request to the server was unsuccessful.
        /// </exception>
        public override void UpdateViewData()
        {
            
            EvteTo.VimAutomation.Cloud.Schema.ApiFilterType schemaObject;
            try {
                // Get the server data
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ApiFilterType>(this.GetHref());
            }catch(Exception e){
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }

        
        /// <summary>
        /// Sends a delete request to the server for this object.
        /// </summary>
        /// <exception cref="VimException">
        /// The request to the server was unsuccessful.
        /// </exception>
        public void Delete()
        {
            
            try
            {
                // The delete targets Href directly, and the local view stays as it is after the
                // call; it should not be reused to update the filter.
                this.Client.RestClient.Delete(this.Href);
            }
            catch(Exception e){
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
        }

        #endregion
        
        
    }
}
