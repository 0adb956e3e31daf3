using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Vds;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The core service of the distributed switch parts, created by name by VDServiceFactory.
   /// </summary>
   public class VDCoreComponentServiceImpl : VDCoreComponentServiceInterop
   {
      private readonly VDClientManager _clientManager = new VDClientManagerImpl();

      public VDClientManager ClientManager
      {
         get { return _clientManager; }
      }

      public string Name
      {
         get { return "VDCoreComponentService"; }
      }
   }

   /// <summary>
   /// Has no connections of its own: each VI server connection of the ViCore client manager gets
   /// one VD client, kept for as long as that ViCore client lives.
   /// </summary>
   internal class VDClientManagerImpl : VDClientManager
   {
      private readonly ConditionalWeakTable<VIAutomation, VDClient> _clients = new ConditionalWeakTable<VIAutomation, VDClient>();

      public List<VDClient> ClientList
      {
         get { return ViCoreServiceFactory.ViCoreService.ClientManager.ClientList.Select(GetClient).ToList(); }
      }

      public VDClient GetClientByConnectionId(string connectionId)
      {
         VIAutomation viClient = connectionId == null ? null : ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
         return viClient == null ? null : GetClient(viClient);
      }

      private VDClient GetClient(VIAutomation viClient)
      {
         return _clients.GetValue(viClient, c => new VDClientImpl((VimClient)c));
      }
   }

   /// <summary>
   /// The distributed switch services of one connection, working on its ViCore client.
   /// </summary>
   internal class VDClientImpl : VDClient
   {
      public VDClientImpl(VimClient viClient)
      {
         VIClient = viClient;
         VDSwitchService = new VDSwitchServiceImpl(viClient);
         VDPortgroupService = new VDPortgroupServiceImpl(viClient);
         VDPolicyService = new VDPolicyServiceImpl(viClient);
      }

      public VIAutomation VIClient { get; private set; }

      public VDSwitchService VDSwitchService { get; private set; }

      public VDPortgroupService VDPortgroupService { get; private set; }

      public VDPolicyService VDPolicyService { get; private set; }
   }
}
