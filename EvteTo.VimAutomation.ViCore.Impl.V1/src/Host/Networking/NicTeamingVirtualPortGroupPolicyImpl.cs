using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// The NIC teaming policy in effect on a standard port group (the port group's settings over
   /// the switch's). The port group key and the host id let a later change find the port group
   /// again with a single host lookup.
   /// </summary>
   public class NicTeamingVirtualPortGroupPolicyImpl : NicTeamingVirtualPortGroupPolicyInterop
   {
      internal NicTeamingVirtualPortGroupPolicyImpl(VIAutomation client, VirtualPortGroupInterop virtualPortGroup,
         string virtualPortGroupKey, string virtualPortGroupUid, bool inheritLoadBalancingPolicy,
         bool inheritNetworkFailoverDetectionPolicy, bool inheritNotifySwitches, bool inheritFailback,
         bool inheritFailoverOrder, bool inheritNetworkFailoverSettings, LoadBalancingPolicy loadBalancingPolicy,
         NetworkFailoverDetectionPolicy failoverDetectionPolicy, bool notifySwitches, bool failbackEnabled,
         string[] activeNic, string[] standbyNic, string[] unusedNic, bool checkBeacon, string vmHostId,
         Vim.HostNicTeamingPolicy extensionData)
      {
         VirtualPortGroupId = virtualPortGroupKey;
         VmHostId = vmHostId;
         ExtensionData = extensionData;
      }

      public string VirtualPortGroupId { get; private set; }

      public string VmHostId { get; private set; }

      public Vim.HostNicTeamingPolicy ExtensionData { get; private set; }
   }
}
