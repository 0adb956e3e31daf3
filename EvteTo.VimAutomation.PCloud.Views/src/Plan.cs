/*
 * Read-only view of a service plan that copies the fields of a PlanType already fetched, so
 * creating one sends no request. It uses the parameterless base constructor, so Href stays null.
 * With no href there is nothing to reload, and UpdateViewData always throws.
 */
using System;
using EvteTo.VimAutomation.PCloud.Schema;
using EvteTo.VimAutomation.PCloud.Views.Resources;

namespace EvteTo.VimAutomation.PCloud.Views
{
   public sealed class Plan :  PCloudViewBase
   {
      #region Fields

      private readonly PCloudClient _client;

      #endregion

      #region Properties

      public string Name { get; private set; }
      public string Region { get; private set; }
      public string Description { get; private set; }
      public string Id { get; private set; }
      public string ServiceName { get; private set; }
      public string PlanVersion { get; private set; }
      #endregion

      internal Plan(PlanType plan, PCloudClient client)
      {
         _client = client;

         PopulateFromSchemaObject(plan);
      }

      private void PopulateFromSchemaObject(PlanType schemaObject)
      {
         Name = schemaObject.name;
         Region = schemaObject.region;
         Description = schemaObject.description;
         Id = schemaObject.id;
         ServiceName = schemaObject.serviceName;
         PlanVersion = schemaObject.planVersion;
      }

      /// <summary>
      /// Refresh is refused because a plan has no href from which to fetch it again.
      /// </summary>
      public override void UpdateViewData()
      {
         throw new InvalidOperationException(Strings.OperationNotSupported);
      }

   }
}
