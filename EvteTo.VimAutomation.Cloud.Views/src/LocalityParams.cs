/*
 * Holds a list of resource entity references and maps it to and from LocalityParamsType. Each
 * reference is converted one to one through the Reference view class in both directions, and
 * inherited extension data travels with it.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LocalityParams:VCloudExtensible{
      
      private Reference[] _resourceEntity;
      
      internal LocalityParams(LocalityParamsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// After the base call, the reference array is rebuilt only when the source has one. A
      /// missing ResourceEntity keeps the previous array.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LocalityParamsType source = ((LocalityParamsType)(schemaObjectData));
         if ((source.ResourceEntity != null)) {
            this._resourceEntity = new Reference[source.ResourceEntity.Length];
            for (int i = 0; (i < source.ResourceEntity.Length); i++) {
               this._resourceEntity[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(source.ResourceEntity[i], client);
            }
         }
         this.AfterUpdateFromServer();
      }
      
      public LocalityParams() : 
            base() {
      }
      
      public Reference[] ResourceEntity {
         get {
            return this._resourceEntity;
         }
         set {
            this._resourceEntity = value;
         }
      }
      
      /// <summary>
      /// AnyAttr and the extensions go first, then the references at matching indexes, so three
      /// references become a three-element ReferenceType array. A null ResourceEntity leaves the
      /// schema field unset.
      /// </summary>
      internal override object GetSchemaObject() {
         LocalityParamsType result = new LocalityParamsType();
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         if ((this.ResourceEntity != null)) {
            result.ResourceEntity = new ReferenceType[ResourceEntity.Length];
            for (int i = 0; (i < ResourceEntity.Length); i = (i + 1)) {
               result.ResourceEntity[i] = ((ReferenceType)(this.ResourceEntity[i].GetSchemaObject()));
            }
         }
         return result;
      }
   }
}
