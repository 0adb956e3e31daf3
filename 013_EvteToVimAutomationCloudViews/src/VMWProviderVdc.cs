using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A provider vDC as the provider sees it.
   /// </summary>
   public class VMWProviderVdc : ProviderVdc
   {
      #region Constructor
      internal VMWProviderVdc(EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType schemaObject, CloudClient client)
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
      /// Construct from href.
      /// </summary>
      public VMWProviderVdc(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VMWProviderVdc()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType();
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
