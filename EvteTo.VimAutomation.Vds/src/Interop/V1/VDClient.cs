using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.Vds.Interop.V1
{
   /// <summary>
   /// The distributed switch services of one VI server connection. It has no session of its own:
   /// it works on the session of the ViCore client of the same connection.
   /// </summary>
   public interface VDClient
   {
      /// <summary>
      /// The ViCore client of the connection; its ConnectionId is the id of this client.
      /// </summary>
      VIAutomation VIClient { get; }

      VDSwitchService VDSwitchService { get; }

      VDPortgroupService VDPortgroupService { get; }

      VDPolicyService VDPolicyService { get; }
   }

   /// <summary>
   /// Keeps one client per open VI server connection.
   /// </summary>
   public interface VDClientManager
   {
      List<VDClient> ClientList { get; }

      /// <summary>
      /// Null when no VI server connection has the id.
      /// </summary>
      VDClient GetClientByConnectionId(string connectionId);
   }

   /// <summary>
   /// The core service of the distributed switch parts; it holds the client manager.
   /// </summary>
   public interface VDCoreComponentServiceInterop : ComponentServiceInterop
   {
      VDClientManager ClientManager { get; }
   }
}
