/*
 * Specializes FileUploadParams for an SSPI keytab update without adding any fields. Reading is
 * done by the base class, then AfterUpdateFromServer runs. GetSchemaObject builds the base class's
 * schema object and has CommonUtils.CopyProperties carry its values into a new
 * SspiKeytabUpdateParamsType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The parameters of an SSPI keytab update.
   /// </summary>
   public class SspiKeytabUpdateParams : FileUploadParams
   {
      #region Constructor
      internal SspiKeytabUpdateParams(EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUpdateParamsType schemaObject, CloudClient client)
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
      public SspiKeytabUpdateParams()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUpdateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUpdateParamsType();
         // The base call yields a separate schema object of the base type. It is used only as the
         // copy source and is not returned.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
