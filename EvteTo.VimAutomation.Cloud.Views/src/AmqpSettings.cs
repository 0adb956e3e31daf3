namespace EvteTo.VimAutomation.Cloud.Views
{
    #region Imports
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using Spring.Rest.Client;
    using Spring.Rest.Client.Support;
    using EvteTo.VimAutomation.Cloud.Schema;
    #endregion
    /// <summary>
    /// A view for the Amqp settings object.
    /// </summary>
    public class AmqpSettings : EvteTo.VimAutomation.Cloud.Views.Resource
    {
        #region Private Fields
        
        #pragma warning disable 0169


        /// <summary>
        /// Plain backing fields: the property accessors do no validation or change tracking, so a
        /// value set here is sent as-is by the next GetSchemaObject call.
        /// </summary>
        private System.String _amqpHost;

        private System.Int32 _amqpPort;

        private System.String _amqpUsername;

        private System.String _amqpPassword;

        private System.String _amqpExchange;

        private System.String _amqpVHost;

        private System.Boolean _amqpUseSSL;

        /// <summary>
        /// Nullable so that "not sent by the server" stays distinct from false; it is filled only
        /// when the schema's Specified flag is set.
        /// </summary>
        private System.Nullable<System.Boolean> _amqpSslAcceptAll;

        private System.String _amqpPrefix;

        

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
        internal AmqpSettings(EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            
            // The base constructor has already copied the common resource data, and this call
            // fills the broker fields on top of it, so the view is complete once construction
            // returns.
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
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType)schemaObjectData;
            
            // AmqpHost
            this._amqpHost = schemaObject.AmqpHost;
          
            // AmqpPort
            this._amqpPort = schemaObject.AmqpPort;
          
            // AmqpUsername
            this._amqpUsername = schemaObject.AmqpUsername;
          
            // AmqpPassword
            this._amqpPassword = schemaObject.AmqpPassword;
          
            // AmqpExchange
            this._amqpExchange = schemaObject.AmqpExchange;
          
            // AmqpVHost
            this._amqpVHost = schemaObject.AmqpVHost;
          
            // AmqpUseSSL
            this._amqpUseSSL = schemaObject.AmqpUseSSL;
          
            // AmqpSslAcceptAll
            if(schemaObject.AmqpSslAcceptAllSpecified) {
                // When the Specified flag is false this field is left untouched, so a refresh from
                // a reply that omits it keeps the earlier value instead of resetting it to null.
                this._amqpSslAcceptAll = new Nullable<System.Boolean>(schemaObject.AmqpSslAcceptAll);
            }
          
            // AmqpPrefix
            this._amqpPrefix = schemaObject.AmqpPrefix;
          
            // Potentially refresh other associated properties
            this.AfterUpdateFromServer();
            
        }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructs an instance of AmqpSettings.
        /// </summary>
        /// <param name="client">The CloudClient instance to use for web requests.</param>
        /// <param name="href">The href of the AmqpSettings object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when any required parameter is <c>null</c>.
        /// </exception>
        public AmqpSettings(string href, CloudClient client) : base(href, client)
        {
            
        }
        /// <summary>
        /// Default constructor for AmqpSettings.
        /// </summary>
        public AmqpSettings()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the AmqpHost value.
        /// </summary>
        public System.String AmqpHost {
            get
            {
                
                    return this._amqpHost;
                
            }
            set
            {
                
                    this._amqpHost = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpPort value.
        /// </summary>
        public System.Int32 AmqpPort {
            get
            {
                
                    return this._amqpPort;
                
            }
            set
            {
                
                    this._amqpPort = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpUsername value.
        /// </summary>
        public System.String AmqpUsername {
            get
            {
                
                    return this._amqpUsername;
                
            }
            set
            {
                
                    this._amqpUsername = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpPassword value.
        /// </summary>
        public System.String AmqpPassword {
            get
            {
                
                    return this._amqpPassword;
                
            }
            set
            {
                
                    this._amqpPassword = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpExchange value.
        /// </summary>
        public System.String AmqpExchange {
            get
            {
                
                    return this._amqpExchange;
                
            }
            set
            {
                
                    this._amqpExchange = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpVHost value.
        /// </summary>
        public System.String AmqpVHost {
            get
            {
                
                    return this._amqpVHost;
                
            }
            set
            {
                
                    this._amqpVHost = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpUseSSL value.
        /// </summary>
        public System.Boolean AmqpUseSSL {
            get
            {
                
                    return this._amqpUseSSL;
                
            }
            set
            {
                
                    this._amqpUseSSL = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpSslAcceptAll value.
        /// </summary>
        public System.Nullable<System.Boolean> AmqpSslAcceptAll {
            get
            {
                
                    return this._amqpSslAcceptAll;
                
            }
            set
            {
                
                    this._amqpSslAcceptAll = value;
                
            }
        }

        
        
        /// <summary>
        /// Gets or sets the AmqpPrefix value.
        /// </summary>
        public System.String AmqpPrefix {
            get
            {
                
                    return this._amqpPrefix;
                
            }
            set
            {
                
                    this._amqpPrefix = value;
                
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
            
            // Builds a fresh schema object on every call, so changes made to the returned object
            // never flow back into this view.
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType();
            
            // Type
            schemaObject.type = this.Type;

            // Href
            schemaObject.href = this.Href;

            // anyAttr
            schemaObject.AnyAttr = this.AnyAttr;

            // VCloudExtension
            if(this.VCloudExtension != null)
            {
                // Each extension and link is converted one by one into a new array of the same
                // length; a null array stays null rather than becoming an empty one.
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

            // AmqpHost
            
                schemaObject.AmqpHost = this.AmqpHost;
            

            // AmqpPort
            
                schemaObject.AmqpPort = this.AmqpPort;
            

            // AmqpUsername
            
                schemaObject.AmqpUsername = this.AmqpUsername;
            

            // AmqpPassword
            
                schemaObject.AmqpPassword = this.AmqpPassword;
            

            // AmqpExchange
            
                schemaObject.AmqpExchange = this.AmqpExchange;
            

            // AmqpVHost
            
                schemaObject.AmqpVHost = this.AmqpVHost;
            

            // AmqpUseSSL
            
                schemaObject.AmqpUseSSL = this.AmqpUseSSL;
            

            // AmqpSslAcceptAll
            if (this.AmqpSslAcceptAll != null) {
                // The XML serializer writes AmqpSslAcceptAll only when its Specified flag is true,
                // so a null here leaves the element out of the request instead of sending false.
                schemaObject.AmqpSslAcceptAll = this.AmqpSslAcceptAll.Value;
                schemaObject.AmqpSslAcceptAllSpecified = true;
            } else {
                schemaObject.AmqpSslAcceptAllSpecified = false;
            }


            // AmqpPrefix
            
                schemaObject.AmqpPrefix = this.AmqpPrefix;
            

            // AmqpPassword is copied in like every other field, so the request body carries
            // whatever password this view holds, including null.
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
            
            // Read from GetHref() rather than Href, and every failure is rethrown through
            // ExceptionUtil so callers see the client's own exception type.
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType schemaObject;
            try {
                // Get the server data
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType>(this.GetHref());
            }catch(Exception e){
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            // Overwrites the fields in place from the server copy; AmqpSslAcceptAll keeps its old
            // value if the reply omits it.
            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }

        
        /// <summary>
        /// Sends a request to the server to update all the modified properties of this object.
        /// </summary>
        /// <returns>The updated object returned by the server.</returns>
        /// <exception cref="VimException">
        /// The request to the server was unsuccessful.
        /// </exception>
        public AmqpSettings UpdateServerData()
        {
            
            // The schema object is built before BeforeUpdateServerData runs, so that hook sees and
            // may adjust the exact payload that is sent.
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType)this.GetSchemaObject();
            // Always call BeforeUpdateServerData before
            // performing a server update request.
            this.BeforeUpdateServerData(schemaObject);
            HttpEntityRequestCallback req = new HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType), this.Client.RestClient.MessageConverters);
            MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType> resp = new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType>(this.Client.RestClient.MessageConverters);
            try {
                // The PUT goes to Href itself. The reply is wrapped in a new view, and this
                // instance is not refreshed.
                schemaObject = this.Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType>(this.Href, Spring.Http.HttpMethod.PUT, req, resp);
            }catch(Exception e){
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
            // Callers must use the returned object to see the server's accepted state.
            AmqpSettings updatedObject = new AmqpSettings(schemaObject, this.Client);
            return updatedObject;
        }
        
        /// <summary>
        /// Initiates the process of generating a new AMQP certificate and private key. The operation will overwrite any previous certificate and key. This operation is asynchronous and clients may use the "GenerateAmqpCertificate" task in the returned entity reference to monitor the progress of the operation.
        /// </summary>
        public virtual void ResetAmqpCertificate()
        {
            
            // A null body is posted: the action takes no parameters, and the outcome is only
            // reported through the task the server starts.
            object entryObject = null;
            // The action path is combined with the client's base address and this view's href; the
            // same pattern is used by every action below.
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/resetAmqpCertificate");

            try
            {
                // PostForMessage discards the response entity, so the returned task reference is
                // not available to the caller from this method.
                this.Client.RestClient.PostForMessage(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
        }
        /// <summary>
        /// Initiates the process of generating a new trust store using the default CA certificates. The operation will overwrite any previous trust store. This operation is asynchronous and clients may use the "GenerateAmqpTruststore" task in the returned entity reference to monitor the progress of the operation.
        /// </summary>
        public virtual void ResetAmqpTruststore()
        {
            
            object entryObject = null;
            // This has the same null-body action shape as the certificate reset but a different
            // action path.
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/resetAmqpTruststore");

            try
            {
                this.Client.RestClient.PostForMessage(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
        }
        /// <summary>
        /// Tests the connection to an AMQP Broker using the specified configuration. The broker attempts to create a connection to the AMQP host using the specified credentials and VHost.
        /// </summary>
        /// <param name="amqpSslAcceptAll">Determines if the tenant will perform SSL certificate chain checks.</param>
        /// <param name="amqpVHost">The virtual host on the AMQP Broker</param>
        /// <param name="amqpExchange">The exchange name on the AMQP Broker to which notifications will be published</param>
        /// <param name="amqpPort">The listening port of the AMQP Broker</param>
        /// <param name="amqpUsername">The username to use when authenticating with the AMQP broker</param>
        /// <param name="amqpUseSSL">Should SSL be used to connect to the AMQP Broker</param>
        /// <param name="amqpPassword">The password to use when authenticating with the AMQP broker</param>
        /// <param name="amqpHost">The hostname or IP address of the AMQP Broker</param>
        public virtual AmqpSettingsTest Test(System.Nullable<System.Boolean> amqpSslAcceptAll, System.String amqpVHost, System.String amqpExchange, System.Int32 amqpPort, System.String amqpUsername, System.Boolean amqpUseSSL, System.String amqpPassword, System.String amqpHost, System.String amqpPrefix, Link[] link, System.String type, System.String href)
        {
            
            // This builds the test payload from loose arguments instead of from this view, so none
            // of this view's fields are sent unless the caller passes them.
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType entryObject = new EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType();
            // The Specified flag mirrors HasValue, so a null amqpSslAcceptAll leaves the element
            // out of the payload instead of sending false.
            entryObject.AmqpSslAcceptAllSpecified = amqpSslAcceptAll.HasValue;
            if(amqpSslAcceptAll.HasValue) {
                entryObject.AmqpSslAcceptAll = amqpSslAcceptAll.Value;
            }

            entryObject.AmqpVHost = amqpVHost;

            entryObject.AmqpExchange = amqpExchange;

            entryObject.AmqpPort = amqpPort;

            entryObject.AmqpUsername = amqpUsername;

            entryObject.AmqpUseSSL = amqpUseSSL;

            entryObject.AmqpPassword = amqpPassword;

            entryObject.AmqpHost = amqpHost;

            entryObject.AmqpPrefix = amqpPrefix;

            entryObject.Link = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertArrayToSchemaObject<Link, EvteTo.VimAutomation.Cloud.Schema.LinkType>(link);

            entryObject.type = type;

            entryObject.href = href;

            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/test");

            try
            {
                // The result is a separate test-result resource; a failed connection may come back
                // as Valid false with an Error rather than as an exception.
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            AmqpSettingsTest resultObjectView = new AmqpSettingsTest(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Tests the connection to an AMQP Broker using the specified configuration. The broker attempts to create a connection to the AMQP host using the specified credentials and VHost.
        /// </summary>
        /// <param name="amqpSettings">The AMQP broker configuration to test</param>
        public virtual AmqpSettingsTest Test(AmqpSettings amqpSettings)
        {
            
            // Converts the argument view as it stands, so any local edits to amqpSettings are
            // tested without being saved.
            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType entryObject = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsType>(amqpSettings);

            EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/test");

            try
            {
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.AmqpSettingsTestType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            AmqpSettingsTest resultObjectView = new AmqpSettingsTest(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Submit a new certificate to the server
        /// </summary>
        /// <param name="fileSize">Size of the file in bytes</param>
        public virtual CertificateUploadSocket UpdateAmqpCertificate(System.Nullable<System.Int64> fileSize)
        {
            
            EvteTo.VimAutomation.Cloud.Schema.CertificateUpdateParamsType entryObject = new EvteTo.VimAutomation.Cloud.Schema.CertificateUpdateParamsType();
            // Only a supplied size is sent; a null fileSize omits the element altogether.
            entryObject.fileSizeSpecified = fileSize.HasValue;
            if(fileSize.HasValue) {
                entryObject.fileSize = fileSize.Value;
            }


            EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/updateAmqpCertificate");

            try
            {
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            // The returned socket describes where the certificate bytes are to be uploaded; this
            // call does not send any file content.
            CertificateUploadSocket resultObjectView = new CertificateUploadSocket(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Submit a new certificate to the server
        /// </summary>
        /// <param name="certificateUpdateParams">AMQP certificate update parameters</param>
        public virtual CertificateUploadSocket UpdateAmqpCertificate(CertificateUpdateParams certificateUpdateParams)
        {
            
            EvteTo.VimAutomation.Cloud.Schema.CertificateUpdateParamsType entryObject = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CertificateUpdateParamsType>(certificateUpdateParams);

            EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/updateAmqpCertificate");

            try
            {
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.CertificateUploadSocketType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            CertificateUploadSocket resultObjectView = new CertificateUploadSocket(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Submit a new trust store to the server
        /// </summary>
        /// <param name="password">The password for the new truststore</param>
        /// <param name="fileSize">Size of the file in bytes</param>
        public virtual TrustStoreUploadSocket UpdateAmqpTruststore(System.String password, System.Nullable<System.Int64> fileSize)
        {
            
            EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType entryObject = new EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType();
            // The truststore password is sent unchanged, and a null value is passed through as
            // null.
            entryObject.password = password;
            entryObject.fileSizeSpecified = fileSize.HasValue;
            if(fileSize.HasValue) {
                entryObject.fileSize = fileSize.Value;
            }


            EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/updateAmqpTruststore");

            try
            {
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            TrustStoreUploadSocket resultObjectView = new TrustStoreUploadSocket(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Submit a new trust store to the server
        /// </summary>
        /// <param name="trustStoreUpdateParams">AMQP truststore update parameters</param>
        public virtual TrustStoreUploadSocket UpdateAmqpTruststore(TrustStoreUpdateParams trustStoreUpdateParams)
        {
            
            EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType entryObject = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType>(trustStoreUpdateParams);

            EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType resultObject = null;
            string operationUri = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/amqp/action/updateAmqpTruststore");

            try
            {
                resultObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType>(operationUri, entryObject);
            }
            catch(Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            TrustStoreUploadSocket resultObjectView = new TrustStoreUploadSocket(resultObject, this.Client);

            return resultObjectView;
        }

        /// <summary>
        /// Tests the connection to an AMQP Broker using the specified configuration. The broker attempts to create a connection to the AMQP host using the specified credentials and VHost.
        /// </summary>
        /// <param name="amqpVHost">The virtual host on the AMQP Broker</param>
        /// <param name="amqpExchange">The exchange name on the AMQP Broker to which notifications will be published</param>
        /// <param name="amqpPort">The listening port of the AMQP Broker</param>
        /// <param name="amqpUsername">The username to use when authenticating with the AMQP broker</param>
        /// <param name="amqpUseSSL">Should SSL be used to connect to the AMQP Broker</param>
        /// <param name="amqpPassword">The password to use when authenticating with the AMQP broker</param>
        /// <param name="amqpHost">The hostname or IP address of the AMQP Broker</param>
        public virtual AmqpSettingsTest Test(System.String amqpVHost, System.String amqpExchange, System.Int32 amqpPort, System.String amqpUsername, System.Boolean amqpUseSSL, System.String amqpPassword, System.String amqpHost, System.String amqpPrefix, Link[] link, System.String type, System.String href)
        {
            // This overload leaves amqpSslAcceptAll unset, so the server applies its own default
            // for it.
            return Test(
                amqpSslAcceptAll: (System.Nullable<System.Boolean>)null,
                amqpVHost: amqpVHost,
                amqpExchange: amqpExchange,
                amqpPort: amqpPort,
                amqpUsername: amqpUsername,
                amqpUseSSL: amqpUseSSL,
                amqpPassword: amqpPassword,
                amqpHost: amqpHost,
                amqpPrefix: amqpPrefix,
                link: link,
                type: type,
                href: href);
        }

        /// <summary>
        /// Tests the connection to an AMQP Broker using the specified configuration. The broker attempts to create a connection to the AMQP host using the specified credentials and VHost.
        /// </summary>
        /// <param name="amqpVHost">The virtual host on the AMQP Broker</param>
        /// <param name="amqpExchange">The exchange name on the AMQP Broker to which notifications will be published</param>
        /// <param name="amqpPort">The listening port of the AMQP Broker</param>
        /// <param name="amqpUsername">The username to use when authenticating with the AMQP broker</param>
        /// <param name="amqpUseSSL">Should SSL be used to connect to the AMQP Broker</param>
        /// <param name="amqpPassword">The password to use when authenticating with the AMQP broker</param>
        /// <param name="amqpHost">The hostname or IP address of the AMQP Broker</param>
        public virtual AmqpSettingsTest Test(System.String amqpVHost, System.String amqpExchange, System.Int32 amqpPort, System.String amqpUsername, System.Boolean amqpUseSSL, System.String amqpPassword, System.String amqpHost, Link[] link, System.String type, System.String href)
        {
            // This overload leaves both amqpSslAcceptAll and amqpPrefix unset, so neither element
            // is sent.
            return Test(
                amqpSslAcceptAll: (System.Nullable<System.Boolean>)null,
                amqpVHost: amqpVHost,
                amqpExchange: amqpExchange,
                amqpPort: amqpPort,
                amqpUsername: amqpUsername,
                amqpUseSSL: amqpUseSSL,
                amqpPassword: amqpPassword,
                amqpHost: amqpHost,
                amqpPrefix: (System.String)null,
                link: link,
                type: type,
                href: href);
        }
        #endregion
        
        
    }
}
