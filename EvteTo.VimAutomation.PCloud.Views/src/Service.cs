using System;
using EvteTo.VimAutomation.PCloud.Schema;
using EvteTo.VimAutomation.PCloud.Views.Resources;

namespace EvteTo.VimAutomation.PCloud.Views
{
   /// <summary>
   /// A service of a subscription account; its href leads to the compute data with the virtual data
   /// centers of the service.
   /// </summary>
   public sealed class Service : PCloudViewBase
   {
      #region Fields

      private readonly PCloudClient _client;

      #endregion

      /// <summary>
      /// Built from list data, so no request is made here.
      /// </summary>
      internal Service(EntityType service, PCloudClient client)
      {
         _client = client;

         PopulateFromSchemaObject(service);
      }

      /// <summary>
      /// The href gives the compute data of the service, not the list entry, so there is nothing
      /// to refetch.
      /// </summary>
      public override void UpdateViewData()
      {
         throw new InvalidOperationException(Strings.OperationNotSupported);
      }
   }
}
