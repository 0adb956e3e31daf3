using System;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Password lockout policy of an organization; all three values are plain value types, always
   /// written and always read.
   /// </summary>
   public class OrgPasswordPolicySettings : Resource {
      private Boolean _accountLockoutEnabled;
      private Int32 _invalidLoginsBeforeLockout;
      private Int32 _accountLockoutIntervalMinutes;
        
      internal OrgPasswordPolicySettings(Schema.OrgPasswordPolicySettingsType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Unlike the operation limits, every field is overwritten on refresh, since the schema has
      /// no Specified flags here.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         Schema.OrgPasswordPolicySettingsType data = (Schema.OrgPasswordPolicySettingsType)schemaObjectData;
         _accountLockoutEnabled = data.AccountLockoutEnabled;
         _invalidLoginsBeforeLockout = data.InvalidLoginsBeforeLockout;
         _accountLockoutIntervalMinutes = data.AccountLockoutIntervalMinutes;
         AfterUpdateFromServer();
      }
      /// <param name="href">URL to the resource.</param>
      /// <param name="client">Client object used for making API calls.</param>
      
      // The primary constructor.
      public OrgPasswordPolicySettings(string href, CloudClient client) : base(href, client) {}
      /// <summary>
      /// The constructor use to create new objects. 
      /// This constructor should not be used if
      /// the new object has a URL.  Use the main constructor instead.
      /// Most New objects are created this way.
      /// </summary>      
      public OrgPasswordPolicySettings() {
      }
      public Boolean AccountLockoutEnabled {
         get {
            return _accountLockoutEnabled;
         }
         set {
            _accountLockoutEnabled = value;
         }
      }
      public Int32 InvalidLoginsBeforeLockout {
         get {
            return _invalidLoginsBeforeLockout;
         }
         set {
            _invalidLoginsBeforeLockout = value;
         }
      }
      public Int32 AccountLockoutIntervalMinutes {
         get {
            return _accountLockoutIntervalMinutes;
         }
         set {
            _accountLockoutIntervalMinutes = value;
         }
      }

      internal override object GetSchemaObject() {
         Schema.OrgPasswordPolicySettingsType schemaObject = new Schema.OrgPasswordPolicySettingsType();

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
         // Always sent, so a value left at its default of false or 0 is written to the server as
         // such.
         schemaObject.AccountLockoutEnabled = this.AccountLockoutEnabled;
         schemaObject.InvalidLoginsBeforeLockout = this.InvalidLoginsBeforeLockout;
         schemaObject.AccountLockoutIntervalMinutes = this.AccountLockoutIntervalMinutes;
         return schemaObject;
      }

      // Updates from server.
      public override void UpdateViewData() {
         Schema.OrgPasswordPolicySettingsType updateResult;
      
         try {
            updateResult = Client.RestClient.GetForObject<Schema.OrgPasswordPolicySettingsType>(GetHref());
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
      public OrgPasswordPolicySettings UpdateServerData() {
         // A view made with the parameterless constructor has no Href, and the PUT then goes to a
         // null address.
         Schema.OrgPasswordPolicySettingsType schemaObject = (Schema.OrgPasswordPolicySettingsType) this.GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = 
            new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, 
            typeof(Schema.OrgPasswordPolicySettingsType), this.Client.RestClient.MessageConverters);

         Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.OrgPasswordPolicySettingsType> responseExtractor = 
            new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Schema.OrgPasswordPolicySettingsType>(this.Client.RestClient.MessageConverters);

         Schema.OrgPasswordPolicySettingsType results;
         try {
            results = Client.RestClient.Execute<Schema.OrgPasswordPolicySettingsType>
               (this.Href, Spring.Http.HttpMethod.PUT, requestCallback,
               responseExtractor);
         } 
         catch(Exception ex) {
            throw ExceptionUtil.ConvertException(ex, this.Client);            
         }
         
         // Returns a new view built from the server reply; this instance stays unchanged.
         OrgPasswordPolicySettings newView = new OrgPasswordPolicySettings(results, this.Client);
         return newView;
      }
      
   }
}
