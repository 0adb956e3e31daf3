/*
 * Describes one load balancer virtual server, with its flags, addressing, service profiles, pool
 * and vendor templates, and maps it to and from LoadBalancerVirtualServerType.
 * PopulateFromSchemaObject fills the view from server data and GetSchemaObject reverses it,
 * converting nested profiles, templates and the interface through their own view classes. The two
 * optional booleans follow the XmlSerializer Specified pattern and are held as nullable bools, so
 * null stands for a value that was left out. Pool is kept as a plain string, not as a
 * LoadBalancerPool view.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LoadBalancerVirtualServer:VCloudExtensible{
      
      private System.Nullable<bool> _isEnabled;
      
      private string _name;
      
      private string _description;
      
      private Reference _interface;
      
      private string _ipAddress;
      
      private LBVirtualServerServiceProfile[] _serviceProfile;
      
      private System.Nullable<bool> _logging;
      
      /// <summary>
      /// This string is copied as it is from the schema, and nothing in this class resolves it to
      /// an entry of any pool array.
      /// </summary>
      private string _pool;
      
      private VendorTemplate[] _loadBalancerTemplates;
      
      internal LoadBalancerVirtualServer(LoadBalancerVirtualServerType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// IsEnabled and Logging are assigned only when their Specified flag is set, and the arrays
      /// only when they are present, so on a refresh those fields keep their earlier values if the
      /// source omits them. Name, Description, IpAddress and Pool are always overwritten.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LoadBalancerVirtualServerType source = ((LoadBalancerVirtualServerType)(schemaObjectData));
         if (source.IsEnabledSpecified) {
            this._isEnabled = new System.Nullable<bool>(source.IsEnabled);
         }
         this._name = source.Name;
         this._description = source.Description;
         // The interface reference goes to ConvertFromSchemaObject without a null check, unlike
         // the arrays around it.
         this._interface = SchemaConvertable.ConvertFromSchemaObject<Reference>(source.Interface, client);
         this._ipAddress = source.IpAddress;
         if ((source.ServiceProfile != null)) {
            this._serviceProfile = new LBVirtualServerServiceProfile[source.ServiceProfile.Length];
            for (int i = 0; (i < source.ServiceProfile.Length); i++) {
               this._serviceProfile[i] = SchemaConvertable.ConvertFromSchemaObject<LBVirtualServerServiceProfile>(source.ServiceProfile[i], client);
            }
         }
         if (source.LoggingSpecified) {
            this._logging = new System.Nullable<bool>(source.Logging);
         }
         this._pool = source.Pool;
         if ((source.LoadBalancerTemplates != null)) {
            this._loadBalancerTemplates = new VendorTemplate[source.LoadBalancerTemplates.Length];
            for (int i = 0; (i < source.LoadBalancerTemplates.Length); i++) {
               this._loadBalancerTemplates[i] = SchemaConvertable.ConvertFromSchemaObject<VendorTemplate>(source.LoadBalancerTemplates[i], client);
            }
         }
         this.AfterUpdateFromServer();
      }
      
      public LoadBalancerVirtualServer() : 
            base() {
      }
      
      public System.Nullable<bool> IsEnabled {
         get {
            return this._isEnabled;
         }
         set {
            this._isEnabled = value;
         }
      }
      
      public string Name {
         get {
            return this._name;
         }
         set {
            this._name = value;
         }
      }
      
      public string Description {
         get {
            return this._description;
         }
         set {
            this._description = value;
         }
      }
      
      public Reference Interface {
         get {
            return this._interface;
         }
         set {
            this._interface = value;
         }
      }
      
      public string IpAddress {
         get {
            return this._ipAddress;
         }
         set {
            this._ipAddress = value;
         }
      }
      
      public LBVirtualServerServiceProfile[] ServiceProfile {
         get {
            return this._serviceProfile;
         }
         set {
            this._serviceProfile = value;
         }
      }
      
      public System.Nullable<bool> Logging {
         get {
            return this._logging;
         }
         set {
            this._logging = value;
         }
      }
      
      public string Pool {
         get {
            return this._pool;
         }
         set {
            this._pool = value;
         }
      }
      
      public VendorTemplate[] LoadBalancerTemplates {
         get {
            return this._loadBalancerTemplates;
         }
         set {
            this._loadBalancerTemplates = value;
         }
      }
      
      /// <summary>
      /// After AnyAttr and the extensions, the fields are written in the same order that
      /// PopulateFromSchemaObject reads them.
      /// </summary>
      internal override object GetSchemaObject() {
         LoadBalancerVirtualServerType result = new LoadBalancerVirtualServerType();
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         // Example: IsEnabled = true gives IsEnabled true and IsEnabledSpecified true. A null
         // value sets only the flag to false, so the serializer drops the element.
         if ((IsEnabled != null)) {
            result.IsEnabled =  IsEnabled.Value;
            result.IsEnabledSpecified = true;
         }
         else {
            result.IsEnabledSpecified = false;
         }
         result.Name =  Name;
         result.Description =  Description;
         // Interface is converted only when it is set; otherwise result.Interface stays null.
         if ((Interface != null)) {
            result.Interface = ((ReferenceType)(Interface.GetSchemaObject()));
         }
         result.IpAddress =  IpAddress;
         if ((this.ServiceProfile != null)) {
            result.ServiceProfile = new LBVirtualServerServiceProfileType[ServiceProfile.Length];
            for (int i = 0; (i < ServiceProfile.Length); i = (i + 1)) {
               result.ServiceProfile[i] = ((LBVirtualServerServiceProfileType)(this.ServiceProfile[i].GetSchemaObject()));
            }
         }
         // Logging follows the same rule: a null value clears LoggingSpecified, while false is
         // sent with the flag set.
         if ((Logging != null)) {
            result.Logging =  Logging.Value;
            result.LoggingSpecified = true;
         }
         else {
            result.LoggingSpecified = false;
         }
         result.Pool =  Pool;
         // Each template becomes one VendorTemplateType at the same index, so the array length is
         // preserved.
         if ((this.LoadBalancerTemplates != null)) {
            result.LoadBalancerTemplates = new VendorTemplateType[LoadBalancerTemplates.Length];
            for (int i = 0; (i < LoadBalancerTemplates.Length); i = (i + 1)) {
               result.LoadBalancerTemplates[i] = ((VendorTemplateType)(this.LoadBalancerTemplates[i].GetSchemaObject()));
            }
         }
         return result;
      }
   }
}
