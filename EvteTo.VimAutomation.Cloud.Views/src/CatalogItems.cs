/*
 * Holds a list of catalog item references and converts it to and from CatalogItemsType.
 * PopulateFromSchemaObject turns each schema reference into a Reference view. GetSchemaObject
 * turns them back, together with the inherited extensions and extra attributes. No REST calls are
 * made here.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class CatalogItems : VCloudExtensible
   {
      #region Constructors

      internal CatalogItems(schema.CatalogItemsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// Casts to CatalogItemsType after the base level is filled. Entries are converted in order,
      /// so index i of CatalogItem matches index i of the schema array, and AfterUpdateFromServer
      /// runs once the array is set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CatalogItemsType  schemaObject = (schema.CatalogItemsType) schemaObjectData;

         if (schemaObject.CatalogItem != null) {
            _catalogItem = new Reference[ schemaObject.CatalogItem.Length ];
            for (int i = 0; i < schemaObject.CatalogItem.Length; i++) {
               _catalogItem[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.CatalogItem[i], client);
            }
         }

         AfterUpdateFromServer();
      }

      public CatalogItems()
      {
      }
   
      public Reference[] CatalogItem
      {
         get { return _catalogItem; }
         set { _catalogItem = value; }
      }

      /// <summary>
      /// Builds a new schema object and leaves null arrays unset. Each Reference is converted
      /// through its own GetSchemaObject, so a list of two references yields a two-element
      /// ReferenceType array.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CatalogItemsType schemaObject = new schema.CatalogItemsType
                                               {
                                                  AnyAttr = this.AnyAttr,     
                                               };
            
         if (VCloudExtension != null) {
            schemaObject.VCloudExtension = new schema.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
            }
         }
         if (CatalogItem != null) {
            schemaObject.CatalogItem = new schema.ReferenceType[CatalogItem.Length];
            for (int i = 0; i < CatalogItem.Length; i++)
            {
               schemaObject.CatalogItem[i] = (schema.ReferenceType)CatalogItem[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      #endregion

      #region Private fields
      private Reference[] _catalogItem;
      #endregion
   }
}
