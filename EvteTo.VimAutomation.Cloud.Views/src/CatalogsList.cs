/*
 * Holds a list of catalog references and converts it between Reference views and CatalogsListType.
 * PopulateFromSchemaObject reads the schema list into views and calls AfterUpdateFromServer when
 * done. GetSchemaObject writes the views back together with the inherited extensions and extra
 * attributes. Nothing here talks to the server.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class CatalogsList : VCloudExtensible
   {
      #region Constructors

      internal CatalogsList(schema.CatalogsListType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// The cast requires a CatalogsListType, and any other type throws InvalidCastException.
      /// References keep their order, so entry i of CatalogReference comes from entry i of the
      /// schema list.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CatalogsListType  schemaObject = (schema.CatalogsListType) schemaObjectData;

         if (schemaObject.CatalogReference != null) {
            _catalogReference = new Reference[ schemaObject.CatalogReference.Length ];
            for (int i = 0; i < schemaObject.CatalogReference.Length; i++) {
               _catalogReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.CatalogReference[i], client);
            }
         }

         AfterUpdateFromServer();
      }

      public CatalogsList()
      {
      }
   
      public Reference[] CatalogReference
      {
         get { return _catalogReference; }
         set { _catalogReference = value; }
      }

      /// <summary>
      /// A null list stays unset in the output. Otherwise each reference is converted by its own
      /// GetSchemaObject and cast to ReferenceType.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CatalogsListType schemaObject = new schema.CatalogsListType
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
         if (CatalogReference != null)
         {
            schemaObject.CatalogReference = new schema.ReferenceType[CatalogReference.Length];
            for (int i = 0; i < CatalogReference.Length; i++)
            {
               schemaObject.CatalogReference[i] = (schema.ReferenceType)CatalogReference[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      #endregion

      #region Private fields
      private Reference[] _catalogReference;
      #endregion
   }
}
