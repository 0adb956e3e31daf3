/*
 * Converts between a schema TrustStoreUploadSocketType and a view that declares nothing beyond
 * FileUploadSocket; population runs the base step and then AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Where to upload the trust store file.
   /// </summary>
   public class TrustStoreUploadSocket : FileUploadSocket
   {
      #region Constructor
      internal TrustStoreUploadSocket(EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public TrustStoreUploadSocket()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType tempVar = new EvteTo.VimAutomation.Cloud.Schema.TrustStoreUploadSocketType();
         // base.GetSchemaObject produces the FileUploadSocket schema data, which is passed with
         // the new TrustStoreUploadSocketType to CommonUtils.CopyProperties, so the derived type
         // returned here reuses the base conversion instead of copying members one by one.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
