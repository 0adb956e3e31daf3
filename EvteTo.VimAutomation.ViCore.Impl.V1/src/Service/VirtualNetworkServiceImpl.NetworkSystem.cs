using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      /// <summary>
      /// The port groups of the network system, only those named name unless name is null or empty.
      /// </summary>
      private IEnumerable<HostPortGroup> GetHostPortGroupList(string networkSystemId, string name)
      {
         HostPortGroup[] result;
         try
         {
            result = (HostPortGroup[])_client.MoService.GetMoSingleProperty(InteropHelper.ConvertToMoRef(networkSystemId), "networkInfo.portgroup");
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VMHostServiceImpl_GetHostPortGroupList_ViError", e);
         }
         return (result ?? new HostPortGroup[0]).Where(group => string.IsNullOrEmpty(name) || group.Spec.Name == name);
      }

      private IEnumerable<NetworkAdapterInterop> GetNetworkAdapter(VirtualMachineInterop vm)
      {
         return _client.VirtualDeviceService.GetVirtualDevice<NetworkAdapterInterop>(new[] { vm.Uid });
      }

      /// <summary>
      /// The network system of the host with its network information loaded, and the distributed
      /// port groups the host is connected to, by key.
      /// </summary>
      private HostNetworkSystem GetVMHostNetworkInfo(ManagedObjectReference hostMoRef,
         out Dictionary<string, DistributedPortGroupImpl> distributedPortGroups)
      {
         var host = GetHostSystemProperties(InteropHelper.ConvertToStringId(hostMoRef), "configManager.networkSystem", "network");
         distributedPortGroups = new Dictionary<string, DistributedPortGroupImpl>();
         foreach (var network in host.Network ?? new ManagedObjectReference[0])
         {
            if (network.Type == DistributedPortGroupImpl.ClassInfo.TypeName)
            {
               var portGroup = (DistributedPortGroupImpl)GetDistributedPortgroupById(InteropHelper.ConvertToStringId(network));
               distributedPortGroups[portGroup.Key] = portGroup;
            }
         }
         return GetNetworkSystemInfo(host.ConfigManager.NetworkSystem);
      }

      /// <summary>
      /// For each host connected to the distributed switch its host view and then its network
      /// system with the network information, and the port groups of the switch, by key.
      /// </summary>
      private List<ViewBase> GetVMHostNetworkInfoByDistributedSwitch(string distributedSwitchId,
         out Dictionary<string, DistributedPortGroupImpl> distributedPortGroups)
      {
         var portGroups = GetDistributedPortgroup(
            GetDistributedPortgroupByDvSwitchIdFilterSpec(InteropHelper.ConvertToMoRef(distributedSwitchId)), false);
         distributedPortGroups = portGroups.Cast<DistributedPortGroupImpl>().ToDictionary(portGroup => portGroup.Key);
         var portGroupIds = new HashSet<string>(distributedPortGroups.Values.Select(portGroup => portGroup.Id));

         var result = new List<ViewBase>();
         foreach (HostSystem host in _client.MoService.GetViNetEntityView("HostSystem", null, null,
            new[] { "configManager.networkSystem", "network" }))
         {
            if (host.Network != null && host.Network.Any(network => portGroupIds.Contains(InteropHelper.ConvertToStringId(network))))
            {
               result.Add(host);
               result.Add(GetNetworkSystemInfo(host.ConfigManager.NetworkSystem));
            }
         }
         return result;
      }

      /// <summary>
      /// The network of the host that carries the standard port group, found by the port group
      /// name; null when there is none.
      /// </summary>
      private ManagedObjectReference GetNetworkRef(VirtualPortGroupInterop portgroup)
      {
         var host = GetHostSystemProperties(portgroup.VMHostId, "network");
         return (host.Network ?? new ManagedObjectReference[0]).FirstOrDefault(network => network.Type == "Network" &&
            (string)_client.MoService.GetMoSingleProperty(network, "name") == portgroup.Name);
      }

      private HostNetworkSystem GetNetworkSystemInfo(ManagedObjectReference networkSystemRef)
      {
         var networkSystem = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);
         try
         {
            networkSystem.UpdateViewData(new[] { "networkInfo" });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_GetNetworkSystemInfo_ViError", e);
         }
         return networkSystem;
      }
   }
}
