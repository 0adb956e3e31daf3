namespace EvteTo.VimAutomation.Cloud.Views
{
    #region Imports
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Spring.Rest.Client;
    using EvteTo.VimAutomation.Cloud.Schema;
    #endregion
    /// <summary>
    /// Definition of an API
    /// </summary>
    public class ApiDefinition : EvteTo.VimAutomation.Cloud.Views.Entity
    {
        #region Private Fields
        
        #pragma warning disable 0169


        /// <summary>
        /// Per the property remarks, all four of these fields are required when creating extension
        /// entries. The view itself does not enforce this.
        /// </summary>
        private System.String _entryPoint;

        private System.String _namespace;

        private System.String _apiVendor;

        private Versions _supportedApiVersions;

        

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
        internal ApiDefinition(EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            
            // The base Entity constructor handles the shared identity fields, and this call adds
            // the API-specific fields on top of them.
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
            EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType)schemaObjectData;
            
            // EntryPoint
            this._entryPoint = schemaObject.EntryPoint;
          
            // Namespace
            this._namespace = schemaObject.Namespace;
          
            // ApiVendor
            this._apiVendor = schemaObject.ApiVendor;
          
            // SupportedApiVersions
            this._supportedApiVersions = SchemaConvertable.ConvertFromSchemaObject<Versions>(schemaObject.SupportedApiVersions, client);
          
            // Potentially refresh other associated properties
            this.AfterUpdateFromServer();
            
        }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructs an instance of ApiDefinition.
        /// </summary>
        /// <param name="client">The CloudClient instance to use for web requests.</param>
        /// <param name="href">The href of the ApiDefinition object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when any required parameter is <c>null</c>.
        /// </exception>
        public ApiDefinition(string href, CloudClient client) : base(href, client)
        {
            
        }
        /// <summary>
        /// Default constructor for ApiDefinition.
        /// </summary>
        public ApiDefinition()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the EntryPoint value.
        /// </summary>
        /// <remarks>Required when creating extension entries.</remarks>
        public System.String EntryPoint {
            get
            {
                
                    return this._entryPoint;
                
            }
            set
            {
                
                    this._entryPoint = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the Namespace value.
        /// </summary>
        /// <remarks>Required when creating extension entries.</remarks>
        public System.String Namespace {
            get
            {
                
                    return this._namespace;
                
            }
            set
            {
                
                    this._namespace = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the ApiVendor value.
        /// </summary>
        /// <remarks>Required when creating extension entries.</remarks>
        public System.String ApiVendor {
            get
            {
                
                    return this._apiVendor;
                
            }
            set
            {
                
                    this._apiVendor = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the SupportedApiVersions value.
        /// </summary>
        /// <remarks>Required when creating extension entries.</remarks>
        public Versions SupportedApiVersions {
            get
            {
                
                    return this._supportedApiVersions;
                
            }
            set
            {
                
                    this._supportedApiVersions = value;
                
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
            
            EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType();
            
            // Id
            schemaObject.id = this.Id;

            // Name
            schemaObject.name = this.Name;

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

            // Description
            
                schemaObject.Description = this.Description;
            

            // Tasks
            if(this.Tasks != null) {
                // Tasks and SupportedApiVersions are converted only when present; a null value
                // leaves the element out of the schema object.
                schemaObject.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType) this.Tasks.GetSchemaObject();
            }

            // EntryPoint
            
                schemaObject.EntryPoint = this.EntryPoint;
            

            // Namespace
            
                schemaObject.Namespace = this.Namespace;
            

            // ApiVendor
            
                schemaObject.ApiVendor = this.ApiVendor;
            

            // SupportedApiVersions
            if(this.SupportedApiVersions != null) {
                // This produces a copy of the versions held by the view, so editing the schema
                // object leaves the view unchanged.
                schemaObject.SupportedApiVersions = (EvteTo.VimAutomation.Cloud.Schema.VersionsType) this.SupportedApiVersions.GetSchemaObject();
            }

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
            
            EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType schemaObject;
            try {
                // Get the server data
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ApiDefinitionType>(this.GetHref());
            }catch(Exception e){
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }

        /// <summary>
        /// Registered Swagger files
        /// </summary>
        public virtual Container GetFiles()
        {
            // The files URL is derived from Href by appending a path. For example, a definition at
            // .../apidefinition/1 lists its files at .../apidefinition/1/files.
            string filesUrl = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.BuildUrl(this.Href, "/files");
            try
            {
                // The cast assumes the service returns a container at this URL; any other view
                // type throws an InvalidCastException, and that exception is also converted by the
                // catch below.
                return (Container)Client.GetView(filesUrl);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
        }
        #endregion
        
        
    }
}
