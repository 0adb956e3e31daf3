/*
 * Builds host network changes for detaching physical NICs, lists port groups, and creates VMkernel
 * or Service Console port groups on standard and distributed switches. The removal helpers read a
 * host's network info and return edit configs in which each affected switch keeps every bonded NIC
 * except the ones being removed. The port group enumerators combine distributed and standard
 * results, report per-container errors to the error service instead of stopping, and drop repeated
 * items by Uid. Methods that touch the host first load the needed property path with
 * UpdateViewData and only then read the linked views. All server calls go through the shared
 * _client connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.Vim;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region GetVirtualSwitch methods

      /// <summary>
      /// Returns one edit config for each standard switch, other than the one whose name matches
      /// currentSwitch, whose bond bridge lists at least one of the given NICs. The new spec keeps
      /// NumPorts and bonds only the NICs that remain. For example, with a bridge of [vmnic0,
      /// vmnic1] and vmnic1 being removed, the bridge becomes [vmnic0]. If every bonded NIC is
      /// removed, no bridge is set, so the switch is left without uplinks. Switches with no spec, a
      /// non-bond bridge or an empty NIC list are left out. hostNetworkInfo.Vswitch must not be
      /// null.
      /// </summary>
      private static List<HostVirtualSwitchConfig> GetVirtualSwitchConfigsForPNicRemoval(
      HostNetworkInfo hostNetworkInfo, List<PhysicalNicInterop> physicalNicsList, VirtualSwitchInterop currentSwitch)
      {
         var retList = new List<HostVirtualSwitchConfig>();

         foreach (var hostVirtualSwitch in hostNetworkInfo.Vswitch)
         {
            if (hostVirtualSwitch.Name == currentSwitch.Name)
            {
               continue;
            }

            if (hostVirtualSwitch.Spec != null && hostVirtualSwitch.Spec.Bridge != null && hostVirtualSwitch.Spec.Bridge is HostVirtualSwitchBondBridge)
            {
               var hostVswitchBondBridge = (HostVirtualSwitchBondBridge)hostVirtualSwitch.Spec.Bridge;
               if (hostVswitchBondBridge.NicDevice.HasValue())
               {
                  if (physicalNicsList.Find(pNic => Array.IndexOf(hostVswitchBondBridge.NicDevice, pNic.DeviceName) != -1) != null)
                  {
                     var hostVirSwitchConfig = new HostVirtualSwitchConfig
                     {
                        ChangeOperation = HostConfigChangeOperation.edit.ToString(),
                        Name = hostVirtualSwitch.Name,
                        Spec = new HostVirtualSwitchSpec
                        {
                           NumPorts = hostVirtualSwitch.Spec.NumPorts
                        }
                     };

                     var newBridge = new HostVirtualSwitchBondBridge();
                     // The remaining NICs are taken from a copy, so the host's current spec object
                     // is not changed.
                     var nicDevice = new List<string>(((HostVirtualSwitchBondBridge)hostVirtualSwitch.Spec.Bridge).NicDevice);
                     nicDevice.RemoveAll(vSwitchPNic => physicalNicsList.Find(pNic => pNic.DeviceName == vSwitchPNic) != null);
                     newBridge.NicDevice = nicDevice.ToArray();

                     if (newBridge.NicDevice.HasValue())
                     {
                        hostVirSwitchConfig.Spec.Bridge = newBridge;
                     }

                     retList.Add(hostVirSwitchConfig);
                  }
               }
            }
         }

         return retList;
      }

      /// <summary>
      /// Does the same as the standard-switch helper for distributed (proxy) switches, keyed by
      /// DvsUuid instead of name. Only pNIC-backed proxy switches that use any of the given NICs
      /// get a config. Their new backing lists every PnicSpec whose device is not being removed.
      /// Unlike the standard case, an empty array is still sent when every NIC is removed.
      /// hostNetworkInfo.ProxySwitch must not be null.
      /// </summary>
      private static List<HostProxySwitchConfig> GetProxySwitchConfigsForPNicRemoval(
         HostNetworkInfo hostNetworkInfo, List<PhysicalNicInterop> physicalNicsList)
      {
         var retList = new List<HostProxySwitchConfig>();

         foreach (var hostProxySwitch in hostNetworkInfo.ProxySwitch)
         {
            if (hostProxySwitch.Spec != null && hostProxySwitch.Spec.Backing != null
               && hostProxySwitch.Spec.Backing is DistributedVirtualSwitchHostMemberPnicBacking)
            {
               var pNicBacking = (DistributedVirtualSwitchHostMemberPnicBacking)hostProxySwitch.Spec.Backing;
               if (pNicBacking.PnicSpec.HasValue())
               {
                  // Flattening the specs to device names lets the match use Array.IndexOf, as the
                  // bond-bridge case does.
                  var proxySwitchPNicNames = Array.ConvertAll(pNicBacking.PnicSpec, spec => spec.PnicDevice);
                  if (physicalNicsList.Find(pNic => Array.IndexOf(proxySwitchPNicNames, pNic.DeviceName) != -1) != null)
                  {
                     var newProxySwitchConfig = new HostProxySwitchConfig
                     {
                        ChangeOperation = HostConfigChangeOperation.edit.ToString(),
                        Uuid = hostProxySwitch.DvsUuid,
                        Spec = new HostProxySwitchSpec
                        {
                           Backing = new DistributedVirtualSwitchHostMemberPnicBacking()
                        }
                     };

                     var pNicSpecList = new List<DistributedVirtualSwitchHostMemberPnicSpec>(((DistributedVirtualSwitchHostMemberPnicBacking)hostProxySwitch.Spec.Backing).PnicSpec);
                     pNicSpecList.RemoveAll(pNicSpec => physicalNicsList.Find(pNic => pNic.DeviceName == pNicSpec.PnicDevice) != null);

                     ((DistributedVirtualSwitchHostMemberPnicBacking)newProxySwitchConfig.Spec.Backing).PnicSpec = pNicSpecList.ToArray();

                     retList.Add(newProxySwitchConfig);
                  }
               }
            }
         }

         return retList;
      }

      /// <summary>
      /// This is an iterator, so nothing runs until the caller enumerates it. Each container is
      /// searched for distributed port groups first, then standard ones, and every Uid is yielded
      /// at most once across all containers. A null containerList becomes a single null container,
      /// which means searching without a scope. Errors for one container are passed to the error
      /// service, and the loop moves on to the next container.
      /// </summary>
      private IEnumerable<VirtualPortGroupBaseInterop> GetVirtualPortGroup(
         List<string> simpleIdList, List<VIObjectInterop> containerList, bool standard, bool distributed)
      {
         var hashSeenPIgs = new List<string>();
         // Standard port groups are searched only when no id list is given.
         standard = standard && (simpleIdList == null || simpleIdList.Count == 0);
         if (containerList == null)
         {
            containerList = CommonUtil.CreateSingleElementList<VIObjectInterop>(null);
         }
         // The id list is used for a direct lookup only when it holds full ids and there is no
         // container scope.
         bool canTryRetriveByuidList = MoServiceImpl.CanRetriveByFullIds(simpleIdList);
         foreach (VIObjectInterop container in containerList)
         {
            if ((container != null) && !TryValidateVirtualPortGroupContainer(container)) continue;

            // A virtual switch container can only hold standard port groups, so the distributed
            // search is skipped for it.
            if (distributed && !(container is VirtualSwitchInterop))
            {
               IEnumerable<DistributedPortGroupInterop> distributedPortGroups =
                  (canTryRetriveByuidList && (container == null)) ?
                  GetDistributedPortgroupByIdList(simpleIdList.ToArray()) :
                  GetDistributedPortgroup(container);
               // C# does not allow yield return inside a try block that has a catch clause. The
               // enumerator is therefore stepped by hand, so that failures raised by MoveNext can
               // be caught while items are still yielded outside the try.
               var distributedPortEnumerator = distributedPortGroups.GetEnumerator();
               bool continueOuterLoop = false;
               if (distributedPortEnumerator != null)
               {
                  while (true)
                  {
                     VirtualPortGroupBaseInterop item = null;
                     try
                     {
                        // The terminating scope makes errors raised during MoveNext surface as
                        // exceptions, which the catch blocks below can handle.
                        using (ErrorCallbackScope.CreateTerminatingScope())
                        {
                           if (distributedPortEnumerator.MoveNext())
                           {
                              item = distributedPortEnumerator.Current;
                           }
                        }
                     }
                     catch (EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound e)
                     {
                        // With a known container, the lookup failure is wrapped in an
                        // InvalidArgument error that names the container. Without one, the
                        // original error is reported unchanged.
                        if (container != null)
                        {
                           CoreServiceFactory.CoreService.ErrorService.ProcessError(
                              ExceptionHelper.CreateServerWrapperException(
                                 "Client20_VirtualNetworkServiceImpl_GetVirtualPortGroup_ContainerNotFound",
                                 Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument,
                                 null,
                                 e,
                                 typeof(Sdk.Types.V1.ErrorHandling.VimException.VimException),
                                 ResourceHelper.ResourceService,
                                 _client.ConnectionId,
                                 new object[] { container.Name })
                              );
                        }
                        else
                        {
                           CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
                        }
                        // After a distributed lookup error, the rest of this container is skipped,
                        // including its standard port groups.
                        continueOuterLoop = true;
                        break;
                     }
                     catch (Sdk.Types.V1.ErrorHandling.VimException.VimException e)
                     {
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
                        continueOuterLoop = true;
                        break;
                     }

                     if (item != null)
                     {
                        // A duplicate Uid only skips that item, and the while loop goes on to the
                        // next one.
                        if (hashSeenPIgs.Contains(item.Uid)) continue;
                        hashSeenPIgs.Add(item.Uid);
                        yield return item;
                     }
                     else
                     {
                        // A null item means MoveNext returned false and the distributed results
                        // are used up.
                        break;
                     }
                  }
               }

               if (continueOuterLoop)
               {
                  continue;
               }
            }
            if (!standard) continue;

            IEnumerable<VirtualPortGroupInterop> standardPortGroups = null;
            try
            {
               // A failing standard lookup is reported, and the null result then skips this
               // container.
               standardPortGroups = GetStandardPortGroup(container);
            }
            catch (Sdk.Types.V1.ErrorHandling.VimException.VimException e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            }
            if (standardPortGroups == null) continue;

            foreach (VirtualPortGroupInterop item in standardPortGroups)
            {
               if (hashSeenPIgs.Contains(item.Uid)) continue;
               hashSeenPIgs.Add(item.Uid);
               yield return item;
            }
         }
      }

      #endregion

      /// <summary>
      /// Finds the first standard switch whose Pnic list contains physicalNic.Id and sends it an
      /// edit in which the bond bridge keeps every device except physicalNic.DeviceName. The switch
      /// is matched by the NIC's Id, but the bridge is filtered by its DeviceName. InvalidArgument
      /// is thrown if no switch holds the NIC, or if the holding switch has no bond bridge.
      /// </summary>
      public void RemoveVirtualSwitchPhysicalNetworkAdapter(PhysicalNicInterop physicalNic)
      {
         var viHost = new HostSystem(_client.ConnectivityService.ViNetClient, physicalNic.VMHostId.ConvertToViNetMoRef());
         try
         {
            // Only this property path is fetched, so ConfigManager.LinkedView below is filled in
            // only after this call succeeds.
            viHost.UpdateViewData(new[] { "ConfigManager.NetworkSystem.NetworkInfo" });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_UpdateViewData", e);
         }
         var networkInfo = viHost.ConfigManager.LinkedView.NetworkSystem.NetworkInfo;
         HostVirtualSwitch virtualSwitch = null;
         if (networkInfo.Vswitch != null)
         {
            foreach (HostVirtualSwitch vsw in networkInfo.Vswitch)
            {
               if (vsw.Pnic != null)
               {
                  foreach (string nic in vsw.Pnic)
                  {
                     if (nic == physicalNic.Id)
                     {
                        virtualSwitch = vsw;
                        break;
                     }
                  }
               }

               // Stops at the first matching switch. A NIC is expected to be attached to at most
               // one switch.
               if (virtualSwitch != null)
               {
                  break;
               }
            }
         }

         if (virtualSwitch != null)
         {
            var config = new HostNetworkConfig();
            config.Vswitch = new HostVirtualSwitchConfig[1];
            var vswitch = new HostVirtualSwitchConfig();
            config.Vswitch[0] = vswitch;
            vswitch.ChangeOperation = HostConfigChangeOperation.edit.ToString();
            vswitch.Name = virtualSwitch.Name;
            vswitch.Spec = new HostVirtualSwitchSpec();
            // NumPorts is copied from the current spec so the edit does not change the switch's
            // port count.
            vswitch.Spec.NumPorts = virtualSwitch.Spec.NumPorts;

            var HostVirtualSwitchSpecBondBridge = virtualSwitch.Spec.Bridge as HostVirtualSwitchBondBridge;
            if (HostVirtualSwitchSpecBondBridge != null)
            {
               var nicDevices = new List<string>();
               if (HostVirtualSwitchSpecBondBridge.NicDevice != null)
               {
                  foreach (string nicDevice in HostVirtualSwitchSpecBondBridge.NicDevice)
                  {
                     if (nicDevice != physicalNic.DeviceName)
                     {
                        nicDevices.Add(nicDevice);
                     }
                  }
               }
               // When the removed NIC was the only bonded one, the bridge is left unset, which
               // removes every uplink from the switch.
               if (nicDevices.HasValue())
               {
                  var NewBridge = new HostVirtualSwitchBondBridge();
                  NewBridge.NicDevice = nicDevices.ToArray();
                  vswitch.Spec.Bridge = NewBridge;
               }
               try
               {
                  var hostNetworkSystemView = viHost.ConfigManager.LinkedView.NetworkSystem;
                  // Modify mode applies only the given switch edit, and other host network
                  // settings are left as they are.
                  hostNetworkSystemView.UpdateNetworkConfig(config, HostConfigChangeMode.modify.ToString());
               }
               catch (Exception err)
               {
                  throw _client.ErrorService.ConvertRawServerException(
                     "Core_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter", err);
               }
            }
            else
            {
               throw new InvalidArgument(
                  "VdsImpl_VDSwitchServiceImpl_RemoveVDSwitchPhysicalNetworkAdapter_AdapterNotAdded",
                  Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
                  String.Format(Strings.ViCore_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_AdapterNotAdded, physicalNic.Name),
                  Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Severe,
                  null,
                  null,
                  null,
                  _client.ConnectionId,
                  null,
                  null,
                  null);
            }

         }
         else
         {
            throw new InvalidArgument(
               "VdsImpl_VDSwitchServiceImpl_RemoveVDSwitchPhysicalNetworkAdapter_AdapterNotAdded",
               Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
               String.Format(Strings.ViCore_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_AdapterNotAdded, physicalNic.Name),
               Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Severe,
               null,
               null,
               null,
               _client.ConnectionId,
               null,
               null,
               null);
         }
      }

      /// <summary>
      /// This is an iterator: the host is read only when enumeration starts, and errors from
      /// UpdateViewData appear on the first MoveNext. For each network adapter with network
      /// backing, it finds the host port group whose name equals the backing DeviceName and yields
      /// it together with the switch named in its VswitchName. Adapters with any other backing, or
      /// with no matching port group, yield nothing.
      /// </summary>
      private IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroupForVM(VirtualMachineInterop vm)
      {
         HostSystem hostSys = new HostSystem(_client.ConnectivityService.ViNetClient, vm.VMHost.Id.ConvertToViNetMoRef());
         try
         {
            hostSys.UpdateViewData(new string[] {"Config.Network.Portgroup"});
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_GetVirtualPortGroupForVM_UpdateHostViewData", e);
         }
         // If the host has no network config, hostPort stays null and no adapter can match.
         HostPortGroup[] hostPort = (hostSys.Config != null && hostSys.Config.Network != null) ? hostSys.Config.Network.Portgroup : null;
         string name;
         var networkAdapters = GetNetworkAdapter(vm);
         foreach (var eachAdapter in networkAdapters)
         {
            HostPortGroup hostPortGroup = null;
            if (((Vim.VirtualDevice)eachAdapter.ExtensionData).Backing is EvteTo.Vim.VirtualEthernetCardNetworkBackingInfo)
            {
               VirtualEthernetCardNetworkBackingInfo networkBacking = (VirtualEthernetCardNetworkBackingInfo)((Vim.VirtualDevice)eachAdapter.ExtensionData).Backing;
               name = networkBacking.DeviceName;
               if (hostPort != null)
               {
                  foreach (HostPortGroup hpg in hostPort)
                  {
                     if (hpg.Spec.Name == name)
                     {
                        hostPortGroup = hpg;
                        break;
                     }
                  }
               }
            }
            else
            {
               continue;
            }
            if (hostPortGroup != null)
            {
               name = hostPortGroup.Spec.VswitchName;
               // The host's switches are looked up again for each matched adapter. FirstOrDefault
               // passes null when no switch has that name.
               var virtualSwitch = GetVirtualSwitch(vm.VMHost.ConvertToVersion<VMHostInterop>()).FirstOrDefault(
                  vs => vs.Name == name);
                  yield return new StandardPortGroupImpl(_client, hostPortGroup, virtualSwitch);
            }
         }
      }

      /// <summary>
      /// Adds a port group named "Service Console" or "VMkernel" to the given switch, with a
      /// numeric suffix when the base name is already taken on any switch of the same host. It
      /// returns the name it actually used. Failures from AddPortGroup are converted to client
      /// errors.
      /// </summary>
      private string CreateNewVNicPortGroup(VirtualSwitchInterop virtualSwitch, HostNetworkSystem networkSystem, 
         bool isConsolePortGroup)
      {
         string portGroupName = isConsolePortGroup
                                   ? "Service Console"
                                   : "VMkernel";
         List<VIObjectInterop> list = new List<VIObjectInterop>();
         // The cast needs virtualSwitch to be the concrete VirtualSwitch type, which gives access
         // to its VMHost.
         var virtualswitches = GetVirtualSwitch(((VirtualSwitch)virtualSwitch).VMHost.ConvertToVersion<VMHostInterop>());
         list.AddRange(virtualswitches.UpcastList<VirtualSwitchInterop, VIObjectInterop>());
         // The pattern matches existing port groups whose names start with the base name, on every
         // switch of the host.
         var portgroups = GetVirtualPortGroup(new[] { string.Format("{0}*", portGroupName) }, null, list, true, false);
         string actualName = portGroupName;
         if (portgroups != null)
         {
            var pgList = new List<string>();
            foreach (VirtualPortGroupInterop pg in portgroups)
            {
               pgList.Add(pg.Name);
            }
            // Suffixes start at 2 and go up until a free name is found. For example, if "VMkernel"
            // and "VMkernel2" exist, the loop tries "VMkernel2" and then settles on "VMkernel3".
            // If the base name is free, it is used as is.
            int i = 2;
            while (pgList.Contains(actualName))
            {
               actualName = string.Format("{0}{1}", portGroupName, i);
               i++;
            }
         }

         // The new group has VLAN 0 and an empty policy, so it takes its settings from the switch.
         var portgroupSpec = new HostPortGroupSpec
         {
            Name = actualName,
            VlanId = 0,
            VswitchName = virtualSwitch.Name,
            Policy = new HostNetworkPolicy()
         };

         try
         {
            networkSystem.AddPortGroup(portgroupSpec);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Core_VirtualNetworkServiceImpl_CreateNewVNicPortGroup", e);
         }

         return actualName;
      }

      private List<string> GetCurrentlyConnectedPNics(VirtualSwitchInterop virtualSwitch, HostNetworkInfo hostNetworkInfo)
      {
         // Finds the host's switch by name. A switch with that name must exist in
         // hostNetworkInfo.Vswitch, because the overload below reads its Spec directly.
         HostVirtualSwitch currentHostVirtualSwitch = Array.Find(hostNetworkInfo.Vswitch, (vSwitch => (vSwitch.Name == virtualSwitch.Name )));
         return GetCurrentlyConnectedPNics(currentHostVirtualSwitch);
      }

      /// <summary>
      /// Returns a new list of the devices in the switch's bond bridge. The list is empty when the
      /// switch has no spec or its bridge is not a bond bridge, and callers may change it freely.
      /// </summary>
      private List<string> GetCurrentlyConnectedPNics(HostVirtualSwitch hostVirtualSwitch)
      {
         var currentlyConnectedPNics = new List<string>();
         if (hostVirtualSwitch.Spec != null && hostVirtualSwitch.Spec.Bridge != null &&
             hostVirtualSwitch.Spec.Bridge is HostVirtualSwitchBondBridge)
         {

            currentlyConnectedPNics.AddRange(new List<string>(((HostVirtualSwitchBondBridge)hostVirtualSwitch.Spec.Bridge).NicDevice));
         }

         return currentlyConnectedPNics;
      }
   }
}
