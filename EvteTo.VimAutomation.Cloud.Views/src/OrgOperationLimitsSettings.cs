/*
 * Holds an organization's operation limit settings as three optional integers and converts them to
 * and from the generated schema type. Server data comes in through the internal constructor or
 * UpdateViewData, and both go through PopulateFromSchemaObject. GetSchemaObject builds the
 * outgoing schema object, which UpdateServerData sends with an HTTP PUT, and the reply becomes a
 * fresh view. A null property stands for a limit the schema marks as not specified, so each value
 * travels with its Specified flag in both directions.
 */
using System;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public class OrgOperationLimitsSettings : Resource {
      /// <summary>
      /// A null in any of these three fields means the limit was not received as specified, or the
      /// caller cleared it; GetSchemaObject turns null into a false Specified flag.
      /// </summary>
      private Nullable<int> _consolesPerVmLimit;
      private Nullable<int> _operationsPerUser;
      private Nullable<int> _operationsPerOrg;
        
      /// <summary>
      /// The base construction runs first, and then this class's fields are filled from the same
      /// schema object.
      /// </summary>
      internal OrgOperationLimitsSettings(Schema.OrgOperationLimitsSettingsType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Reads each limit only when its Specified flag is set. A false flag leaves the field as it
      /// was, so when UpdateViewData repopulates an existing view, a limit missing from the reply
      /// keeps its earlier value. The base call comes first so shared resource data is set before
      /// AfterUpdateFromServer is called at the end.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         Schema.OrgOperationLimitsSettingsType data = (Schema.OrgOperationLimitsSettingsType)schemaObjectData;
         if (data.ConsolesPerVmLimitSpecified) {
            _consolesPerVmLimit = data.ConsolesPerVmLimit;
         }
         if (data.OperationsPerUserSpecified) {
            _operationsPerUser = data.OperationsPerUser;
         }
         if (data.OperationsPerOrgSpecified) {
            _operationsPerOrg = data.OperationsPerOrg;
         }
         AfterUpdateFromServer();
      }
      /// <param name="href">URL to the resource.</param>
      /// <param name="client">Client object used for making API calls.</param>
      
      // The primary constructor.
      public OrgOperationLimitsSettings(string href, CloudClient client) : base(href, client) {}
      /// <summary>
      /// The constructor use to create new objects. 
      /// This constructor should not be used if
      /// the new object has a URL.  Use the main constructor instead.
      /// Most New objects are created this way.
      /// </summary>      
      public OrgOperationLimitsSettings() {
      }
      public Nullable<int> ConsolesPerVmLimit {
         get {
            return _consolesPerVmLimit;
         }
         set {
            _consolesPerVmLimit = value;
         }
      }
      public Nullable<int> OperationsPerUser {
         get {
            return _operationsPerUser;
         }
         set {
            _operationsPerUser = value;
         }
      }
      public Nullable<int> OperationsPerOrg {
         get {
            return _operationsPerOrg;
         }
         set {
            _operationsPerOrg = value;
         }
      }

      /// <summary>
      /// Copies the type, href, extra attributes, extensions and links from the base resource,
      /// converting each extension and link through its own GetSchemaObject, and then writes the
      /// three limits.
      /// </summary>
      internal override object GetSchemaObject() {
         Schema.OrgOperationLimitsSettingsType schemaObject = new Schema.OrgOperationLimitsSettingsType();

         schemaObject.type = this.Type;
         schemaObject.href = this.Href;
         schemaObject.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null) {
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
         // For example, a ConsolesPerVmLimit of 4 gives schema ConsolesPerVmLimit 4 with the flag
         // true. A null sets only the flag to false and leaves the schema field at its default,
         // which marks it as not specified.
         if (ConsolesPerVmLimit.HasValue) {
            schemaObject.ConsolesPerVmLimit = ConsolesPerVmLimit.Value;
            schemaObject.ConsolesPerVmLimitSpecified = true;
         }
         else {
            schemaObject.ConsolesPerVmLimitSpecified = false;
         }        
         if (OperationsPerUser.HasValue) {
            schemaObject.OperationsPerUser = OperationsPerUser.Value;
            schemaObject.OperationsPerUserSpecified = true;
         }
         else {
            schemaObject.OperationsPerUserSpecified = false;
         }        
         if (OperationsPerOrg.HasValue) {
            schemaObject.OperationsPerOrg = OperationsPerOrg.Value;
            schemaObject.OperationsPerOrgSpecified = true;
         }
         else {
            schemaObject.OperationsPerOrgSpecified = false;
         }        
         return schemaObject;
      }

      // Updates from server.
      public override void UpdateViewData() {
         Schema.OrgOperationLimitsSettingsType updateResult;
      
         // Fetches the current state from this view's href and repopulates this same instance. Any
         // failure of the request is rethrown as the exception that ExceptionUtil builds for this
         // client.
         try {
            updateResult = Client.RestClient.GetForObject<Schema.OrgOperationLimitsSettingsType>(GetHref());
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
         
         PopulateFromSchemaObject(updateResult, this.Client);
      }


      // Update with the return value to update view.
      /// <summary>
      /// Saves this data to the server.  This may affect the server
      /// data. Check the documentation for the method to 
      /// determine exactly what the affects are. This method returns 
      /// a new view data object from the server.  It is the simplest way to 
      /// perform an update and refresh the updated data.
      /// </summary>
      public OrgOperationLimitsSettings UpdateServerData() {
         // Serializes this view's current data, passes it to BeforeUpdateServerData and PUTs it to
         // Href. Both the request body and the reply are converted with the client's message
         // converters.
         Schema.OrgOperationLimitsSettingsType schemaObject = (Schema.OrgOperationLimitsSettingsType) this.GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = 
            new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, 
            typeof(Schema.OrgOperationLimitsSettingsType), this.Client.RestClient.MessageConverters);

         Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.OrgOperationLimitsSettingsType> responseExtractor = 
            new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.OrgOperationLimitsSettingsType>(this.Client.RestClient.MessageConverters);

         Schema.OrgOperationLimitsSettingsType results;
         try {
            results = Client.RestClient.Execute<Schema.OrgOperationLimitsSettingsType>
               (this.Href, Spring.Http.HttpMethod.PUT, requestCallback,
               responseExtractor);
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
         
         // The reply becomes a new view and this instance is not refreshed, so callers who want
         // the server's result must use the returned object.
         OrgOperationLimitsSettings newView = new OrgOperationLimitsSettings(results, this.Client);
         return newView;
      }
      
   }
}
