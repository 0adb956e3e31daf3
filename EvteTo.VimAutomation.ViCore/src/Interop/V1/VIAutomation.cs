using EvteTo.VimAutomation.ViCore.Interop.V1.Service;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// The client of one connection to a VI server: the services that work on that connection.
   /// </summary>
   public interface VIAutomation
   {
      /// <summary>
      /// The id of the connection, the connection distinguished name that the Uids of all the
      /// objects of this server start with.
      /// </summary>
      string ConnectionId { get; }

      /// <summary>
      /// How many connections (Connect calls) share this client; Disconnect closes the session
      /// when it drops to zero.
      /// </summary>
      int RefCount { get; set; }

      ErrorService ErrorService { get; }

      ConnectivityService ConnectivityService { get; }

      InventoryService InventoryService { get; }

      StorageService StorageService { get; }

      VirtualNetworkService VirtualNetworkService { get; }

      VmGuestService VmGuestService { get; }
   }
}
