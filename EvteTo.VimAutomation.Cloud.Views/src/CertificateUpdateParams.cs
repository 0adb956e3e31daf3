/*
 * Carries the parameters for a certificate upload, built on FileUploadParams with no fields of its
 * own. GetSchemaObject produces a CertificateUpdateParamsType that holds the inherited file size
 * and extensions. The serialized object therefore has the certificate-specific type rather than
 * FileUploadParamsType.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class CertificateUpdateParams : FileUploadParams
   {
      #region Constructors

      internal CertificateUpdateParams(schema.CertificateUpdateParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// The base population already reads the file size, so this level adds nothing and only calls
      /// AfterUpdateFromServer.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CertificateUpdateParamsType  schemaObject = (schema.CertificateUpdateParamsType) schemaObjectData;

         AfterUpdateFromServer();
      }

      public CertificateUpdateParams()
      {
      }
   
      /// <summary>
      /// Repeats the base mapping but into the certificate schema type. A FileSize of 1024 gives
      /// fileSize 1024 with fileSizeSpecified true, and a null FileSize only sets the flag to
      /// false.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CertificateUpdateParamsType schemaObject = new schema.CertificateUpdateParamsType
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

   }
}
