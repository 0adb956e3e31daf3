/*
 * Carries the storage profile references of a catalog and maps them to and from
 * CatalogStorageProfilesType. Each schema reference becomes a Reference view on read. Each view
 * goes back through its own GetSchemaObject on write, alongside the inherited extensions and extra
 * attributes. Only data conversion happens here, with no REST calls.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class CatalogStorageProfiles : VCloudExtensible
   {
      #region Constructors

      internal CatalogStorageProfiles(schema.CatalogStorageProfilesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// Fills the base fields, then converts each VdcStorageProfile entry in order into a new
      /// array of equal length. AfterUpdateFromServer runs only after that array is set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CatalogStorageProfilesType  schemaObject = (schema.CatalogStorageProfilesType) schemaObjectData;

         if (schemaObject.VdcStorageProfile != null) {
            _vdcStorageProfile = new Reference[ schemaObject.VdcStorageProfile.Length ];
            for (int i = 0; i < schemaObject.VdcStorageProfile.Length; i++) {
               _vdcStorageProfile[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VdcStorageProfile[i], client);
            }
         }

         AfterUpdateFromServer();
      }

      public CatalogStorageProfiles()
      {
      }
   
      public Reference[] VdcStorageProfile
      {
         get { return _vdcStorageProfile; }
         set { _vdcStorageProfile = value; }
      }

      /// <summary>
      /// Creates a new schema object. A null VdcStorageProfile leaves the schema array unset, while
      /// one holding three references yields three ReferenceType entries.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CatalogStorageProfilesType schemaObject = new schema.CatalogStorageProfilesType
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
         if (VdcStorageProfile != null) {
            schemaObject.VdcStorageProfile = new schema.ReferenceType[VdcStorageProfile.Length];
            for (int i = 0; i < VdcStorageProfile.Length; i++)
            {
               schemaObject.VdcStorageProfile[i] = (schema.ReferenceType)VdcStorageProfile[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      #endregion

      #region Private fields
      private Reference[] _vdcStorageProfile;
      #endregion
   }
}
