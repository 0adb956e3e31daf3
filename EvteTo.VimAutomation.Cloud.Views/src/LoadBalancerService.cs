/*
 * Extends the network service view with arrays of pools and virtual servers and maps them to and
 * from LoadBalancerServiceType. Each nested pool and virtual server is converted through its own
 * view class, so a full round trip reaches down to their ports, members and profiles. IsEnabled is
 * inherited from the base class, but this class writes it when it builds the schema object.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LoadBalancerService:NetworkService{
      
      private LoadBalancerPool[] _pool;
      
      private LoadBalancerVirtualServer[] _virtualServer;
      
      internal LoadBalancerService(LoadBalancerServiceType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// The base call runs first. Pool and VirtualServer are replaced only when they are present
      /// in the source, so a response that lacks either one keeps the previous array.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LoadBalancerServiceType source = ((LoadBalancerServiceType)(schemaObjectData));
         if ((source.Pool != null)) {
            this._pool = new LoadBalancerPool[source.Pool.Length];
            for (int i = 0; (i < source.Pool.Length); i++) {
               this._pool[i] = SchemaConvertable.ConvertFromSchemaObject<LoadBalancerPool>(source.Pool[i], client);
            }
         }
         if ((source.VirtualServer != null)) {
            this._virtualServer = new LoadBalancerVirtualServer[source.VirtualServer.Length];
            for (int i = 0; (i < source.VirtualServer.Length); i++) {
               this._virtualServer[i] = SchemaConvertable.ConvertFromSchemaObject<LoadBalancerVirtualServer>(source.VirtualServer[i], client);
            }
         }
         this.AfterUpdateFromServer();
      }
      
      public LoadBalancerService() : 
            base() {
      }
      
      public LoadBalancerPool[] Pool {
         get {
            return this._pool;
         }
         set {
            this._pool = value;
         }
      }
      
      public LoadBalancerVirtualServer[] VirtualServer {
         get {
            return this._virtualServer;
         }
         set {
            this._virtualServer = value;
         }
      }
      
      /// <summary>
      /// The schema object is built from scratch: extension data first, then IsEnabled, then the
      /// two arrays.
      /// </summary>
      internal override object GetSchemaObject() {
         LoadBalancerServiceType result = new LoadBalancerServiceType();
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         // A null IsEnabled clears IsEnabledSpecified, so the XmlSerializer leaves the element
         // out. A value of false is still sent, with the flag set.
         if ((IsEnabled != null)) {
            result.IsEnabled =  IsEnabled.Value;
            result.IsEnabledSpecified = true;
         }
         else {
            result.IsEnabledSpecified = false;
         }
         // Each pool serializes its own contents, so a service with one pool of two members
         // produces a single LoadBalancerPoolType that carries a two-element member array.
         if ((this.Pool != null)) {
            result.Pool = new LoadBalancerPoolType[Pool.Length];
            for (int i = 0; (i < Pool.Length); i = (i + 1)) {
               result.Pool[i] = ((LoadBalancerPoolType)(this.Pool[i].GetSchemaObject()));
            }
         }
         if ((this.VirtualServer != null)) {
            result.VirtualServer = new LoadBalancerVirtualServerType[VirtualServer.Length];
            for (int i = 0; (i < VirtualServer.Length); i = (i + 1)) {
               result.VirtualServer[i] = ((LoadBalancerVirtualServerType)(this.VirtualServer[i].GetSchemaObject()));
            }
         }
         return result;
      }
   }
}
