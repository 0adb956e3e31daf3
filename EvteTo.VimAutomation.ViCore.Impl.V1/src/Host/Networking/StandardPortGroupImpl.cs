using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A standard port group built from the host's port group entry and the switch it sits on; with
   /// no switch it has no host or network system.
   /// </summary>
   public class StandardPortGroupImpl : VirtualPortGroupImpl
   {
      internal StandardPortGroupImpl(VIAutomation client, Vim.HostPortGroup hostPortGroup, VirtualSwitchInterop virtualSwitch)
         : base(hostPortGroup.Key, null, hostPortGroup.Spec.VlanId, hostPortGroup.Spec.VswitchName, hostPortGroup.Spec.Name,
            virtualSwitch is VirtualSwitchImpl ? ((VirtualSwitchImpl)virtualSwitch).NetworkSystemId : null,
            virtualSwitch != null ? virtualSwitch.VMHostId : null, hostPortGroup.Vswitch, client, hostPortGroup)
      {
      }
   }
}
