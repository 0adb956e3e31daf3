/*
 * View of an organization VDC network that adds a status attribute, an edge gateway reference, a
 * gateway service configuration and a sharing flag to the inherited network data. Server data
 * enters through PopulateFromSchemaObject after the Network base has filled its members.
 * GetSchemaObject rebuilds a complete OrgVdcNetworkType from the current properties, including the
 * inherited ones. Saving runs as a server task: UpdateServerData_Task issues the PUT and wraps the
 * returned task, and UpdateServerData waits on it.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class OrgVdcNetwork : Network
    {
        //Attribute Members
        private int? statusField;
        private Reference edgeGatewayField;
        private GatewayFeatures serviceConfigField;
        private bool? isSharedField;

        //Constructors
        internal OrgVdcNetwork(OrgVdcNetworkType schemaObject, CloudClient client)
            : base((NetworkType)schemaObject, client)
        {
            // Filled after the Network base constructor, so both levels come from the same schema
            // object.
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// The base call must precede the cast and assignments so the inherited network members are
        /// populated before AfterUpdateFromServer runs.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            OrgVdcNetworkType schemaObject = (OrgVdcNetworkType)schemaObjectData;

            //Attributes
            if (schemaObject.statusSpecified)
            {
                // status is an XML attribute with its own Specified flag. When the flag is
                // cleared, the field keeps its previous value instead of becoming null.
                this.statusField = schemaObject.status;
            }
            //Elements
            this.edgeGatewayField = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.EdgeGateway, client);
            // EdgeGateway and ServiceConfig are reassigned on every call. Status and IsShared
            // change only when their Specified flags are set.
            this.serviceConfigField = SchemaConvertable.ConvertFromSchemaObject<GatewayFeatures>(schemaObject.ServiceConfig, client);
            if (schemaObject.IsSharedSpecified)
            {
                this.isSharedField = schemaObject.IsShared;
            }
            AfterUpdateFromServer();
        }

        public OrgVdcNetwork(string href, CloudClient client)
            : base(href, client)
        {
        }

        public OrgVdcNetwork()
            : base()
        {
        }
        public int? Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
        public Reference EdgeGateway
        {
            get
            {
                return this.edgeGatewayField;
            }
            set
            {
                this.edgeGatewayField = value;
            }
        }
        public GatewayFeatures ServiceConfig
        {
            get
            {
                return this.serviceConfigField;
            }
            set
            {
                this.serviceConfigField = value;
            }
        }
        public bool? IsShared
        {
            get
            {
                return this.isSharedField;
            }
            set
            {
                this.isSharedField = value;
            }
        }
        /// <summary>
        /// Starts from a new schema object and copies id, name, type, operationKey, href,
        /// description, tasks and configuration along with this class's own members, so the PUT
        /// body carries the inherited network data too.
        /// </summary>
        internal override object GetSchemaObject()
        {
            OrgVdcNetworkType schemaObject = new OrgVdcNetworkType();

            schemaObject.id = this.Id;

            // Example: Status 1 is sent as status 1 with statusSpecified true. A null Status sets
            // only statusSpecified to false.
            if (this.Status != null)
            {
                schemaObject.status = (int)this.Status;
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
            schemaObject.AnyAttr = (XmlAttribute[])this.AnyAttr;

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
            schemaObject.Description = this.Description;
            if (this.Tasks != null)
            {
                schemaObject.Tasks = (TasksInProgressType)this.Tasks.GetSchemaObject();
            }
            if (this.Configuration != null)
            {
                schemaObject.Configuration = (NetworkConfigurationType)this.Configuration.GetSchemaObject();
            }
            if (this.EdgeGateway != null)
            {
                schemaObject.EdgeGateway = (ReferenceType)this.EdgeGateway.GetSchemaObject();
            }
            if (this.ServiceConfig != null)
            {
                schemaObject.ServiceConfig = (GatewayFeaturesType)this.ServiceConfig.GetSchemaObject();
            }
            // IsShared follows the same rule as Status: true or false is sent with its flag set,
            // and null is sent with the flag cleared.
            if (this.IsShared != null)
            {
                schemaObject.IsShared = (bool)this.IsShared;
                schemaObject.IsSharedSpecified = true;
            }
            else
            {
                schemaObject.IsSharedSpecified = false;
            }
            return schemaObject;
        }
        #region Methods

        /// <summary>
        /// The PUT response is read as a TaskType rather than as the updated network, so the method
        /// returns a Task view of it. This network's own properties are not refreshed by the call.
        /// </summary>
        public Task UpdateServerData_Task()
        {
            OrgVdcNetworkType schemaObject = (OrgVdcNetworkType)this.GetSchemaObject();

            BeforeUpdateServerData(schemaObject);

            Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(OrgVdcNetworkType), Client.RestClient.MessageConverters);
            Spring.Rest.Client.Support.MessageConverterResponseExtractor<TaskType> responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<TaskType>(Client.RestClient.MessageConverters);
            TaskType result = null;
            try
            {
                result = Client.RestClient.Execute<TaskType>(this.Href, Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            // The Task is built with the same client, so waiting on it or querying it goes through
            // the client that issued the PUT.
            Task output = new Task(result, Client);

            return output;
        }

	    /// <summary>
	    /// Blocking form of UpdateServerData_Task. Exceptions from the PUT propagate before any
	    /// waiting starts, and the method returns once the task's Wait call returns.
	    /// </summary>
	    public void UpdateServerData()
        {
		    Task task = UpdateServerData_Task();
		    task.Wait();
	    }

        #endregion Methods
    }
}
