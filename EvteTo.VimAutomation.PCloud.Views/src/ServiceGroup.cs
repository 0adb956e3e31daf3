using System;
using EvteTo.VimAutomation.PCloud.Schema;
using EvteTo.VimAutomation.PCloud.Views.Resources;

namespace EvteTo.VimAutomation.PCloud.Views
{
   /// <summary>
   /// Read-only view of a billing service group; it is built from list data only and cannot be
   /// refreshed.
   /// </summary>
   public sealed class ServiceGroup : PCloudViewBase
   {
      #region Properties

      public string Name { get; private set; }
      public string Id { get; private set; }

      #endregion

      internal ServiceGroup(ServiceGroupType serviceGroup)
      {
         PopulateFromSchemaObject(serviceGroup);
      }

      private void PopulateFromSchemaObject(ServiceGroupType schemaObject)
      {
         Name = schemaObject.name;
         Id = schemaObject.id;
      }

      /// <summary>
      /// Service groups come from a list call with no per-item href, so there is nothing to
      /// refetch.
      /// </summary>
      public override void UpdateViewData()
      {
         throw new InvalidOperationException(Strings.OperationNotSupported);
      }
   }
}
