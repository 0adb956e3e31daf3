/*
 * Describes a load balancer pool, with its identity, service ports, members, operational state and
 * error details, and maps it to and from LoadBalancerPoolType. PopulateFromSchemaObject fills the
 * fields from server data, and GetSchemaObject rebuilds the schema object, converting each port
 * and member through its own view class. Operational is the only optional value type. The schema
 * carries it as a bool plus an OperationalSpecified flag, which the XmlSerializer uses to decide
 * whether to emit the element, and the view folds that pair into a nullable bool.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LoadBalancerPool:VCloudExtensible{
      
      private string _id;
      
      private string _name;
      
      private string _description;
      
      private LBPoolServicePort[] _servicePort;
      
      private LBPoolMember[] _member;
      
      /// <summary>
      /// Null means the flag was not specified, while true and false are both actual values.
      /// </summary>
      private System.Nullable<bool> _operational;
      
      private string _errorDetails;
      
      internal LoadBalancerPool(LoadBalancerPoolType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// The arrays are rebuilt only when the source carries them, and Operational is set only when
      /// OperationalSpecified is true. On a refresh, any missing part therefore keeps its earlier
      /// value and is not reset to null. ErrorDetails is always overwritten, even with null.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LoadBalancerPoolType source = ((LoadBalancerPoolType)(schemaObjectData));
         this._id = source.Id;
         this._name = source.Name;
         this._description = source.Description;
         if ((source.ServicePort != null)) {
            this._servicePort = new LBPoolServicePort[source.ServicePort.Length];
            for (int i = 0; (i < source.ServicePort.Length); i++) {
               this._servicePort[i] = SchemaConvertable.ConvertFromSchemaObject<LBPoolServicePort>(source.ServicePort[i], client);
            }
         }
         if ((source.Member != null)) {
            this._member = new LBPoolMember[source.Member.Length];
            for (int i = 0; (i < source.Member.Length); i++) {
               this._member[i] = SchemaConvertable.ConvertFromSchemaObject<LBPoolMember>(source.Member[i], client);
            }
         }
         if (source.OperationalSpecified) {
            this._operational = new System.Nullable<bool>(source.Operational);
         }
         this._errorDetails = source.ErrorDetails;
         this.AfterUpdateFromServer();
      }
      
      public LoadBalancerPool() : 
            base() {
      }
      
      public string Id {
         get {
            return this._id;
         }
         set {
            this._id = value;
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
      
      public LBPoolServicePort[] ServicePort {
         get {
            return this._servicePort;
         }
         set {
            this._servicePort = value;
         }
      }
      
      public LBPoolMember[] Member {
         get {
            return this._member;
         }
         set {
            this._member = value;
         }
      }
      
      public System.Nullable<bool> Operational {
         get {
            return this._operational;
         }
         set {
            this._operational = value;
         }
      }
      
      public string ErrorDetails {
         get {
            return this._errorDetails;
         }
         set {
            this._errorDetails = value;
         }
      }
      
      /// <summary>
      /// AnyAttr and extension data are written before the pool's own fields. The array loops keep
      /// length and order, so two members become a two-element LBPoolMemberType array.
      /// </summary>
      internal override object GetSchemaObject() {
         LoadBalancerPoolType result = new LoadBalancerPoolType();
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         result.Id =  Id;
         result.Name =  Name;
         result.Description =  Description;
         if ((this.ServicePort != null)) {
            result.ServicePort = new LBPoolServicePortType[ServicePort.Length];
            for (int i = 0; (i < ServicePort.Length); i = (i + 1)) {
               result.ServicePort[i] = ((LBPoolServicePortType)(this.ServicePort[i].GetSchemaObject()));
            }
         }
         if ((this.Member != null)) {
            result.Member = new LBPoolMemberType[Member.Length];
            for (int i = 0; (i < Member.Length); i = (i + 1)) {
               result.Member[i] = ((LBPoolMemberType)(this.Member[i].GetSchemaObject()));
            }
         }
         // Operational = false gives Operational false with OperationalSpecified true, so the
         // element is still sent. Only null clears the flag, and then Operational stays at its
         // default.
         if ((Operational != null)) {
            result.Operational =  Operational.Value;
            result.OperationalSpecified = true;
         }
         else {
            result.OperationalSpecified = false;
         }
         result.ErrorDetails =  ErrorDetails;
         return result;
      }
   }
}
