using EvteTo.VimAutomation.PCloud.Interop.V1.Service;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   /// <summary>
   /// One PI connection and the services that work on it.
   /// </summary>
   public interface PIClient
   {
      string ConnectionId { get; }

      /// <summary>
      /// How many Connect calls share this client; Disconnect without Force only counts it down.
      /// </summary>
      int RefCount { get; set; }

      PIConnectivityService ConnectivityService { get; }

      PIInstanceService PIInstanceService { get; }

      DatacenterService DatacenterService { get; }
   }
}
