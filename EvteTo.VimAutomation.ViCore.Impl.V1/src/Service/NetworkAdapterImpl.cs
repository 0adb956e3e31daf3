/*
 * Wraps an Ethernet card of a virtual machine and reads everything from the device config held by
 * the device base class. NetworkName and VirtualSwitch both check for a distributed-port backing
 * first. Otherwise they fall back to the device name of a device backing. For that second case,
 * the switch is found by reading the port groups of the machine's host, taking the one whose name
 * equals the backing device name, and asking the network service for the switch it names.
 */
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A network adapter of a virtual machine, backed by a standard network or by a port of a
   /// distributed switch.
   /// </summary>
   public class NetworkAdapterImpl : VirtualDeviceImpl, NetworkAdapterInterop
   {
      internal NetworkAdapterImpl(EvteTo.Vim.VirtualEthernetCard adapter, string vmId, VimClient client)
         : base(adapter, vmId, client)
      {
      }

      public string MacAddress
      {
         get { return ((EvteTo.Vim.VirtualEthernetCard) VimConfig).MacAddress; }
      }

      public string BackingDeviceName
      {
         get
         {
            var backing = VimConfig.Backing as EvteTo.Vim.VirtualDeviceDeviceBackingInfo;
            // Null for any backing that is not a device backing; NetworkName and VirtualSwitch
            // take null here to mean there is no named network.
            return backing != null ? backing.DeviceName : null;
         }
      }

      /// <summary>
      /// The standard network name, or the key of the distributed port group.
      /// </summary>
      public string NetworkName
      {
         get
         {
            var port = VimConfig.Backing as EvteTo.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo;
            // A distributed-port backing whose Port is null falls through to the device name,
            // which is then null.
            return port != null && port.Port != null ? port.Port.PortgroupKey : BackingDeviceName;
         }
      }

      public VirtualSwitchBaseInterop VirtualSwitch
      {
         get
         {
            var port = VimConfig.Backing as EvteTo.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo;
            if (port != null && port.Port != null)
            {
               // Reads the switch list and keeps the distributed switch whose Key equals the
               // port's switch UUID; null when none matches.
               return VimClient.VirtualNetworkService.GetVirtualSwitch(null, null, null, false, true)
                  .FirstOrDefault(s => s is DistributedSwitchImpl && ((DistributedSwitchImpl) s).Key == port.Port.SwitchUuid);
            }
            // Without a device name there is no port group to look up, so no server calls are
            // made.
            if (BackingDeviceName == null)
            {
               return null;
            }
            var vm = VimClient.MoService.GetMoById<VirtualMachineInterop>(ParentId);
            var host = new EvteTo.Vim.HostSystem(VimClient.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vm.VMHostId));
            // Only the port group list is fetched into the host view; the null checks below cover
            // a host with no network config.
            host.UpdateViewData("config.network.portgroup");
            var portGroup = host.Config != null && host.Config.Network != null && host.Config.Network.Portgroup != null
               ? host.Config.Network.Portgroup.FirstOrDefault(pg => pg.Spec != null && pg.Spec.Name == BackingDeviceName) : null;
            // Passes the port group's switch name and the machine's host; null when no port group
            // carries the backing's device name.
            return portGroup == null ? null : VimClient.VirtualNetworkService.GetVirtualSwitch(
               new[] { portGroup.Spec.VswitchName }, null, new List<VIObjectInterop> { vm.VMHost }, true, false).FirstOrDefault();
         }
      }
   }
}
