/*
 * Collects the network adapters of hosts that are attached to a standard or distributed switch,
 * and builds a distributed port connection for a host after checking the switch, the port group or
 * the port against the distributed switch manager's config target. The standard-switch overload
 * reads one host's network info and matches port groups by name. The distributed overload loads
 * every member host and network system in one call, matches NICs by switch UUID, and matches port
 * groups by key. Both overloads filter the gathered NICs by name first and then by id.
 * TryGetDVPortConnection gets the manager, queries the host's config target, validates the switch,
 * and then validates the port group or the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Util10;
using MoHelper = EvteTo.VimAutomation.ViCore.Util10.MoHelper;
using EvteTo.VimAutomation.ViCore.Util10Ps;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region Private methods
      /// <summary>
      /// Standard-switch path. All adapters come from the single host that owns the switch. If the
      /// host has no vswitch with the switch's key, the result is an empty array.
      /// </summary>
      private HostNicInterop[] GetVMHostNetworkAdapter(VirtualSwitchInterop virtualSwitch, IList<VirtualPortGroupBaseInterop> portGroup, bool retrievePhysical, bool retrieveConsole, bool retrieveVmKernel, string[] name, string[] id)
      {
         var result = new List<HostNicInterop>();
         // The host view only holds the properties that are loaded on the next step. Every read of
         // ConfigManager below depends on that load.
         var vmhost = new HostSystem(_client.ConnectivityService.ViNetClient, MoHelper.ConvertToViNetMoRef(virtualSwitch.VMHostId));

         // Retrieve required properties from VMHost
         try
         {
            // If this load fails, the server error is converted and thrown. No partial result is
            // returned.
            vmhost.UpdateViewData(new[] { "ConfigManager.NetworkSystem.NetworkInfo" });
         }
         catch (Exception exception)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_GetVMHostNetworkAdapter_UpdateViewData", exception);
         }

         // Network info and network system.
         HostNetworkInfo hostNetworkInfo = vmhost.ConfigManager.LinkedView.NetworkSystem.NetworkInfo;
         // This id is passed to every NIC object that is built below, so each one refers to the
         // host's network system.
         String hostNetworkSystemId = InteropHelper.ConvertToStringId(vmhost.ConfigManager.NetworkSystem);

         // Filter portgroups.
         List<VirtualPortGroupBaseInterop> portGroupList = null;
         // When no port groups are given, portGroupList stays null. Every check below treats null
         // as "no port-group filter".
         if (portGroup.HasValue())
         {
            portGroupList = new List<VirtualPortGroupBaseInterop>(portGroup);
         }

         // Retrieve ungeneric virtual switch. 
         HostVirtualSwitch virtualSwitchUg = Array.Find(hostNetworkInfo.Vswitch, s => s.Key == virtualSwitch.Key);
         // Nothing is collected for a switch key that the host does not report. The result is then
         // an empty array.
         if (virtualSwitchUg != null)
         {
            // Try to find physical NIC.
            List<HostNicInterop> vmhostPhysicalNics;
            // Physical NICs are only added when no port-group filter is set. With any port group
            // given, they are never returned on this path.
            if (retrievePhysical && virtualSwitchUg.Pnic != null && portGroupList == null)
            {
               // The switch's Pnic keys are resolved into physical NIC objects and then upcast, so
               // they can share the result list with virtual NICs.
               vmhostPhysicalNics = GetHostPhysicalNicList(virtualSwitch.VMHostId, hostNetworkSystemId, hostNetworkInfo, virtualSwitchUg.Pnic).UpcastList<PhysicalNicInterop, HostNicInterop>();
               result.AddRange(vmhostPhysicalNics);
            }

            // Find VMkernel console nic.
            if (retrieveConsole && hostNetworkInfo.ConsoleVnic != null)
            {
               foreach (var consoleNic in hostNetworkInfo.ConsoleVnic)
               {
                   // A console NIC is skipped when it names no port group, or when
                   // GetVirtualPortGroup finds no port group of that name on this switch.
                   if (string.IsNullOrEmpty(consoleNic.Portgroup) || GetVirtualPortGroup(virtualSwitch, consoleNic.Portgroup) == null)
                     continue;

                  if (portGroupList != null)
                  {
                     // On a standard switch, port groups are compared by Name. The distributed
                     // path compares them by Key instead.
                     var portGroupExists = portGroupList.Find(pg => pg.Name == consoleNic.Portgroup);
                     if (portGroupExists == null)
                        continue;
                  }

                  // No distributed port map exists for a standard switch, so null is passed.
                  result.Add(new HostConsoleVirtualNicImpl(consoleNic, virtualSwitch.VMHostId, hostNetworkSystemId, null, _client));
               }
            }

            // Find VMkernel virtual nic.
            if (retrieveVmKernel && hostNetworkInfo.Vnic != null)
            {
               foreach (var virtualNic in hostNetworkInfo.Vnic)
               {
                   // The same membership rule as for console NICs: the NIC needs a port group that
                   // resolves on this switch.
                   if (string.IsNullOrEmpty(virtualNic.Portgroup) || GetVirtualPortGroup(virtualSwitch, virtualNic.Portgroup) == null)
                     continue;

                  if (portGroupList != null)
                  {
                     var portGroupExists = portGroupList.Find(pg => pg.Name == virtualNic.Portgroup);
                     if (portGroupExists == null)
                        continue;
                  }

                  result.Add(new HostVMKernelVirtualNicImpl(virtualNic, virtualSwitch.VMHostId, hostNetworkSystemId, null, _client));
               }
            }

            // The name filter runs first, and the id filter narrows what it leaves. So when both
            // are given, a NIC must pass both.
            if (!name.IsEmpty())
            {
                result = new List<HostNicInterop>(result.FilterStream("Name", name, true));
            }

            if (!id.IsEmpty())
            {
                result = new List<HostNicInterop>(result.FilterStream("Id", id, false));
            }
         }

         // If no NIC passes the filters, the result is an empty array.
         return result.ToArray();
      }

      /// <summary>
      /// Implementation of the common GetVMHostNetworkAdapter method for VDSwitches
      /// </summary>
      private HostNicInterop[] GetVMHostNetworkAdapter(DistributedSwitchInterop distributedSwitch, IList<VirtualPortGroupBaseInterop> portGroup, IList<VMHostInterop> vmhostFilter, bool retrievePhysical, bool retrieveConsole, bool retrieveVmKernel, string[] name, string[] id)
      {
         // The API version is checked against 4.0 before any distributed switch data is queried.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         var result = new List<HostNicInterop>();

         // Retrieve all needed info in one call.
         Dictionary<string, DistributedPortGroupImpl> dvSwitchPorts;
         // This one call returns a mixed list of HostSystem and HostNetworkSystem views. It also
         // fills dvSwitchPorts, which is later handed to each virtual NIC object.
         List<ViewBase> vmhostsData = GetVMHostNetworkInfoByDistributedSwitch(distributedSwitch.Id, out dvSwitchPorts);

         // Classify vmhosts and network configuration data
         var hostNetworkSystemsData = new Dictionary<string, HostNetworkSystem>();
         var hostsSystemsData = new List<HostSystem>();

         // Filter portgroups.
         List<VirtualPortGroupBaseInterop> portGroupList = null;
         // As in the standard path, a null portGroupList means no filter. When port groups are
         // given, they are copied.
         if (!portGroup.IsEmpty())
         {
            portGroupList = new List<VirtualPortGroupBaseInterop>(portGroup);
         }

         foreach (var viewBase in vmhostsData)
         {
            // Views of any other type are ignored.
            if (viewBase is HostNetworkSystem)
            {
               // The key is MoRef.ToString(), but the lookup further down uses
               // InteropHelper.ConvertToStringId. Both must yield the same string for the lookup
               // to succeed. A repeated network system would make Add throw.
               hostNetworkSystemsData.Add((((HostNetworkSystem)viewBase).MoRef).ToString(), (HostNetworkSystem)viewBase);
            }
            else if (viewBase is HostSystem)
            {
               hostsSystemsData.Add((HostSystem)viewBase);
            }
         }

         // Build complete configuration info for each hosts.
         List<HostSystem> hostSystemsData = null;

         // Check to see if some host has been provided.
         if (vmhostFilter.HasValue())
         {
            // Only member hosts whose Id matches a filter entry are kept. Filter hosts that are
            // not members of the switch are ignored. If none match, the result is empty.
            hostSystemsData = new List<HostSystem>();
            var vmhostIdList = new List<VMHostInterop>(vmhostFilter);

            // Filter vmhosts data.
            foreach (var hostSystemData in hostsSystemsData)
            {
               var hostSystemId = InteropHelper.ConvertToStringId(hostSystemData.MoRef);

               var vmhost = vmhostIdList.Find(host => host.Id == hostSystemId);
               if (vmhost != null)
               {
                  hostSystemsData.Add(hostSystemData);
               }
            }
         }
         else
         {
            // Without a host filter, every member host returned by the query is processed.
            hostSystemsData = hostsSystemsData;
         }
         
         foreach (var hostSystemData in hostSystemsData)
         {
            var vmhostId = InteropHelper.ConvertToStringId(hostSystemData.MoRef);
            var hostNetworkSystemId = InteropHelper.ConvertToStringId(hostSystemData.ConfigManager.NetworkSystem);
            // The indexer throws KeyNotFoundException if the host's network system was not among
            // the fetched views.
            var hostNetworkSystemData = hostNetworkSystemsData[hostNetworkSystemId];
            var hostNetworkInfo = hostNetworkSystemData.NetworkInfo;

            // Physical NIC.
            if (retrievePhysical)
            {
               // TryGetHostProxySwitch throws when this host has no proxy switch for the DVS. The
               // whole call then fails instead of skipping the host.
               var hostProxySwitch = TryGetHostProxySwitch(distributedSwitch.Key, hostNetworkInfo);

               if (hostProxySwitch != null && hostProxySwitch.Pnic != null)
               {
                  var vmhostPhysicalNics = GetHostPhysicalNicList(vmhostId, hostNetworkSystemId, hostNetworkInfo, hostProxySwitch.Pnic).UpcastList<PhysicalNicInterop, HostNicInterop>();

                  // Unlike the standard path, physical NICs are still returned under a port-group
                  // filter. A NIC is kept when its uplink port group key is in the filter.
                  if (portGroupList == null)
                  {
                     result.AddRange(vmhostPhysicalNics);
                  }
                  else
                  {
                     // Example: the filter keys are {"pg-up"} and a pnic spec has PnicDevice
                     // "vmnic1" with UplinkPortgroupKey "pg-up". The loop then adds the physical
                     // NIC whose DeviceName is "vmnic1".
                     var portGroupKeys = portGroupList.ConvertAll(pg => pg.Key);

                     foreach (DistributedVirtualSwitchHostMemberPnicSpec pnicSpec in ((DistributedVirtualSwitchHostMemberPnicBacking)hostProxySwitch.Spec.Backing).PnicSpec)
                     {
                        if (portGroupKeys.Contains(pnicSpec.UplinkPortgroupKey))
                        {
                           result.Add(vmhostPhysicalNics.Find(pNic => pNic.DeviceName == pnicSpec.PnicDevice));
                        }
                     }
                  }
               }
            }

            // VMKernelConsole.
            if (retrieveConsole && hostNetworkInfo.ConsoleVnic != null)
            {
               foreach (var consoleNic in hostNetworkInfo.ConsoleVnic)
               {
                   // A console NIC belongs to this switch only when its spec has a distributed
                   // port whose SwitchUuid equals the switch's Key.
                   if (consoleNic.Spec.DistributedVirtualPort == null || consoleNic.Spec.DistributedVirtualPort.SwitchUuid != distributedSwitch.Key)
                     continue;

                  if (portGroupList != null)
                  {
                     // Distributed port groups are compared by Key against the port group key of
                     // the NIC's distributed port.
                     var portGroupExists = portGroupList.Find(pg => pg.Key == consoleNic.Spec.DistributedVirtualPort.PortgroupKey);
                     if (portGroupExists == null)
                        continue;
                  }

                  // dvSwitchPorts from the single query is shared by every NIC that is built for
                  // every host.
                  result.Add(new HostConsoleVirtualNicImpl(consoleNic, vmhostId, hostNetworkSystemId, dvSwitchPorts, _client));
               }
            }

            // VMKernelVirtual.
            if (retrieveVmKernel && hostNetworkInfo.Vnic != null)
            {
               foreach (var virtualNic in hostNetworkInfo.Vnic)
               {
                   // The same switch-membership rule as for console NICs, applied to the VMkernel
                   // NICs.
                   if (virtualNic.Spec.DistributedVirtualPort == null || virtualNic.Spec.DistributedVirtualPort.SwitchUuid != distributedSwitch.Key)
                     continue;

                  if (portGroupList != null)
                  {
                     var portGroupExists = portGroupList.Find(pg => pg.Key == virtualNic.Spec.DistributedVirtualPort.PortgroupKey);
                     if (portGroupExists == null)
                        continue;
                  }

                  result.Add(new HostVMKernelVirtualNicImpl(virtualNic, vmhostId, hostNetworkSystemId, dvSwitchPorts, _client));
               }
            }
         }

         // The name and id filters run once, after the NICs of all hosts are gathered. Their order
         // is the same as in the standard path.
         if (!name.IsEmpty())
         {
             result = new List<HostNicInterop>(result.FilterStream("Name", name, true));
         }

         if (!id.IsEmpty())
         {
             result = new List<HostNicInterop>(result.FilterStream("Id", id, false));
         }

         return result.ToArray();
      }

      /// <summary>
      /// Returns the first proxy switch whose DvsUuid equals the key. It never returns null: when
      /// ProxySwitch is null or nothing matches, it throws an invalid-argument error.
      /// </summary>
      private static HostProxySwitch TryGetHostProxySwitch(string distributedSwitchKey, HostNetworkInfo hostNetworkInfo)
      {
         HostProxySwitch hostProxySwitch = null;

         if (hostNetworkInfo.ProxySwitch != null)
         {
            foreach (var proxySwitch in hostNetworkInfo.ProxySwitch)
            {
                if (proxySwitch.DvsUuid == distributedSwitchKey)
                {
                    hostProxySwitch = proxySwitch;
                    break;
                }
            }
         }

         if (hostProxySwitch == null)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetHostProxySwitch_NotFound", "HostProxySwitch");
         }

         return hostProxySwitch;
      }

      /// <summary>
      /// Builds the connection a host NIC uses to join a distributed switch. SwitchUuid is always
      /// set. A port group name takes precedence over a port key, and if neither is given the
      /// method throws.
      /// </summary>
      private DistributedVirtualSwitchPortConnection TryGetDVPortConnection(DistributedSwitchInterop dvSwitch, VMHostInterop host, string portGroupName, string portKey)
      {
         // The same API 4.0 requirement as the distributed NIC lookup.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         var dvSwitchManager = TryGetDVSwitchManager();

         DVSManagerDvsConfigTarget configTarget = null;
         try
         {
            // The config target is queried for the given host only. Server errors are converted
            // and thrown.
            configTarget = dvSwitchManager.QueryDvsConfigTarget(InteropHelper.ConvertToMoRef(host.Id), null);
         }
         catch (Exception exception)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_TryGetDVPortConnection_ViError", exception );
         }

         // A null config target is reported as an invalid argument, not returned.
         if (configTarget == null)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_ConfigTargetNotfound", "configTarget");
         }

         // The switch must appear in the host's config target. Its SwitchUuid is taken from that
         // entry rather than from dvSwitch.
         var switchInfo = TryValidateDistributedSwitchAgainstDvsConfigTarget(dvSwitch, host, configTarget);
         var dvPortConnection = new DistributedVirtualSwitchPortConnection();
         dvPortConnection.SwitchUuid = switchInfo.SwitchUuid;

         // Example: with portGroupName "PG1" and portKey "10" both given, only PG1 is validated
         // and portKey is ignored. That leaves PortKey unset, so only the port group is set.
         if (!string.IsNullOrEmpty(portGroupName))
         {
            var portGroupInfo = TryValidateDVPortGroup(switchInfo, configTarget, portGroupName);
            dvPortConnection.PortgroupKey = portGroupInfo.PortgroupKey;
         }
         else if (!string.IsNullOrEmpty(portKey))
         {
            // The port is looked up on the switch object named in the config target. Both its port
            // group key and its own key are copied into the connection.
            var port = TryValidateDVPort(switchInfo.DistributedVirtualSwitch, portKey);
            dvPortConnection.PortgroupKey = port.PortgroupKey;
            dvPortConnection.PortKey = port.Key;
         }
         else
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_PortAndPortGroupNotSpecified", "Portgroup");
         }

         return dvPortConnection;
      }

      /// <summary>
      /// Test validity of specified dvPort
      /// </summary>
      internal DistributedVirtualPort TryValidateDVPort(ManagedObjectReference switchMoRef, string portKey)
      {
         // The criteria ask only for ports that are not connected and are not uplinks, with
         // exactly this key. A connected port or an uplink port therefore yields no match.
         var criteria = new DistributedVirtualSwitchPortCriteria();
         criteria.Connected = false;
         criteria.UplinkPort = false;
         criteria.PortKey = new[] { portKey };

         var switchObject = new DistributedVirtualSwitch(_client.ConnectivityService.ViNetClient, switchMoRef);

         DistributedVirtualPort[] availablePorts = null;
         try
         {
            // Fetch errors from the server are converted and thrown.
            availablePorts = switchObject.FetchDVPorts(criteria);
         }
         catch (Exception exception)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_TryValidateDVPort_ViError", exception);
         }

         // Exactly one port must come back. Zero matches, or more than one, counts as "port not
         // found".
         if (availablePorts == null || availablePorts.Length != 1)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_PortNotFound", "portId", portKey);
         }

         return availablePorts[0];
      }

      /// <summary>
      /// Test validity of specified dvPortGroup
      /// </summary>
      private DistributedVirtualPortgroupInfo TryValidateDVPortGroup(DistributedVirtualSwitchInfo switchInfo, DVSManagerDvsConfigTarget configTarget, string portGroupName)
      {
         // The first port group that matches both the switch UUID and the name is used.
         DistributedVirtualPortgroupInfo dvPortgroup = null;

         if (configTarget.DistributedVirtualPortgroup != null)
         {
            foreach (var portGroup in configTarget.DistributedVirtualPortgroup)
            {
                // Names are compared case-insensitively, so "pg1" matches "PG1". The switch UUID
                // must match exactly.
                if (portGroup.SwitchUuid == switchInfo.SwitchUuid && portGroup.PortgroupName.Equals(portGroupName, StringComparison.OrdinalIgnoreCase))
                {
                    dvPortgroup = portGroup;
                    break;
                }
            }
         }

         if (dvPortgroup == null)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_dvPortGroupNotAvailable", "portGroupName", portGroupName, switchInfo.SwitchName);
         }

         // After the name match, the group must still pass the uplink and port-group type checks.
         TryValidateDVPortGroupForVNicConnection(dvPortgroup);

         return dvPortgroup;
      }

      /// <summary>
      /// Test validity of dvPortGroup for VNic Connection
      /// </summary>
      internal void TryValidateDVPortGroupForVNicConnection(DistributedVirtualPortgroupInfo dvPortgroupInfo)
      {
         // Uplink port groups are always rejected for a virtual NIC connection.
         if (dvPortgroupInfo.UplinkPortgroup)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_UplinkPortgroup", "PortgroupName", dvPortgroupInfo.PortgroupName);
         }

         // The port group type string is converted to the enum by name before it is compared.
         var portGroupType = dvPortgroupInfo.PortgroupType.ConvertEnumNameBased<DistributedVirtualPortgroupPortgroupType>();

         // Only on a direct ESX session are early-binding and late-binding groups rejected. Any
         // other type passes. On other sessions, only the uplink check applies.
         if (_client.ConnectivityService.IsEsxSession())
         {
             if (portGroupType == DistributedVirtualPortgroupPortgroupType.earlyBinding ||
                 portGroupType == DistributedVirtualPortgroupPortgroupType.lateBinding)
             {
                 throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_NotValidPortgroupType", "PortgroupName", dvPortgroupInfo.PortgroupName);
             }
         }
      }

      /// <summary>
      /// Test validity of dvSwitch against dvConfigTarget info.
      /// </summary>
      private DistributedVirtualSwitchInfo TryValidateDistributedSwitchAgainstDvsConfigTarget(DistributedSwitchInterop dvSwitch, VMHostInterop host, DVSManagerDvsConfigTarget configTarget)
      {
         DistributedVirtualSwitchInfo switchInfo = null;
         if (configTarget.DistributedVirtualSwitch != null)
         {
            // The config target's switches are filtered by SwitchUuid against the switch's Key.
            // The first match is taken.
            var filteredList = new List<DistributedVirtualSwitchInfo>(configTarget.DistributedVirtualSwitch.FilterStream("SwitchUuid", new[] { dvSwitch.Key }, true));

            if (filteredList.Count > 0)
            {
               switchInfo = filteredList[0];
            }
         }

         if (switchInfo == null)
         {
             // The error names both the switch and the host, since the switch is missing from that
             // host's config target.
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_dvSwitchNotAvailable", "SwitchName", dvSwitch.Name, host.Name);
         }

         return switchInfo;
      }

      private DistributedVirtualSwitchManager TryGetDVSwitchManager()
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         // The manager reference comes from the connection's service content. When it is null, an
         // invalid-argument error is thrown instead of building a manager.
         if (viNetClient.ServiceContent.DvSwitchManager == null)
         {
             throw ExceptionHelper.NewInvalidArgument("Client20_VirtualNetworkServiceImpl_TryGetAvailableDVPortGroup_DvSwitchManagerNotFound", "DvSwitchManager");
         }

         // The manager object is bound to the current client connection and to the reference from
         // the service content.
         var dvSwitchManager = new DistributedVirtualSwitchManager(viNetClient, viNetClient.ServiceContent.DvSwitchManager);

         return dvSwitchManager;
      }
      #endregion
   }
}
