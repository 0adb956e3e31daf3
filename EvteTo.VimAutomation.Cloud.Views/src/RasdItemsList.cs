using System;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Http;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Virtual hardware item list that can be read from and written back to the server at its href.
    /// </summary>
    public class RasdItemsList : Resource
    {

        #region Fields

        private OvfRASD[] _item;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Filled immediately from a received schema object.
        /// </summary>
        internal RasdItemsList(RasdItemsListType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Holds only the href and client. Data is loaded later by UpdateViewData.
        /// </summary>
        public RasdItemsList(System.String href, CloudClient client)
            : base(href, client)
        {
        }
        
        public RasdItemsList()
            : base()
        {
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// If the incoming Item array is null, the current _item is cleared to null.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            var bound_object = (RasdItemsListType)schemaObjectData;


            if (bound_object.Item != null)
            {
                _item = new OvfRASD[bound_object.Item.Length];
                for (int index = 0; index < bound_object.Item.Length; index++)
                {
                    // Each element is converted separately, so the client array never aliases the
                    // schema array.
                    _item[index] = SchemaConvertable.ConvertFromSchemaObject<OvfRASD>(bound_object.Item[index], client);
                }
            }
            else
            {
                _item = null;
            }
            AfterUpdateFromServer();
        }

        #endregion Methods
        
        #region Properties

        public OvfRASD[] Item { get { return _item; } set { _item = value; } }
        #endregion Properties
        /// <summary>
        /// A null Item property leaves Item null in the payload, while an empty array stays an
        /// empty array.
        /// </summary>
        internal override object GetSchemaObject()
        {
            RasdItemsListType schemaObject = new RasdItemsListType();
            int index;


            schemaObject.type = ((System.String)Type);


            schemaObject.href = ((System.String)Href);


            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])AnyAttr);

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (index = 0; index < this.VCloudExtension.Length; index++)
                {
                    schemaObject.VCloudExtension[index] = (VCloudExtensionType)this.VCloudExtension[index].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (index = 0; index < this.Link.Length; index++)
                {
                    schemaObject.Link[index] = (LinkType)this.Link[index].GetSchemaObject();
                }
            }
            if (Item != null)
            {
                schemaObject.Item = new RASD_Type[Item.Length];
                for (index = 0; index < Item.Length; index++)
                {
                    schemaObject.Item[index] = (RASD_Type)Item[index].GetSchemaObject();
                }
            }
            return schemaObject;
        }

        /// <summary>
        /// Replaces the view's data with a fresh GET of its href. Failures are rethrown in the
        /// client's own exception form, and fields are left as they were.
        /// </summary>
        public override void UpdateViewData()
        {
            RasdItemsListType rasdItemsList;
            try
            {
                rasdItemsList = Client.RestClient.GetForObject<RasdItemsListType>(this.GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            PopulateFromSchemaObject(rasdItemsList, Client);
        }
        /// <summary>
        /// Asynchronously update the data in the RASD items list that is on the server.
        /// </summary>
        /// <remarks>
        /// To get information about the success or failure of this operation, 
        /// use the Status and Error properties of the resulting Task object.
        /// </remarks>
        public Task UpdateServerData_Task()
        {
            // The payload is built from the current properties before the hook runs, so the hook
            // can still adjust it.
            RasdItemsListType rasdItemsListType = (RasdItemsListType)GetSchemaObject();

            // Create an object for writing the payload data.
            BeforeUpdateServerData(rasdItemsListType);
            var request_callback = new HttpEntityRequestCallback(rasdItemsListType, typeof(RasdItemsListType), Client.RestClient.MessageConverters);
            // Create an object for reading the response. We want a Task returned.
            var response_extractor = new MessageConverterResponseExtractor<TaskType>(Client.RestClient.MessageConverters);

            TaskType task;
            try
            {

                // Perform the PUT request.
                task = Client.RestClient.Execute<TaskType>(Href, HttpMethod.PUT, request_callback, response_extractor);
            }
            catch (Exception e)
            {
                // Wraps transport or server errors in the client's exception form. No Task is
                // created in that case.
                throw ExceptionUtil.ConvertException(e, Client);
            }
            // Convert the result.
            Task new_task = new Task(task, Client);
            // And return.
            return new_task;
        }
        /// <summary>
        /// Update the data in the RASD items list that is on the server.
        /// </summary>
        /// <remarks>
        /// This method waits until the server reports success or failure.
        /// </remarks>
        public void UpdateServerData()
        {
            // Blocks until the server task finishes. Its outcome is read from the Task, not from
            // an exception here.
            var task = UpdateServerData_Task();
            task.Wait();
        }
    }
}
