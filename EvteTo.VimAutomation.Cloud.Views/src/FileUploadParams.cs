/*
 * Describes a file upload request with an optional size and maps it to and from
 * FileUploadParamsType. Subclasses such as CertificateUpdateParams reuse the size handling and
 * supply their own schema type.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class FileUploadParams : VCloudExtensible
   {
      #region Constructors

      internal FileUploadParams(schema.FileUploadParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// The size is copied only when fileSizeSpecified is set. A schema value of 0 with the flag
      /// cleared therefore leaves FileSize untouched rather than reading 0.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.FileUploadParamsType  schemaObject = (schema.FileUploadParamsType) schemaObjectData;

         if (schemaObject.fileSizeSpecified) {
            _fileSize = schemaObject.fileSize;
         }

         AfterUpdateFromServer();
      }

      public FileUploadParams()
      {
      }
   
      public Nullable<long> FileSize
      {
         get { return _fileSize; }
         set { _fileSize = value; }
      }

      /// <summary>
      /// Emits the extra attributes, the size with its Specified flag, and the extensions. A null
      /// FileSize sets fileSizeSpecified to false, which marks the size as not given instead of
      /// sending 0.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.FileUploadParamsType schemaObject = new schema.FileUploadParamsType
                                                {
                                                   AnyAttr = this.AnyAttr,     
                                                };
            
         if (FileSize != null) {
            schemaObject.fileSize = FileSize.Value;
            schemaObject.fileSizeSpecified = true;
         }
         else {
            schemaObject.fileSizeSpecified = false;
         }
         if (VCloudExtension != null) {
            schemaObject.VCloudExtension = new schema.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      #endregion

      #region Private fields
      private Nullable<long> _fileSize;
      #endregion
   }
}
