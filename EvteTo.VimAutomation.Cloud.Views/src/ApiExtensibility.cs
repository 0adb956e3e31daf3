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
    /// configuration element for API extensibility.
    /// </summary>
    public class ApiExtensibility : EvteTo.VimAutomation.Cloud.Views.Resource
    {
        #region Private Fields
        
        #pragma warning disable 0169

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
        internal ApiExtensibility(EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            
            // This type has no fields of its own, so populating it only runs the base copy and the
            // after-update hook.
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
            EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType)schemaObjectData;
            
            // Potentially refresh other associated properties
            this.AfterUpdateFromServer();
            
        }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructs an instance of ApiExtensibility.
        /// </summary>
        /// <param name="client">The CloudClient instance to use for web requests.</param>
        /// <param name="href">The href of the ApiExtensibility object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when any required parameter is <c>null</c>.
        /// </exception>
        public ApiExtensibility(string href, CloudClient client) : base(href, client)
        {
            
        }
        /// <summary>
        /// Default constructor for ApiExtensibility.
        /// </summary>
        public ApiExtensibility()
        {
            
        }
        #endregion


        #region Public Methods
        
        /// <summary>
        /// Returns a schema object corresponding to this view.
        /// </summary>
        /// <returns>Returns a schema object corresponding to this view.</returns>
        internal override object GetSchemaObject()
        {
            
            // Only the common resource data is written, because this view carries no settings of
            // its own.
            EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType();
            
            // Type
            schemaObject.type = this.Type;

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
            
            EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType schemaObject;
            try {
                // Get the server data
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ApiExtensibilityType>(this.GetHref());
            }catch(Exception e){
                // Failures are converted through ExceptionUtil, in the same way as every other
                // server call in these views.
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }
        #endregion
        
        
    }
}
