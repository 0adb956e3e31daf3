/*
 * Wraps the lookup service settings resource, whose only field of its own is the service URL, and
 * maps it to and from LookupServiceSettingsType. Data comes in through the internal constructor or
 * UpdateViewData and passes through PopulateFromSchemaObject. GetSchemaObject builds the outgoing
 * object from the inherited resource fields plus the URL. The href constructor records only the
 * location, and this class leaves the URL null until UpdateViewData runs.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   

   public class LookupServiceSettings:Resource{
      
      private string _lookupServiceUrl;
      
      internal LookupServiceSettings(LookupServiceSettingsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Reads the URL after the base call and then runs AfterUpdateFromServer. Unlike the optional
      /// flags in other views, a missing URL simply overwrites the field with null.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LookupServiceSettingsType source = ((LookupServiceSettingsType)(schemaObjectData));
         this._lookupServiceUrl = source.LookupServiceUrl;
         this.AfterUpdateFromServer();
      }
      
      public LookupServiceSettings(string href, CloudClient client) : 
            base(href, client) {
      }
      
      public LookupServiceSettings() : 
            base() {
      }
      
      public string LookupServiceUrl {
         get {
            return this._lookupServiceUrl;
         }
         set {
            this._lookupServiceUrl = value;
         }
      }
      
      internal override object GetSchemaObject() {
         LookupServiceSettingsType result = new LookupServiceSettingsType();
         result.type =  Type;
         result.href =  Href;
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         if ((this.Link != null)) {
            result.Link = new Schema.LinkType[Link.Length];
            for (int i = 0; (i < Link.Length); i = (i + 1)) {
               result.Link[i] = ((Schema.LinkType)(this.Link[i].GetSchemaObject()));
            }
         }
         result.LookupServiceUrl =  LookupServiceUrl;
         return result;
      }
      
      /// <summary>
      /// A request failure is converted through ExceptionUtil and rethrown before any field is
      /// touched, so the settings keep their earlier values.
      /// </summary>
      public override void UpdateViewData() {
         LookupServiceSettingsType schemaObject = default(LookupServiceSettingsType);
         try {
            schemaObject = Client.RestClient.GetForObject<LookupServiceSettingsType>(GetHref());
         }
         catch (System.Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         this.PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
