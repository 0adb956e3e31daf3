/*
 * Carries import parameters: a datastore reference string, a source path, the SourceMove flag, and
 * references to a vdc, a catalog and a storage profile. On load, each nested reference from an
 * ImportMediaParamsType is converted into a Reference view with the same client. GetSchemaObject
 * turns the non-null references back into ReferenceType and copies the name, description,
 * attributes and extensions inherited from Params.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class ImportMediaParams : Params
   {
      #region Fields

      /// <summary>
      /// Maps to the schema's lowercase sourceMove member; it defaults to false.
      /// </summary>
      private bool _sourceMove;
      private string _datastoreMoRef;
      private string _sourcePath;
      private Reference _vdc;
      private Reference _catalog;
      private Reference _vdcStorageProfile;

      #endregion Fields

      #region Properties

      public bool SourceMove {
       get { return _sourceMove; }
         set { _sourceMove = value; }
      }

      public string DatastoreMoRef {
       get { return _datastoreMoRef; }
         set { _datastoreMoRef = value; }
      }

      public string SourcePath {
       get { return _sourcePath; }
         set { _sourcePath = value; }
      }

      public Reference Vdc {
       get { return _vdc; }
         set { _vdc = value; }
      }

      public Reference Catalog {
       get { return _catalog; }
         set { _catalog = value; }
      }

      public Reference VdcStorageProfile {
       get { return _vdcStorageProfile; }
         set { _vdcStorageProfile = value; }
      }

      #endregion Properties

      #region Methods

      internal ImportMediaParams(SchemaObject.ImportMediaParamsType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Scalars are copied directly. The three references go through
      /// SchemaConvertable.ConvertFromSchemaObject&lt;Reference&gt; with the same client, after the
      /// base fields are set and before AfterUpdateFromServer.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.ImportMediaParamsType) schemaObjectData;
         SourceMove = convertedSchemaObject.sourceMove;
         DatastoreMoRef = convertedSchemaObject.DatastoreMoRef;
         SourcePath = convertedSchemaObject.SourcePath;
         Vdc = SchemaConvertable.ConvertFromSchemaObject<Reference>(convertedSchemaObject.Vdc, client);
         Catalog = SchemaConvertable.ConvertFromSchemaObject<Reference>(convertedSchemaObject.Catalog, client);
         VdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(convertedSchemaObject.VdcStorageProfile, client);
         AfterUpdateFromServer();
      }

      public ImportMediaParams() {}
      
      /// <summary>
      /// Builds a new ImportMediaParamsType from both inherited and own values. When the extension
      /// array is non-null, it is rebuilt element by element.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.ImportMediaParamsType();
         returnValue.sourceMove = SourceMove;
         returnValue.name = Name;
         returnValue.AnyAttr = (XmlAttribute[])AnyAttr;
         if (VCloudExtension != null)         
         {
            returnValue.VCloudExtension = new SchemaObject.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++) {
               returnValue.VCloudExtension[i] = (SchemaObject.VCloudExtensionType) VCloudExtension[i].GetSchemaObject();
            }
         }
         returnValue.Description = Description;
         returnValue.DatastoreMoRef = DatastoreMoRef;
         returnValue.SourcePath = SourcePath;
         // Each reference is written only when it is set on the view. An unset Vdc, Catalog or
         // VdcStorageProfile leaves the schema member at its default.
         if (Vdc != null)         
         {
            returnValue.Vdc = (SchemaObject.ReferenceType) Vdc.GetSchemaObject();
         }
         if (Catalog != null)         
         {
            returnValue.Catalog = (SchemaObject.ReferenceType) Catalog.GetSchemaObject();
         }
         if (VdcStorageProfile != null)         
         {
            returnValue.VdcStorageProfile = (SchemaObject.ReferenceType) VdcStorageProfile.GetSchemaObject();
         }
         return returnValue;
      }

      #endregion Methods
   }
}
