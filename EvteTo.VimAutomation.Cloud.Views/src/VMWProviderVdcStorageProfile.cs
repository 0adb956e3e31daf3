using System;
using System.Linq;
using Spring.Http;
using Spring.Rest.Client.Support;
using Spring.Rest.Client;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VMWProviderVdcStorageProfileType.
    /// </summary>
    public class VMWProviderVdcStorageProfile : ProviderVdcStorageProfile
    {
        private VimObjectRef _vimStorageProfile;

        /// <summary>
        /// Used when converting a server response; the base constructor handles the shared storage
        /// profile fields and this call adds the storage profile reference.
        /// </summary>
        internal VMWProviderVdcStorageProfile(VMWProviderVdcStorageProfileType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Runs again on every reload, so the base part must stay first to fill the inherited
        /// fields before the reference.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VMWProviderVdcStorageProfileType objectData = (VMWProviderVdcStorageProfileType)schemaObjectData;

            // Unlike the array fields in the sibling classes, this is always overwritten, so a
            // response without the reference replaces the old value with whatever the converter
            // gives back for it.
            this._vimStorageProfile = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(objectData.VimStorageProfile, client);

            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// This constructor creates an instance of VMWProviderVdcStorageProfile type, populated from a resource that can be accessed by an URL.
        /// </summary>
        /// <param name="href">Url of the resource from which this instance needs to be populated</param>
        /// <param name="client">CloudClient instance to use to interact with href</param>
        public VMWProviderVdcStorageProfile(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VMWProviderVdcStorageProfile type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VMWProviderVdcStorageProfile()
        {
        }

        /// <summary>
        /// Gets or Sets VimObjectRef object
        /// </summary>
        public VimObjectRef VimStorageProfile
        {
            get
            {
                return this._vimStorageProfile;
            }

            set
            {
                this._vimStorageProfile = value;
            }
        }

        /// <summary>
        /// Every field of the wire type is rebuilt from the view, including the inherited ones,
        /// because this object is the body of the PUT request.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VMWProviderVdcStorageProfileType schemaObject = new VMWProviderVdcStorageProfileType();
            schemaObject.id = this.Id;
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;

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

            // A null Enabled sets the Specified flag to false, so the element is left out of the
            // output rather than sent as false.
            if (this.Enabled.HasValue)
            {
                schemaObject.Enabled = this.Enabled.Value;
                schemaObject.EnabledSpecified = true;
            }
            else
            {
                schemaObject.EnabledSpecified = false;
            }

            schemaObject.Units = this.Units;
            // Capacity values follow the same rule: a null value means not sent, never zero.
            if (this.CapacityTotal.HasValue)
            {
                schemaObject.CapacityTotal = this.CapacityTotal.Value;
                schemaObject.CapacityTotalSpecified = true;
            }
            else
            {
                schemaObject.CapacityTotalSpecified = false;
            }

            if (this.CapacityUsed.HasValue)
            {
                schemaObject.CapacityUsed = this.CapacityUsed.Value;
                schemaObject.CapacityUsedSpecified = true;
            }
            else
            {
                schemaObject.CapacityUsedSpecified = false;
            }

            if (this.VimStorageProfile != null)
            {
                schemaObject.VimStorageProfile = (VimObjectRefType)this.VimStorageProfile.GetSchemaObject();
            }

            return schemaObject;
        }

        /// <summary>
        /// Updates View objec with the data from corresponding data type object in server
        /// </summary>
        public override void UpdateViewData()
        {
            VMWProviderVdcStorageProfileType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.GetForObject<VMWProviderVdcStorageProfileType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            PopulateFromSchemaObject(schemaObjectData, Client);
        }

        /// <summary>
        /// Gets the retrieval meta uri to fetch the current object from server
        /// </summary>
        protected internal override string GetRetrievalMetaUri()
        {
            // The {id} placeholder is filled in from the object's id to build the URL used to
            // fetch the object again.
            return "/admin/extension/pvdcStorageProfile/{id}";
        }

        /// <summary>
        /// Updates Server data with the data from corresponding View Object
        /// </summary>
        /// <returns>Returns View object created from the server data</returns>
        public VMWProviderVdcStorageProfile UpdateServerData()
        {
            VMWProviderVdcStorageProfileType requestSchemaObjectData = (VMWProviderVdcStorageProfileType)GetSchemaObject();
            // Lets the base type adjust the request body before it is serialized.
            BeforeUpdateServerData(requestSchemaObjectData);

            // The request body and the response are both read and written with the client's own
            // message converters, so they use the same format as the other calls.
            var requestData = new HttpEntityRequestCallback(requestSchemaObjectData, typeof(VMWProviderVdcStorageProfileType), this.Client.RestClient.MessageConverters);
            var responseExtractor = new MessageConverterResponseExtractor<VMWProviderVdcStorageProfileType>(this.Client.RestClient.MessageConverters);

            VMWProviderVdcStorageProfileType schemaResponseData;
            try
            {
                schemaResponseData = Client.RestClient.Execute<VMWProviderVdcStorageProfileType>(this.Href, HttpMethod.PUT, requestData, responseExtractor);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            VMWProviderVdcStorageProfile responseViewData = new VMWProviderVdcStorageProfile(schemaResponseData, Client);
            return responseViewData;
        }
    }
}
