/*
 * Creates, modifies and removes standard virtual switches on a host through the host's network
 * system managed object, and collects a host's network adapters. Creating and modifying build a
 * HostVirtualSwitchSpec (port count, MTU, a bond bridge of uplink NICs) and send it with
 * HostNetworkSystem.AddVirtualSwitch or UpdateVirtualSwitch. The switch is then re-read from the
 * network system's "networkInfo.vswitch" property by name and wrapped as a VirtualSwitchImpl. On
 * servers at API 5.0 or later, removal first deletes the switch's port groups in one batched
 * network config update. The adapter queries gather physical, console and VMkernel NICs from the
 * host's network info and then filter them by name and id.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10Ps;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System.Collections;
   using System.Linq;
   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Impl.Resources;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
   using VimVSwitch = EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.VirtualSwitch;
   using Vim = EvteTo.Vim;
   using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
   using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
   using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
   using ManagedObjectNotFound = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound;

   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region Virtual Switch
      /// <summary>
      /// Creates a new virtual switch on the specified host. Virtual switch name must be unique per host.
      /// </summary>
      /// <param name="host">The host on which the virtual switch will be created</param>
      /// <param name="name">The name of the virtual switch</param>
      /// <param name="numPorts">Obsolete.</param>
      /// <param name="nicList">The list of uplinks (Nics) to attach to the virtual switch</param>
      /// <param name="mtu">Max packet size.</param>
      public VirtualSwitchInterop NewVirtualSwitch(VMHostInterop host,
                                                           string name,
                                                           Int32? numPorts,
                                                           string[] nicList,
                                                           Int32? mtu)
      {
         // On hosts at API 5.5 or later, a caller-supplied port count is reported as an error
         // through the error service. If that service returns, the caller's value is kept and
         // still written to the spec. Either way numPorts ends up with a value, either the
         // caller's or 64.
         if (ConnectivityServiceImpl.IsApiVersionSupported(5, 5, null, host.Version))
         {
            if (numPorts.HasValue)
            {
               var ex = new VimException(
                  "Client20_VmHostServiceImpl_NewVirtualSwitch_NumPortObsolete",
                  ErrorCategory.InvalidArgument,
                  Strings.Client20_VmHostServiceImpl_NewVirtualSwitch_NumPortObsolete,
                  VimExceptionSeverity.Error);

               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            }
            else
            {
               // Initialize null number of ports as default 64.
               numPorts = 64;
            }
         }
         else
         {
            // NumPorts defaults to 64 for older API versions
            numPorts = numPorts ?? 64;
         }

         // The same network system reference is used for the add call and for re-reading the new
         // switch afterwards.
         var hostNetworkSystemRef = GetNetworkSystemRefByHostId(host.Id);

         var spec = new HostVirtualSwitchSpec();

         if (numPorts != null)
         {
            spec.NumPorts = numPorts.Value;
         }

         // The mtu is copied as given, so a null mtu leaves the spec's Mtu unset.
         spec.Mtu = mtu;
         
         // Only a non-empty NIC list creates a bond bridge. A null or empty array leaves the spec
         // with no bridge at all.
         if ((nicList != null) && (nicList.Length > 0))
         {
            spec.Bridge = new HostVirtualSwitchBondBridge();
            ((HostVirtualSwitchBondBridge)spec.Bridge).NicDevice = nicList;
         }

         // The wrapper binds the connection's client to this host's network system reference, so
         // the add goes to the host that owns the switch.
         var hostNetSys = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, hostNetworkSystemRef);
         try
         {
            hostNetSys.AddVirtualSwitch(name, spec);
         }
         catch (Exception e)
         {
            // Any exception from the add is converted under the NewVirtualSwitch error key and
            // rethrown, so the re-read below runs only after a successful add.
            throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_NewVirtualSwitch_ViError", e);
         }

         // Return the new switch for the caller.
         return GetVirtualSwitch(hostNetworkSystemRef, name);
      }

      /// <summary>
      /// Modifies the specified virtual switch.
      /// </summary>
      /// <param name="virtualSwitch">The switch to modify.</param>
      /// <param name="numPorts">Obsolete.</param>
      /// <param name="nicList">The new uplink list (Nics attached to the switch). Pass null parameter to keep the current list.</param>
      /// <param name="mtu">Max packet size.</param>
      public VirtualSwitchInterop SetVirtualSwitch(VirtualSwitchInterop virtualSwitch,
                                                           Int32? numPorts,
                                                           string[] nicList,
                                                           Int32? mtu)
      {
         // Stays null when no switch with this name is found and the error service returns after
         // processing the not-found error.
         VirtualSwitchInterop returnValue = null;
         
         // The reference is built from the switch's NetworkSystemId, not from its own key. Every
         // server call in this method targets the host network system, and the switch is
         // identified by name.
         var switchRef = InteropHelper.ConvertToMoRef(((VirtualSwitchImpl)virtualSwitch).NetworkSystemId);
         // The spec is read fresh from the server and edited in place, so any field the caller
         // does not pass keeps its current value. A null spec means the network system reports no
         // switch with this name.
         var spec = GetVirtualSwitchSpec(switchRef, virtualSwitch.Name);

         if (spec != null)
         {
            if (numPorts.HasValue)
            {
               // Unlike NewVirtualSwitch, the version is checked only when a count is given. Older
               // hosts accept the count silently. On 5.5 or later hosts the count is still applied
               // if the error service returns.
               if (ConnectivityServiceImpl.IsApiVersionSupported(5, 5, null, virtualSwitch.VMHost.Version))
               {
                  VimException ex = new VimException(
                     "Client20_VmHostServiceImpl_SetVirtualSwitch_NumPortObsolete",
                     ErrorCategory.InvalidArgument,
                     Strings.Client20_VmHostServiceImpl_SetVirtualSwitch_NumPortObsolete,
                     VimExceptionSeverity.Error);

                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
               }
         
               spec.NumPorts = numPorts.Value;
            }

            // A null nicList keeps both the current bridge and the NIC teaming order. An empty
            // array clears both, and a non-empty array replaces both.
            if (nicList != null)
            {
               if (nicList.Length > 0)
               {
                  // This line dereferences spec.Policy.NicTeaming without a null check, so it
                  // relies on the server-returned spec carrying a teaming policy.
                  if (spec.Policy.NicTeaming.NicOrder == null)
                  {
                     spec.Policy.NicTeaming.NicOrder = new HostNicOrderPolicy();
                  }
                  // Every given NIC becomes active and the standby list is cleared. For example,
                  // passing vmnic0 and vmnic1 makes both active and both bridged.
                  spec.Policy.NicTeaming.NicOrder.ActiveNic = nicList;
                  spec.Policy.NicTeaming.NicOrder.StandbyNic = null;
                  // A missing bridge, or a bridge of another type, is replaced with a bond bridge,
                  // because only the bond bridge holds an array of NIC devices.
                  if ((spec.Bridge == null) || !(spec.Bridge is HostVirtualSwitchBondBridge))
                  {
                     spec.Bridge = new HostVirtualSwitchBondBridge();
                  }
                  ((HostVirtualSwitchBondBridge) spec.Bridge).NicDevice = nicList;
               }
               else
               {
                  // An empty list clears the bridge and the teaming order together, so the teaming
                  // order lists no NICs that the switch no longer has.
                  spec.Bridge = null;
                  spec.Policy.NicTeaming.NicOrder = null;
               }
            }

            // A null mtu keeps the switch's current value; a given mtu replaces it.
            if (mtu.HasValue)
            {
               spec.Mtu = mtu;
            }

            // As in NewVirtualSwitch, the wrapper is bound to the host network system, because
            // switchRef came from NetworkSystemId.
            HostNetworkSystem hostNetSys = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, switchRef);
            try
            {
               // The whole spec goes back to the server, including the untouched fields read
               // earlier, so a partial change does not reset other settings.
               hostNetSys.UpdateVirtualSwitch(virtualSwitch.Name, spec);
            }
            catch (Exception error)
            {
               // Server failures are converted under the SetVirtualSwitch error key and rethrown,
               // so no stale switch object is returned.
               throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_SetVirtualSwitch25_ViError", error);
            }

            // The switch is re-read so the caller gets the server's state after the update, not
            // the locally edited spec.
            returnValue = GetVirtualSwitch(switchRef, virtualSwitch.Name);
         }
         else
         {
            // For an unknown switch name, a client-side ManagedObjectNotFound exception is built
            // for this connection and handed to the error service. If that service returns, the
            // method returns null.
            VimException e = ExceptionHelper.CreateClientSideException(
               "Client20_VirtualNetworkService_SetVirtualSwitch_ObjectNotFound",
               ErrorCategory.NotFound, null, null,
               typeof(ManagedObjectNotFound), ResourceHelper.ResourceService,
               _client.ConnectionId);

            CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
         }

         return returnValue;   
      }

      /// <summary>
      /// Removes the switch by name through its host network system. On newer servers the switch's
      /// port groups are removed first.
      /// </summary>
      public void RemoveVirtualSwitch(VirtualSwitchInterop vswitch)
      {
         var switchRef = InteropHelper.ConvertToMoRef(((VirtualSwitchImpl)vswitch).NetworkSystemId);

         // This check uses the connected server's About.Version, whereas NewVirtualSwitch and
         // SetVirtualSwitch check the host's own version.
         if (ConnectivityServiceImpl.IsApiVersionSupported(
            5,
            0,
            null,
            _client.ConnectivityService.ViNetClient.ServiceContent.About.Version))
         {
            // ESX 5.0 or higher.
            RemoveAllPortGroupsFromVSwitch(vswitch);
         }

         var hostNetSys = new EvteTo.Vim.HostNetworkSystem(_client.ConnectivityService.ViNetClient, switchRef);
         // The removal call has no try/catch, so a server exception from it propagates as raised
         // rather than being converted through the error service.
         hostNetSys.RemoveVirtualSwitch(vswitch.Name);
      }

      /// <summary>
      /// Gets the virtual switch by name stored in the vSwitchName input params within the specified host.
      /// </summary>
      /// <param name="hostId">Managed ID of the host to retrieve the information from.</param>
      /// <param name="vSwitchName">Name of the virtual switch.</param>
      /// <returns>If such would exist returns the virtual switch with the specified name, if not returns null.</returns>
    
      private HostVirtualSwitch GetHostVirtualSwitchByName(string hostId, string vSwitchName)
      {
         // Array.Find returns null when no switch matches. GetHostVirtualSwitchList never returns
         // null, so Find always receives an array. string.Equals compares ordinally and is
         // case-sensitive.
         return Array.Find(this.GetHostVirtualSwitchList(hostId), delegate (EvteTo.Vim.HostVirtualSwitch item) {
            return item.Name.Equals(vSwitchName);
         });
      }

      /// <summary>
      /// Gets the virtual switch spec by it's vSwitchName on the specified networkSystemRef
      /// </summary>
      /// <param name="networkSystemRef">network system object reference</param>
      /// <param name="vSwitchName">virtual switch name</param>
      /// <returns>The virtual switch spec.</returns>
      private EvteTo.Vim.HostVirtualSwitchSpec GetVirtualSwitchSpec(Vim.ManagedObjectReference networkSystemRef,
                                                                                 string vSwitchName)
      {
         EvteTo.Vim.HostVirtualSwitchSpec spec = null;
         // This reads the network system's "networkInfo.vswitch" property, while
         // GetHostVirtualSwitchList reads the host's "config.network.vswitch".
         var switches = (EvteTo.Vim.HostVirtualSwitch[])_client.MoService.GetMoSingleProperty(networkSystemRef, "networkInfo.vswitch");
         if (switches != null)
         {
            foreach (EvteTo.Vim.HostVirtualSwitch sw in switches)
            {
               // The first switch with an exactly matching, case-sensitive name wins, and the loop
               // stops there.
               if (sw.Name == vSwitchName)
               {
                  // The returned spec is the object from the fetched data, and SetVirtualSwitch
                  // edits it directly before sending it back.
                  spec = sw.Spec;
                  break;
               }
            }
         }
         return spec;
      }

      /// <summary>
      /// Gets the host virtual switch list by it's id on the specified host Id
      /// </summary>
      /// <param name="hostId">Host Identifier.</param>
      /// <returns>The host virtual switch list</returns>
      private EvteTo.Vim.HostVirtualSwitch[] GetHostVirtualSwitchList(string hostId)
      {
         EvteTo.Vim.HostVirtualSwitch[] switches = null;

         try
         {
            // Any exception while reading the host's config is swallowed, so a host without
            // network config yields no switches instead of an error.
            switches = (EvteTo.Vim.HostVirtualSwitch[]) _client.MoService.GetMoSingleProperty(InteropHelper.ConvertToMoRef(hostId), "config.network.vswitch");
         }
         catch
         {
            // ignore, config is not defined for the host
         }

         // Both a null property value and a swallowed exception become an empty array, so callers
         // can search the result without a null check.
         return switches ?? new EvteTo.Vim.HostVirtualSwitch[0];
      }

      private VirtualSwitchInterop InitVirtualSwitch(EvteTo.Vim.HostVirtualSwitch vswitch,
                                                             string networkSystemId,
                                                             string hostId)
      {
         string[] nicList = null;
         // A bond bridge yields its whole NIC array, and a simple bridge yields its single NIC
         // wrapped in a one-element array. Any other bridge, or no bridge, leaves nicList null.
         // vswitch.Spec must not be null here.
         if (vswitch.Spec.Bridge is EvteTo.Vim.HostVirtualSwitchBondBridge)
         {
            nicList = ((EvteTo.Vim.HostVirtualSwitchBondBridge)vswitch.Spec.Bridge).NicDevice;
         }
         else if (vswitch.Spec.Bridge is EvteTo.Vim.HostVirtualSwitchSimpleBridge)
         {
            string nic = ((EvteTo.Vim.HostVirtualSwitchSimpleBridge)vswitch.Spec.Bridge).NicDevice;
            nicList = new [] { nic };
         }

         // The raw HostVirtualSwitch is passed along with the fields taken from it, so the wrapper
         // also keeps the server object it was built from.
         return new VirtualSwitchImpl(
            _client,
            vswitch.Key,
            vswitch.Name,
            vswitch.NumPorts,
            vswitch.NumPortsAvailable,
            nicList,
            networkSystemId,
            vswitch.Mtu,
            hostId,
            vswitch);
      }

      /// <summary>
      /// Returns a virtual switch by name on the specified host.
      /// </summary>
      /// <param name="networkSystemRef">The host on which to search for the switch.</param>
      /// <param name="vSwitchName">The name of the switch.</param>
      /// <returns>
      /// <para>1. If such is found - the corresponding virtual switch.</para>
      /// <para>2. If a switch with such a name is not found - null.</para>
      /// </returns>
      private VirtualSwitchInterop GetVirtualSwitch(Vim.ManagedObjectReference networkSystemRef,
                                                    string vSwitchName)
      {
         VirtualSwitchInterop returnSwitch = null;

         // This is the same property read as in GetVirtualSwitchSpec, so the spec lookup and the
         // returned wrapper see the same switch list.
         var switches = (EvteTo.Vim.HostVirtualSwitch[])_client.MoService.GetMoSingleProperty(networkSystemRef, "networkInfo.vswitch");
         if (switches != null)
         {
            var networkSystemId = InteropHelper.ConvertToStringId(networkSystemRef);
            // The host id is resolved once before the loop, so the lookup happens even when no
            // switch matches.
            var hostId = GetHostIdByNetworkSystemId(networkSystemId);
            foreach (EvteTo.Vim.HostVirtualSwitch sw in switches)
            {
               // Here sw.Name.Equals is used, which would throw on a switch with a null name.
               // GetVirtualSwitchSpec uses ==, which would not.
               if (sw.Name.Equals(vSwitchName))
               {
                  returnSwitch = InitVirtualSwitch(sw, networkSystemId, hostId);
                  break;
               }
            }
         }

         return returnSwitch;
      }

      #endregion

      /// <summary>
      /// From the given virtual switch list returns only those networking switches which are accessible by
      /// the virtual NIC list.
      /// </summary>
      /// <param name="hostId">Filtered virtual switch list containing only virtual switches from this host.</param>
      /// <param name="networkAdapterStream">Network adapter stream containing the virtual switch list for filtering.</param>
      /// <returns>List of virtual switches accessible by the virtual NIC list .</returns>
      private IEnumerable<VirtualSwitchInterop> GetFilteredVirtualSwitchList(string hostId,
                                                                 IEnumerable<NetworkAdapterInterop> networkAdapterStream)
      {
         // OfType drops adapters with a null switch and any switch that does not implement
         // VirtualSwitchInterop. Distinct uses default equality. The query is lazy and runs when
         // the result is enumerated.
         return networkAdapterStream.Select(networkAdapter => networkAdapter.VirtualSwitch).OfType<VirtualSwitchInterop>()
                                    .Where(virtualSwitch => (hostId == virtualSwitch.VMHostId))
                                    .Distinct();
      }

      /// <summary>
      /// Removes all the port groups from specific virtual switch.
      /// </summary>
      /// <param name="vswitch">The virtual switch which is going to have its port groups removed.</param>
      private void RemoveAllPortGroupsFromVSwitch(VirtualSwitchInterop vswitch)
      {
         // The cast on null selects the GetVirtualPortGroup overload that takes a string.
         VirtualPortGroupInterop[] portGroupList = CommonUtil.CollectStreamToArray<VirtualPortGroupInterop>(
            GetVirtualPortGroup(vswitch, (string)null));

         // When the switch has no port groups, no server call is made and removal of the switch
         // goes ahead directly.
         if ((portGroupList != null) && (portGroupList.Length > 0))
         {
            var viNetClient = _client.ConnectivityService.ViNetClient;
            var hostNetSys = new HostNetworkSystem(
               viNetClient,
               InteropHelper.ConvertToMoRef(((VirtualSwitchImpl)vswitch).NetworkSystemId));

            var hostNetworkConfig = new HostNetworkConfig();
            // One config entry per port group, all sent in a single UpdateNetworkConfig call. For
            // example, three port groups become a three-element array.
            hostNetworkConfig.Portgroup = new HostPortGroupConfig[portGroupList.Length];
            for (int i = 0; i < portGroupList.Length; i++)
            {
               var hostPortGroupConfig = new HostPortGroupConfig();
               // Each entry is marked "remove" and still carries the port group name, the switch
               // name, the VLAN id and an empty policy, so its spec is fully populated.
               hostPortGroupConfig.ChangeOperation = "remove";
               hostPortGroupConfig.Spec = new HostPortGroupSpec();
               hostPortGroupConfig.Spec.Name = portGroupList[i].Name;
               hostPortGroupConfig.Spec.VswitchName = vswitch.Name;
               hostPortGroupConfig.Spec.VlanId = portGroupList[i].VLanId;
               hostPortGroupConfig.Spec.Policy = new HostNetworkPolicy();
               hostNetworkConfig.Portgroup[i] = hostPortGroupConfig;
            }

            try
            {
               // In the vSphere API, the "modify" change mode applies only the listed entries to
               // the existing network config rather than replacing the whole config.
               hostNetSys.UpdateNetworkConfig(hostNetworkConfig, "modify");
            }
            catch (Exception error)
            {
               // Conversion and rethrow here stop RemoveVirtualSwitch before it tries to remove
               // the switch itself.
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_VirtualNetworkServiceImpl_RemoveAllPortGroupsFromVSwitch_ViError", error);
            }
         }
      }

      public HostNicInterop[] GetVMHostNetworkAdapter(VMHostInterop host,
                                                      bool retrievePhysical,
                                                      bool retrieveConsole,
                                                      bool retrieveVmKernel,
                                                      string[] name,
                                                      string[] id)
      {
         // The public overload takes a host object and delegates with its Id.
         return GetVMHostNetworkAdapter(host.Id, retrievePhysical, retrieveConsole, retrieveVmKernel, name, id);
      }

      private HostNicInterop[] GetVMHostNetworkAdapter(string hostId,
                                                       bool retrievePhysical,
                                                       bool retrieveConsole,
                                                       bool retrieveVmKernel,
                                                       string[] name,
                                                       string[] id)
      {
         var nicList = new List<HostNicInterop>();
         Dictionary<string, DistributedPortGroupImpl> distributedPortGroups;
         // The distributed port groups come back through the out parameter and are passed only to
         // the console and VMkernel NIC lists.
         var networkSystem = GetVMHostNetworkInfo(InteropHelper.ConvertToMoRef(hostId), out distributedPortGroups);
         string networkSystemId = InteropHelper.ConvertToStringId(networkSystem.MoRef);
         var networkInfo = networkSystem.NetworkInfo;

         // The result order is physical NICs first, then console NICs, then VMkernel NICs, and
         // each kind is included only when its flag is set.
         if (retrievePhysical)
         {
            nicList.AddRange(CommonUtil.UpcastList<PhysicalNicInterop, HostNicInterop>(
               GetHostPhysicalNicList(hostId, networkSystemId, networkInfo, null)));
         }

         if (retrieveConsole)
         {
            nicList.AddRange(CommonUtil.UpcastList<HostVirtualNicInterop, HostNicInterop>(
               GetHostConsoleNicList(hostId, networkSystemId, networkInfo, distributedPortGroups)));
         }

         if (retrieveVmKernel)
         {
            nicList.AddRange(CommonUtil.UpcastList<HostVirtualNicInterop, HostNicInterop>(
               GetHostVmKernelNicList(hostId, networkSystemId, networkInfo, distributedPortGroups)));
         }

         // The name filter runs first and the id filter runs on its output, so when both are given
         // an adapter must pass both. A null or empty array skips that filter.
         if (!CommonUtil.IsEmpty(name))
         {
            nicList = new List<HostNicInterop>(
               EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.FilterStream<HostNicInterop>(nicList, "Name", name, true));
         }

         if (!CommonUtil.IsEmpty(id))
         {
            nicList = new List<HostNicInterop>(
               EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.FilterStream<HostNicInterop>(nicList, "Id", id, false));
         }

         // If all three retrieve flags are false, the result is an empty array, not null.
         return nicList.ToArray();
      }

      public HostNicInterop[] GetVMHostNetworkAdapter(DistributedSwitchInterop distributedSwitch,
                                                      bool retrievePhysical,
                                                      bool retrieveConsole,
                                                      bool retrieveVmKernel,
                                                      string[] name,
                                                      string[] id)
      {
         // Passes null port group and host lists into the eight-argument overload, so neither a
         // port group filter nor a host filter is given.
         return GetVMHostNetworkAdapter(distributedSwitch, null, null, retrievePhysical, retrieveConsole, retrieveVmKernel, name, id);
      }

      public HostNicInterop[] GetVMHostNetworkAdapter(VirtualSwitchBaseInterop virtualSwitch,
                                                      IList<VirtualPortGroupBaseInterop> portGroup,
                                                      bool retrievePhysical,
                                                      bool retrieveConsole,
                                                      bool retrieveVmKernel,
                                                      string[] name,
                                                      string[] id)
      {
         // Passes a null host list, so the eight-argument overload applies no host restriction for
         // standard switches.
         return GetVMHostNetworkAdapter(virtualSwitch, portGroup, null, retrievePhysical, retrieveConsole, retrieveVmKernel, name, id);
      }

      public HostNicInterop[] GetVMHostNetworkAdapter(VirtualSwitchBaseInterop virtualSwitch,
                                                      IList<VirtualPortGroupBaseInterop> portGroup,
                                                      IList<VMHostInterop> vmHost,
                                                      bool retrievePhysical,
                                                      bool retrieveConsole,
                                                      bool retrieveVmKernel,
                                                      string[] name,
                                                      string[] id)
      {
         HostNicInterop[] result = null;

         // Dispatch is by runtime type: distributed switches go to the overload that takes
         // DistributedSwitchInterop, along with the host list.
         if (virtualSwitch is DistributedSwitchInterop)
         {
            result = GetVMHostNetworkAdapter(
               (DistributedSwitchInterop)virtualSwitch,
               portGroup,
               vmHost,
               retrievePhysical,
               retrieveConsole,
               retrieveVmKernel,
               name,
               id);
         }
         else
         {
            bool isOnRequestedHost = true;
            // For a standard switch, a missing or empty host list means no restriction. Otherwise
            // the switch's VMHostId must equal the Id of one listed host.
            if (CommonUtil.HasValue(vmHost))
            {
               isOnRequestedHost = false;
               foreach (VMHostInterop host in vmHost)
               {
                  if (host.Id == ((VirtualSwitchInterop)virtualSwitch).VMHostId)
                  {
                     isOnRequestedHost = true;
                     break;
                  }
               }
            }

            if (isOnRequestedHost)
            {
               // The cast selects the overload that takes a standard switch. The host list is not
               // passed, because the host match was already checked above.
               result = GetVMHostNetworkAdapter(
                  (VirtualSwitchInterop)virtualSwitch,
                  portGroup,
                  retrievePhysical,
                  retrieveConsole,
                  retrieveVmKernel,
                  name,
                  id);
            }
         }

         // The result is null, not an empty array, when a standard switch is not on any of the
         // requested hosts.
         return result;
      }
    }
}
