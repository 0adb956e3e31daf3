/*
 * Pairs a disk instance id with a storage profile reference as a VCloudExtensible view and
 * converts between it and an ImportedDiskType. The id maps to the schema's lowercase instanceId
 * member. The storage profile is converted through the Reference view on load and back to
 * ReferenceType on save.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class ImportedDisk : VCloudExtensible
   {
      #region Fields

      private string _instanceId;
      private Reference _vdcStorageProfile;

      #endregion Fields

      #region Properties

      public string InstanceId {
       get { return _instanceId; }
         set { _instanceId = value; }
      }

      public Reference VdcStorageProfile {
       get { return _vdcStorageProfile; }
         set { _vdcStorageProfile = value; }
      }

      #endregion Properties

      #region Methods

      internal ImportedDisk(SchemaObject.ImportedDiskType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Base fields come first, then the id and the reference converted with the same client, and
      /// then AfterUpdateFromServer.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.ImportedDiskType) schemaObjectData;
         InstanceId = convertedSchemaObject.instanceId;
         VdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(convertedSchemaObject.VdcStorageProfile, client);
         AfterUpdateFromServer();
      }

      public ImportedDisk() {}
      
      /// <summary>
      /// Writes the id, extra attributes and extensions. A null extension array is left unset;
      /// otherwise each element is converted into a new array of the same length.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.ImportedDiskType();
         returnValue.instanceId = InstanceId;
         returnValue.AnyAttr = (XmlAttribute[])AnyAttr;
         if (VCloudExtension != null)         
         {
            returnValue.VCloudExtension = new SchemaObject.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++) {
               returnValue.VCloudExtension[i] = (SchemaObject.VCloudExtensionType) VCloudExtension[i].GetSchemaObject();
            }
         }
         // The storage profile is included only when it is set.
         if (VdcStorageProfile != null)         
         {
            returnValue.VdcStorageProfile = (SchemaObject.ReferenceType) VdcStorageProfile.GetSchemaObject();
         }
         return returnValue;
      }

      #endregion Methods
   }
}
