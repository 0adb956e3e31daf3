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
    /// Contains the result of the AMQP broker test.
    /// </summary>
    public class AmqpSettingsTest : EvteTo.VimAutomation.Cloud.Views.Resource
    {
        #region Private Fields
        
        #pragma warning disable 0169


        /// <summary>
        /// The result of the broker test; Error is expected to be set when the test did not
        /// succeed.
        /// </summary>
        private System.Boolean _valid;

        private Error _error;

        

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
        internal AmqpSettingsTest(EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            
            // The view is filled right away, so a test result is fully readable as soon as it is
            // constructed.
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
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType)schemaObjectData;
            
            // Valid
            this._valid = schemaObject.Valid;
          
            // Error
            this._error = SchemaConvertable.ConvertFromSchemaObject<Error>(schemaObject.error, client);
          
            // Potentially refresh other associated properties
            this.AfterUpdateFromServer();
            
        }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructs an instance of AmqpSettingsTest.
        /// </summary>
        /// <param name="client">The CloudClient instance to use for web requests.</param>
        /// <param name="href">The href of the AmqpSettingsTest object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when any required parameter is <c>null</c>.
        /// </exception>
        public AmqpSettingsTest(string href, CloudClient client) : base(href, client)
        {
            
        }
        /// <summary>
        /// Default constructor for AmqpSettingsTest.
        /// </summary>
        public AmqpSettingsTest()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the Valid value.
        /// </summary>
        public System.Boolean Valid {
            get
            {
                
                    return this._valid;
                
            }
            set
            {
                
                    this._valid = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the Error value.
        /// </summary>
        public Error Error {
            get
            {
                
                    return this._error;
                
            }
            set
            {
                
                    this._error = value;
                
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
            
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType();
            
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

            // Valid
            
                schemaObject.Valid = this.Valid;
            

            // Error
            if(this.Error != null) {
                // A null Error is left out of the schema object entirely rather than converted.
                schemaObject.error = (EvteTo.VimAutomation.Cloud.Schema.ErrorType) this.Error.GetSchemaObject();
            }

            return schemaObject;
            
        }
        #endregion
        
        
    }
}
