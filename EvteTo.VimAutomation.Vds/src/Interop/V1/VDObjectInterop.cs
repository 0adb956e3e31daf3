using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using ViCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.Vds.Interop.V1
{
   /// <summary>
   /// The interop side of <see cref="VDSwitch"/>. It is also a ViCore distributed switch, so the
   /// ViCore cmdlets and services take it as one.
   /// </summary>
   public interface VDSwitchInterop : VDSwitch, DistributedSwitchInterop
   {
   }

   /// <summary>
   /// The interop side of <see cref="VDPortgroup"/>. It is also a ViCore distributed port group.
   /// </summary>
   public interface VDPortgroupInterop : VDPortgroup, DistributedPortGroupInterop
   {
   }

   /// <summary>
   /// The interop side of <see cref="VDPort"/>, with the client of the connection it belongs to.
   /// </summary>
   public interface VDPortInterop : VDPort, ViCoreInterop.VIObjectInterop
   {
   }

   /// <summary>
   /// The interop side of <see cref="VDSwitchPrivateVlan"/>, one primary/secondary pair of the
   /// private VLAN map of a switch.
   /// </summary>
   public interface VDSwitchPrivateVlanInterop : VDSwitchPrivateVlan, ViCoreInterop.VIObjectCoreInterop
   {
   }
}
