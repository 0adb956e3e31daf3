/*
 * Converts between a schema TrustStoreUpdateParamsType and a view that adds no members to
 * FileUploadParams. Reading is left to the FileUploadParams population, followed by
 * AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The parameters of a trust store update.
   /// </summary>
   public class TrustStoreUpdateParams : FileUploadParams
   {
      #region Constructor
      internal TrustStoreUpdateParams(EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType schemaObject, CloudClient client)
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
      public TrustStoreUpdateParams()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.TrustStoreUpdateParamsType();
         // The FileUploadParams conversion builds the inherited data first, and
         // CommonUtils.CopyProperties is given that result together with the new derived schema
         // object, which is what this method returns.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
