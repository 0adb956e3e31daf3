/*
 * Specializes FileUploadSocket for the SSPI keytab upload, with no fields of its own. The base
 * class reads the schema data before AfterUpdateFromServer runs. GetSchemaObject fills a new
 * SspiKeytabUploadSocketType by passing the base class's schema object to
 * CommonUtils.CopyProperties.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Where to upload the SSPI keytab file.
   /// </summary>
   public class SspiKeytabUploadSocket : FileUploadSocket
   {
      #region Constructor
      internal SspiKeytabUploadSocket(EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUploadSocketType schemaObject, CloudClient client)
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
      public SspiKeytabUploadSocket()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUploadSocketType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SspiKeytabUploadSocketType();
         // All data comes from base.GetSchemaObject, since this class has nothing of its own to
         // add. The intermediate object is discarded once copied.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
