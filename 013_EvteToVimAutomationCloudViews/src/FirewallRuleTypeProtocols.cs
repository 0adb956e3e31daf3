using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The protocols a firewall rule applies to.
   /// </summary>
   public class FirewallRuleTypeProtocols : SchemaConvertable
   {
      #region Constructor
      internal FirewallRuleTypeProtocols(EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols schemaObject, CloudClient client)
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
      public FirewallRuleTypeProtocols()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols tempVar = new EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols();
         return tempVar;
      }
   }
}
