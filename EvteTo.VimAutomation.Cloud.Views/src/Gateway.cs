using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System.Linq;
using System.Xml.Serialization;
using Spring.Rest.Client.Support;
using Spring.Http;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// An edge gateway entity. It maps status and configuration and wraps the server actions, each
    /// returning a Task or blocking until it completes.
    /// </summary>
    public class Gateway : Entity
    {
        private int? _status;
        private GatewayConfiguration _configuration;

        /// <summary>
        /// For internal purposes only. Used only for schema object creation
        /// </summary>
        /// <param name="schemaObject"></param>
        /// <param name="client"></param>
        internal Gateway(EvteTo.VimAutomation.Cloud.Schema.GatewayType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }       
        
        /// <summary>
        /// Populates the client facing object from a schema object. Used by the
        /// <see cref="SchemaConvertable"/> classs.
        /// </summary>
        /// <param name="schemaObjectData">The schema object from which the properties should be mapped.</param>
        /// <param name="client">CloudClient instance - used for calling REST API methods.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayType)schemaObjectData;
            
            // Status is optional on the server. When it is absent, the previous value is kept.
            if (schemaObject.statusSpecified)
            {
                _status = schemaObject.status;
            }
            // The whole configuration tree, with interfaces and service features, is rebuilt from
            // the response.
            _configuration = SchemaConvertable.ConvertFromSchemaObject<GatewayConfiguration>(schemaObject.Configuration, client);
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Constructs a new object with the provided values for the mandatory fields.
        /// Use this constructor to set the Href and the CloudClient when initializing new
        /// object. The CloudClient should be the same instance as the CloudClient that 
        /// was used when retrieving the initial object from the server.
        /// If you provide a null CloudClient or an empty Href here - you will not be able 
        /// to call the methods from this object.
        /// </summary>
        /// <param name="href">The href of the object to initialize.</param>
        /// <param name="client">
        /// The CloudClient to use for calling the server methods. 
        /// The client should be the same as the one that was used when retrieving the object
        /// from the server.
        /// </param>
        public Gateway(string href, CloudClient client) : base(href, client)
        {
        }

        public Gateway() : base()
        {
        }
        
        public int? Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        
        /// <remarks/>
        public GatewayConfiguration Configuration
        {
            get
            {
                return this._configuration;
            }
            set
            {
                this._configuration = value;
            }
        }
        
        /// <summary>
        /// Returns a schema object representing the current state of the client facing object. Used when
        /// sending an Xml request to the cloud server. 
        /// </summary>
        /// <returns>The created instance of the schema object</returns>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.GatewayType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayType();
            
            // The identity fields are copied from the entity base so that an update PUT carries
            // the same id, href and operation key.
            schemaObject.id = this.Id;
            if (Status != null)
            {
                schemaObject.status = Status.Value;
                schemaObject.statusSpecified = true;
            }
            else
            {
                schemaObject.statusSpecified = false;
            }
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            
            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
                }
            }
            schemaObject.Description = this.Description;
            // Tasks is sent only when present. A null value leaves the element out.
            if (Tasks != null)
            {
                schemaObject.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
            }
            if (this.Configuration != null)
            {
                schemaObject.Configuration = (EvteTo.VimAutomation.Cloud.Schema.GatewayConfigurationType)this.Configuration.GetSchemaObject();
            }
            return schemaObject;
        }
        
        /// <summary>
        /// Updates the local contents with the latest ones present on the server
        /// </summary>
        public override void UpdateViewData()
        {
            EvteTo.VimAutomation.Cloud.Schema.GatewayType schemaObject;
            try 
            {
                // A fresh GET replaces local state. Changes made locally and not yet sent are
                // overwritten by populate for every field the server returns.
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.GatewayType>(GetHref());
            }
            catch(Exception ex)
            {
                // REST errors are converted into the client's own exception type, so callers see
                // one failure form.
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }
        
        /// <summary>
        /// Deletes the current object from the server.Returns an asynchronous task.
        /// </summary>
        /// <returns>
        /// A task that represents the deletion request. 
        /// The URL of the task can be obtained from its Href. This URL can be used from the 
        /// cloud API to query for information about the task.
        /// The URL can be used in the <see cref="Task.FromHref"/> method to obtain a local instance 
        /// of the <see cref="Task"/> class.
        /// </returns>
        public Task Delete_Task()
        {
            // The DELETE body is empty. Only the Accept header is set so that the server returns a
            // TaskType.
            AcceptHeaderRequestCallback rcb = new AcceptHeaderRequestCallback(
                typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType),
                Client.RestClient.MessageConverters);
                
            MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType> rex = 
                new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
                
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            try
            {
                operationResult = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(
                Href,
                HttpMethod.DELETE,
                rcb
                ,rex
                );
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            // The returned Task tracks the deletion on the server. The gateway is not gone until
            // that task finishes.
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        /// <summary>
        /// Deletes the specified object from the server. This method blocks until the task is complete.
        /// </summary>
        public void Delete()
        {
            Task task = Delete_Task();
            // This waits on the server task. It blocks the caller until the deletion has finished.
            task.Wait();
        }
        
        
        /// <summary>
        /// Updates the server state with the <see cref="Gateway"/> object represented by the current instance. Returns an asynchronous task.
        /// </summary>
        /// <returns>
        /// A task that represents the update request. 
        /// The URL of the task can be obtained from its Href. This URL can be used from the 
        /// cloud API to query for information about the task.
        /// The URL can be used in the <see cref="Task.FromHref"/> method to obtain a local instance 
        /// of the <see cref="Task"/> class.
        /// </returns>
        public Task UpdateServerData_Task()
        {
            // The current state is serialized and passed to BeforeUpdateServerData before the
            // request is built, so any adjustments made there are included in the PUT.
            EvteTo.VimAutomation.Cloud.Schema.GatewayType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayType)this.GetSchemaObject();
            this.BeforeUpdateServerData(schemaObject);
            
            // The whole gateway is sent with PUT, and fields left null are omitted from the body.
            HttpEntityRequestCallback rcb = new HttpEntityRequestCallback(
                schemaObject, 
                typeof(EvteTo.VimAutomation.Cloud.Schema.GatewayType),
                Client.RestClient.MessageConverters);
                
            MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType> rex = 
                new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
                
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            try
            {
                operationResult = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(
                Href,
                HttpMethod.PUT,
                rcb
                ,rex
                );
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        /// <summary>
        /// Updates the server state with the <see cref="Gateway"/> object represented by the current instance. This method blocks until the task is complete.
        /// </summary>
        public void UpdateServerData()
        {
            Task task = this.UpdateServerData_Task();
            task.Wait();
        }
        
        /// <summary>
        /// All network services passed in are wrapped into a single GatewayFeatures body and sent
        /// in one configureServices call.
        /// </summary>
        public virtual Task ConfigureServices_Task(NetworkService[] networkService)
        {
            EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType();
            schemaObject.NetworkService = CommonUtils.ConvertArrayToSchemaObject<NetworkService, EvteTo.VimAutomation.Cloud.Schema.NetworkServiceType>(networkService);
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            // The action URL is composed from the base address and this gateway's Href, which
            // fills the {id} placeholder. It fails when Href is empty or the client is null.
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/configureServices");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public void ConfigureServices(NetworkService[] networkService)
        {
            Task task = this.ConfigureServices_Task(networkService);
            task.Wait();
        }
        
        /// <summary>
        /// This overload sends a prepared GatewayFeatures object instead of building one from an
        /// array of services.
        /// </summary>
        public virtual Task ConfigureServices_Task(GatewayFeatures gatewayFeatures)
        {
            EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType>(gatewayFeatures);
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/configureServices");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public virtual Task ReapplyServices_Task()
        {
            // These actions have no request body. A null object is posted, and only the returned
            // TaskType is read.
            object schemaObject = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/reapplyServices");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public void ReapplyServices()
        {
            Task task = this.ReapplyServices_Task();
            task.Wait();
        }
        
        public virtual Task Redeploy_Task()
        {
            // A POST with no body that starts a redeploy. The returned Task is the only way to
            // follow its progress.
            object schemaObject = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/redeploy");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public void Redeploy()
        {
            Task task = this.Redeploy_Task();
            task.Wait();
        }
        
        public virtual Task SyncSyslogServerSettings_Task()
        {
            // A POST with no body. The result is reported through the returned Task.
            object schemaObject = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/syncSyslogServerSettings");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public void SyncSyslogServerSettings()
        {
            Task task = this.SyncSyslogServerSettings_Task();
            task.Wait();
        }
        
        public virtual Task UpgradeConfig_Task()
        {
            // A POST with no body. Callers that need to know when it finishes have to wait on the
            // returned Task.
            object schemaObject = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType operationResult;
            string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/edgeGateway/{id}/action/upgradeConfig");
            try
            {
                operationResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(operationHref,schemaObject);
            }
            catch(Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            
            Task result = new Task(operationResult, Client);
            return result;
        }
        
        
        public void UpgradeConfig()
        {
            Task task = this.UpgradeConfig_Task();
            task.Wait();
        }
    }
}
