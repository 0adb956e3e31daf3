using System;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Wraps an organization network, adding a network pool reference and the allowed external IP
   /// addresses to the base network data.
   /// </summary>
   public class OrgNetwork : Network {
      private Reference _networkPool;
      private IpAddresses _allowedExternalIpAddresses;
        
      /// <summary>
      /// Populates twice: the base constructor runs first, then this call fills the fields added by
      /// this class.
      /// </summary>
      internal OrgNetwork(Schema.OrgNetworkType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base fields must be filled before the cast, so an object of any other schema type
      /// fails with an invalid cast only after the base state has already changed.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         Schema.OrgNetworkType data = (Schema.OrgNetworkType)schemaObjectData;
         // The converted values replace the current fields on every refresh, so local edits not
         // yet saved are lost.
         _networkPool = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.NetworkPool, client);
         _allowedExternalIpAddresses = SchemaConvertable.ConvertFromSchemaObject<IpAddresses>(data.AllowedExternalIpAddresses, client);
         // Runs last, so it sees every field already filled from the server data.
         AfterUpdateFromServer();
      }
      /// <param name="href">URL to the resource.</param>
      /// <param name="client">Client object used for making API calls.</param>
      
      // The primary constructor.
      public OrgNetwork(string href, CloudClient client) : base(href, client) {}
      /// <summary>
      /// The constructor use to create new objects. 
      /// This constructor should not be used if
      /// the new object has a URL.  Use the main constructor instead.
      /// Most New objects are created this way.
      /// </summary>      
      public OrgNetwork() {
      }
      public Reference NetworkPool {
         get {
            return _networkPool;
         }
         set {
            _networkPool = value;
         }
      }
      public IpAddresses AllowedExternalIpAddresses {
         get {
            return _allowedExternalIpAddresses;
         }
         set {
            _allowedExternalIpAddresses = value;
         }
      }

      /// <summary>
      /// Builds a new schema object from the current view state; views that are null are left out,
      /// so the matching XML elements are not written.
      /// </summary>
      internal override object GetSchemaObject() {
         Schema.OrgNetworkType schemaObject = new Schema.OrgNetworkType();
         schemaObject.id = this.Id;
         schemaObject.name = this.Name;
         schemaObject.type = this.Type;

         schemaObject.operationKey = this.OperationKey;
         schemaObject.href = this.Href;
         schemaObject.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null) {
            // Each extension and link is converted one by one, so the output array has the same
            // length and order as the view array.
            schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];	
            for (int vCloudExtensionCounter = 0; vCloudExtensionCounter < this.VCloudExtension.Length; vCloudExtensionCounter++) {
               schemaObject.VCloudExtension[vCloudExtensionCounter] = (Schema.VCloudExtensionType) this.VCloudExtension[vCloudExtensionCounter].GetSchemaObject();
            }
         }
         if (this.Link != null) {
            schemaObject.Link = new Schema.LinkType[this.Link.Length];	
            for (int LinkCounter = 0; LinkCounter < this.Link.Length; LinkCounter++) {
               schemaObject.Link[LinkCounter] = (Schema.LinkType) this.Link[LinkCounter].GetSchemaObject();
            }
         }
         schemaObject.Description = this.Description;
         if (this.Tasks != null) {
            // Tasks and Configuration are only copied when set, so leaving them null sends no such
            // element in the request.
            schemaObject.Tasks = (Schema.TasksInProgressType) this.Tasks.GetSchemaObject();
         }
         if (this.Configuration != null) {
            schemaObject.Configuration = (Schema.NetworkConfigurationType) this.Configuration.GetSchemaObject();
         }
         if (this.NetworkPool != null) {
            schemaObject.NetworkPool = (Schema.ReferenceType) this.NetworkPool.GetSchemaObject();
         }
         if (this.AllowedExternalIpAddresses != null) {
            schemaObject.AllowedExternalIpAddresses = (Schema.IpAddressesType) this.AllowedExternalIpAddresses.GetSchemaObject();
         }
         return schemaObject;
      }

      // Updates from server.
      public override void UpdateViewData() {
         Schema.OrgNetworkType updateResult;
      
         try {
            // Reads the current state with a GET and overwrites every field of this object in
            // place.
            updateResult = Client.RestClient.GetForObject<Schema.OrgNetworkType>(GetHref());
         } 
         catch(Exception ex) {
            // Every failure is rethrown as the client's converted exception, so callers see one
            // exception type whatever the transport error.
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
         
         PopulateFromSchemaObject(updateResult, this.Client);
      }

      
      /// <summary>
      /// Gets the location of the meta data for this object.
      /// </summary>
      /// <returns>Template to the location of the meta data.</returns>
      protected internal override String GetRetrievalMetaUri() {
         return "/network/{id}";
      }


      //Update server data with this object's data
      /// <summary>
      /// Saves this data to the server.  This may affect the server
      /// data. Check the documentation for the method to 
      /// determine exactly what the affects are. This method returns 
      /// an asynchronous task that is used to track the update operation.
      /// </summary>
      /// <returns>Object that callers may use to monitor the
      /// task for the update operation.
      ///</returns>
      public Task UpdateServerData_Task() {
         // The warning is sent before any request, so it appears even when the PUT later fails.
         DeprecationWarningWriter.SendWarningClientSide(
            "This operation is obsolete. It will be removed in a future " +
            "release. For alternatives compatible with future releases, " +
            "check PowerCLI documentations and vCloud API documentation.",
            true);
         Schema.OrgNetworkType schemaObject = (Schema.OrgNetworkType) this.GetSchemaObject();
         // Gets the payload built from the current state before the request is sent.
         BeforeUpdateServerData(schemaObject);
         Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = 
            new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, 
            typeof(Schema.OrgNetworkType), this.Client.RestClient.MessageConverters);

         Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.TaskType> responseExtractor = 
            new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.TaskType>(this.Client.RestClient.MessageConverters);

         Schema.TaskType results;
         try {
            // The PUT returns a task describing the server-side update, not the updated network.
            results = Client.RestClient.Execute<Schema.TaskType>
               (this.Href, Spring.Http.HttpMethod.PUT, requestCallback,
               responseExtractor);
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
         
         // The task wrapper is returned at once; this object's fields are not refreshed when the
         // task ends.
         Task updateObj = new Task(results, this.Client);
         return updateObj;
      }


      // Update with the return value to update view.
      /// <summary>
      /// Saves this data to the server.  This may affect the server
      /// data. Check the documentation for the method to 
      /// determine exactly what the affects are. This method returns 
      /// a new view data object from the server.  It is the simplest way to 
      /// perform an update and refresh the updated data.
      /// </summary>
      public void UpdateServerData() {
         // Blocks until the server task ends, but does not reload this object; call UpdateViewData
         // afterwards to see the new state.
         Task updateTask = UpdateServerData_Task();
         updateTask.Wait();
      }

      /// <summary>
      /// Fetches the allocatedAddresses child of this network; the double cast throws an invalid
      /// cast if the client returns any other view type.
      /// </summary>
      public virtual AllocatedIpAddresses GetAllocatedAddresses() {
         String loc = CommonUtils.BuildUrl(this.Href,
                                           "/allocatedAddresses");
         try {
            return (AllocatedIpAddresses) (Object) this.Client.GetView(loc);
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
      }
      /// <summary>
      /// Same pattern as above for the metadata child resource.
      /// </summary>
      public virtual Metadata GetMetadata() {
         String loc = CommonUtils.BuildUrl(this.Href,
                                           "/metadata");
         try {
            return (Metadata) (Object) this.Client.GetView(loc);
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
      }
   }
}
