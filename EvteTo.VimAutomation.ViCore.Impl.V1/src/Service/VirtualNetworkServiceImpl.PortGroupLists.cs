/*
 * Reads standard (host) port groups and distributed port groups from the server and turns them
 * into interop objects. Standard port groups come from the host properties
 * config.network.portgroup and configManager.networkSystem. They are read for one VM's host, for
 * every host matched by a datacenter filter, or for one virtual switch through the network
 * system's networkInfo properties. Distributed lookups are handed to GetDistributedPortgroupById
 * and GetDistributedPortgroup. The methods are iterators, so server calls and exceptions happen
 * only when the caller enumerates the result.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;
   using System.Linq;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;

   /// <summary>
   /// Implementation class for the VirtualNetworkService
   /// </summary>
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      /// <summary>
      /// Yields one port group for each pairing of a VM network adapter with a host port group
      /// whose key matches it, so a port group used by two adapters is yielded twice.
      /// </summary>
      public IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroup(VirtualMachineInterop vm)
      {
         HostSystem hostSystem = this.GetHostSystemProperties(vm.VMHostId,
            "config.network.portgroup",
            "configManager.networkSystem");

         // Stays empty when the host reports no network system, and the empty value is passed on
         // to the conversion unchanged.
         string nwSystemId = "";
         if (hostSystem.ConfigManager != null && hostSystem.ConfigManager.NetworkSystem != null)
         {
            nwSystemId = hostSystem.ConfigManager.NetworkSystem.ToString();
         }

         // If the host has no port group list, enumeration ends with no items and the VM's
         // adapters are never queried.
         if (hostSystem.Config != null && hostSystem.Config.Network != null &&
                           hostSystem.Config.Network.Portgroup != null)
         {
            var hostPorGroups = hostSystem.Config.Network.Portgroup;

            // Get list of standard port group networks used on a VM
            var networkAdapters = _client.VirtualDeviceService.GetVirtualDevice<NetworkAdapterInterop>(
               new[] { vm.Uid });
            foreach (var networkAdapter in networkAdapters)
            {
               foreach (var hostPortGroup in hostPorGroups)
               {
                  // Adapters with any other backing type give null here and match nothing. The
                  // match is by suffix, so a key such as "key-vim.host.PortGroup-VM Network"
                  // matches a device name of "VM Network" and also one of "Network".
                  var networkPortGroup = ((Vim.VirtualDevice)networkAdapter.ExtensionData).Backing
                        as VirtualEthernetCardNetworkBackingInfo;

                  // In the Key, the PortGroup (Managed Object reference) ends with the Network Name
                  if (networkPortGroup != null && hostPortGroup.Key.EndsWith(networkPortGroup.DeviceName))
                  {
                     VirtualPortGroupInterop virtualPortGroup = 
                        this.HostPortGroupToVirtualPortGroup(hostPortGroup, vm.VMHostId, nwSystemId);
                     yield return virtualPortGroup;
                  }
               }
            }
         }
      }

      public IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroupList(DatacenterInterop datacenter)
      {
         // A null datacenter passes a null id to the filter spec builder.
         PropertyFilterSpec hostsSpec = GetVirtualNetworkFilterSpec(datacenter != null ? datacenter.Id : null);

         IEnumerable<ObjectContent> ocary = _client.QueryService.RetrievePropertiesStream(new[] { hostsSpec });
         // A null stream yields nothing rather than throwing.
         if (null != ocary)
         {
            foreach (var oc in ocary)
            {
               Dictionary<string, object> properties = MoGetterHelper.ExtractProperties(oc.PropSet);
               // A host without the port group property yields a null list, which
               // HostPortGroupListToVirtualPortGroupList skips.
               var hpgList = properties.ContainsKey("config.network.portgroup") ? (HostPortGroup[])properties["config.network.portgroup"] : null;
               // When a host lacks the network system property, its port groups are converted with
               // a null network system id.
               var networkSystemId = properties.ContainsKey("configManager.networkSystem") ?
                  InteropHelper.ConvertToStringId((ManagedObjectReference)properties["configManager.networkSystem"]) : null;
               var hostId = oc.Obj.ToString();
               // Results are streamed host by host, so the server stream is consumed only as far
               // as the caller enumerates.
               var virtualPortGrouplist = HostPortGroupListToVirtualPortGroupList(hostId, networkSystemId, hpgList);

               foreach (var virtualPortGroup in virtualPortGrouplist)
               {
                  yield return virtualPortGroup;
               }
            }
         }

      }

      /// <summary>
      /// Looks up each id in turn and preserves input order. A null idList throws only once
      /// enumeration starts.
      /// </summary>
      public IEnumerable<DistributedPortGroupInterop> GetDistributedPortGroup(string[] idList)
      {
         foreach (var id in idList)
         {
            yield return GetDistributedPortgroupById(id);
         }
      }

      public IEnumerable<DistributedPortGroupInterop> GetDistributedPortGroupList(DatacenterInterop datacenter)
      {
         PropertyFilterSpec propertyFilterSpec = GetDvNetworkFilterSpec(datacenter != null ? InteropHelper.ConvertToMoRef(datacenter.Id) : null, true);
         // Datacenter data is extracted only when no datacenter narrows the search.
         bool extractDatacenterData = datacenter != null ? false : true;
         return GetDistributedPortgroup(propertyFilterSpec, extractDatacenterData);
      }

      #region Helpers
      /// <summary>
      /// Reads the port group names listed on the virtual switch with key virtualSwitchKey, then
      /// fetches all of those port groups in a single property request. When name is null or empty
      /// it yields every port group; otherwise it yields only those whose Spec.Name equals name
      /// under a case-sensitive ordinal comparison.
      /// </summary>
      internal IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroupByVirtualSwitch(string virtualSwitchKey,
         string networkSystemId, string hostId, string name)
      {
         string[] portgroupNames;
         try
         {
            portgroupNames = (string[])_client.MoService.GetMoSingleProperty
                                    (InteropHelper.ConvertToMoRef(networkSystemId),
                                    string.Format("networkInfo.vswitch[\"{0}\"].portgroup", virtualSwitchKey));
            if (portgroupNames == null)
            {
               // This exception is raised inside the try, so it is also passed through
               // ConvertRawServerException below.
               Exception ex = ExceptionHelper.CreateClientSideException("Client20_VirtualNetworkServiceImpl_GetVirtualPortGroup_ObjectNotFound", Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, virtualSwitchKey,
                  null, typeof(EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound), ResourceHelper.ResourceService, _client.ConnectionId);
               throw ex;
            }
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_VMHostServiceImpl_GetVirtualPortGroup_ByVirtualSwitch_GetPortGroupNames_ViError", e);
         }

         List<String> portGroupsPropNames = new List<String>();
         foreach (var portGroupName in portgroupNames)
         {
            portGroupsPropNames.Add(string.Format("networkInfo.portgroup[\"{0}\"]",portGroupName));
         }

         ObjectContent[] portGroups;
         try
         {
            portGroups = _client.MoService.GetMoPropertyList
                                    (InteropHelper.ConvertToMoRef(networkSystemId),
                                    "HostNetworkSystem",
                                    portGroupsPropNames.ToArray());
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_VMHostServiceImpl_GetVirtualPortGroup_ByVirtualSwitch_GetPortGroups_ViError", e);
         }
         // Only the first ObjectContent is read because a single managed object is queried; the
         // code assumes the array has at least one element.
         if (portGroups[0].PropSet != null)
         {
            foreach (DynamicProperty property in portGroups[0].PropSet)
            {
               // Each requested networkInfo.portgroup property value is expected to be a
               // HostPortGroup.
               HostPortGroup hpg = (HostPortGroup)property.Val;
               if (!string.IsNullOrEmpty(name))
               {
                  if (!name.Equals(hpg.Spec.Name))
                  {
                     continue;
                  }
                  yield return HostPortGroupToVirtualPortGroup(hpg, hostId, networkSystemId);
                  continue;
               }
               yield return HostPortGroupToVirtualPortGroup(hpg, hostId, networkSystemId);
            }
         }


      }

      #endregion

     
   }
}
