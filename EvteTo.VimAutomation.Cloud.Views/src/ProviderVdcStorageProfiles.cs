/*
 * Holds the storage profile list of a provider VDC as Reference views, along with extension data.
 * PopulateFromSchemaObject converts the schema's ProviderVdcStorageProfile array to Reference
 * views one by one. GetSchemaObject converts them back to ReferenceType elements in the same
 * order. ProviderVdc keeps an instance of this class in its StorageProfiles property; there is no
 * href or refresh here.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdcStorageProfiles type [created by XML schema editor for type providerVdcStorageProfilesType].
   /// </summary>
   public class ProviderVdcStorageProfiles : VCloudExtensible
   {
      #region Fields
      
      /// <summary>
      /// Each element is a reference, not a full ProviderVdcStorageProfile view. The array is null
      /// when the schema object carried none.
      /// </summary>
      private Reference[] _providerVdcStorageProfile;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdcStorageProfiles(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcStorageProfilesType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcStorageProfilesType value = (ProviderVdcStorageProfilesType)schemaObjectData;
         
         // A null schema array leaves the field unchanged; an empty one gives an empty array.
         // Index order is kept.
         if ((value.ProviderVdcStorageProfile != null))
         {
            _providerVdcStorageProfile = new Reference[value.ProviderVdcStorageProfile.Length];
            for (int index = 0; (index < value.ProviderVdcStorageProfile.Length); index = (index + 1))
            {
               _providerVdcStorageProfile[index] = SchemaConvertable.ConvertFromSchemaObject<Reference>(value.ProviderVdcStorageProfile[index], client);
            }
         }
         
         // Runs after the array is fully built.
         AfterUpdateFromServer();
      }
      
      public ProviderVdcStorageProfiles() : base()
      {
      }

      #endregion

      #region Properties
      
      #endregion
      
      #region Public Properties
      
      public Reference[] ProviderVdcStorageProfile
      {
         get
         {
            return _providerVdcStorageProfile;
         }
         
         set
         {
            this._providerVdcStorageProfile = value;
         }
      }
      
      #endregion
      
      #region Methods
      
      /// <summary>
      /// Copies only AnyAttr, the extensions and the references.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcStorageProfilesType schemaObject = new ProviderVdcStorageProfilesType();
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            
            for (int index = 0; (index < this.VCloudExtension.Length); index = (index + 1))
            {
               schemaObject.VCloudExtension[index] = ((VCloudExtensionType)(VCloudExtension[index].GetSchemaObject()));
            }
         }
         
         // A null property leaves the schema field unset. Each element must be non-null, since its
         // GetSchemaObject result is cast to ReferenceType.
         if ((ProviderVdcStorageProfile != null))
         {
            schemaObject.ProviderVdcStorageProfile = new ReferenceType[ProviderVdcStorageProfile.Length];
            
            for (int index = 0; (index < ProviderVdcStorageProfile.Length); index = (index + 1))
            {
               schemaObject.ProviderVdcStorageProfile[index] = ((ReferenceType)(ProviderVdcStorageProfile[index].GetSchemaObject()));
            }
         }
         return schemaObject;
      }
      
      #region Operations
      
      #endregion
      
      #endregion
   }
}
