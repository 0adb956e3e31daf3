using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// The NIC teaming policy of a standard switch, read from the switch spec. The switch key and
   /// the host id let a later change find the switch again with a single host lookup.
   /// </summary>
   public class NicTeamingVirtualSwitchPolicyImpl : NicTeamingVirtualSwitchPolicyInterop
   {
      internal NicTeamingVirtualSwitchPolicyImpl(VIAutomation client, string virtualSwitchKey, string virtualSwitchUid,
         int? beaconInterval, LoadBalancingPolicy loadBalancingPolicy, NetworkFailoverDetectionPolicy failoverDetectionPolicy,
         bool notifySwitches, bool failbackEnabled, string[] activeNic, string[] standbyNic, string[] unusedNic,
         bool checkBeacon, string vmHostId, Vim.HostNicTeamingPolicy extensionData)
      {
         VirtualSwitchId = virtualSwitchKey;
         VmHostId = vmHostId;
         ExtensionData = extensionData;
      }

      public string VirtualSwitchId { get; private set; }

      public string VmHostId { get; private set; }

      public Vim.HostNicTeamingPolicy ExtensionData { get; private set; }
   }
}
