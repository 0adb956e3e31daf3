/*
 * Provider view of an external network that adds no fields to ExternalNetwork. Population is left
 * to the base class and then AfterUpdateFromServer runs. GetSchemaObject lets the base build its
 * own schema object and copies that object's properties into a VMWExternalNetworkType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// An external network as the provider sees it.
   /// </summary>
   public class VMWExternalNetwork : ExternalNetwork
   {
      #region Constructor
      internal VMWExternalNetwork(EvteTo.VimAutomation.Cloud.Schema.VMWExternalNetworkType schemaObject, CloudClient client)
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
      public VMWExternalNetwork(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VMWExternalNetwork()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWExternalNetworkType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWExternalNetworkType();
         // The base writes a schema object of its own type, so its properties are copied across
         // with CommonUtils.CopyProperties rather than mapped again here.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
