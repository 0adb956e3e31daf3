/*
 * Resolves relations between virtual networking objects: distributed port groups read from a
 * property stream, network adapters attached to a distributed or standard port group, virtual
 * machines on a standard port group, and a host's virtual switches. Each method loads a
 * server-side view through the shared _client, turns any server failure into a client error
 * through ConvertRawServerException with its own message id, filters the linked data in memory,
 * and then builds the results itself or asks VirtualDeviceService or InventoryService for them.
 * Every method is an iterator, so nothing is fetched, and no error is raised, until the caller
 * starts enumerating.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.Sdk.Util10Ps;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Util10;
   using MoHelper = EvteTo.VimAutomation.ViCore.Util10.MoHelper;
   
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {

      #region Implementation of IVirtualNetworkService

      /// <summary>
      /// Turns each distributed port group object in the stream into a DistributedPortGroupImpl,
      /// adding the datacenter name looked up by its MoRef string. When extractDatacenterData is
      /// false, datacenter entries are mapped only as the stream reaches them, so a port group that
      /// comes before its datacenter gets a null datacenter.
      /// </summary>
      private IEnumerable<DistributedPortGroupInterop> GetDistributedPortgroup(
         PropertyFilterSpec propertyFilterSpec,
         bool extractDatacenterData)
      {
         // Holds the port groups already yielded, keyed by port group key, so the first object
         // with a given key wins and later ones are dropped.
         var services = new Dictionary<string, DistributedPortGroupInterop>();

         var connection = _client.ConnectivityService.ViNetClient;
         var updates = _client.QueryService.RetrievePropertiesStream(new[] { propertyFilterSpec });
         // A null stream ends the sequence at once with no results.
         if (updates == null)
         {
            yield break;
         }

         var networkDatacenterData = new Dictionary<string, string>();
         if (extractDatacenterData)
         {
            // The stream is read into an array because it is walked twice: once to map datacenters
            // and once more by the loop below.
            updates = updates.CollectStreamToArray();
            networkDatacenterData = ExtractDatacenterNetworkFromContentList(updates);
         }

         foreach (var objectUpdate in updates)
         {
            // Extract the content 
            if (objectUpdate.Obj.Type == DatacenterImpl.ClassInfo.TypeName)
            {
               if (!extractDatacenterData)
               { // Is extractDatacenterData is true this part is already executed.
                  ExtractDatacenterNetworkFromContent(networkDatacenterData, objectUpdate);
               }
               continue;
            }

            if (objectUpdate.Obj.Type != DistributedPortGroupImpl.ClassInfo.TypeName)
            {
               continue;
            }

            var properties2 = MoGetterHelper.ExtractProperties(objectUpdate.PropSet);

            // Duplicates are skipped before a view is built, which avoids the SetViewData work for
            // a key that was already yielded.
            if (services.ContainsKey((string) properties2["key"]))
            {
               continue;
            }

            const string WrapErrorMessageId = "Client20_VirtualNetworkService_GetDistributedPortgroup_ViError";
            var moNet = new DistributedVirtualPortgroup(connection, objectUpdate.Obj);
            try
            {
               // Loads the retrieved properties into the view; a failure is rethrown as a client
               // error under WrapErrorMessageId, which stops the enumeration.
               moNet.SetViewData(objectUpdate, null);
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException(WrapErrorMessageId, ex);
            }


            string dc = null;
            if (networkDatacenterData.ContainsKey(moNet.MoRef.ToString()))
            {
               dc = networkDatacenterData[moNet.MoRef.ToString()];
            }

            // The portgroup type name is mapped by name onto
            // DistributedVirtualPortgroupPortgroupType, and that value chooses the port binding
            // passed to the constructor.
            var networkPolicy = Sdk.Util10.CommonUtil.ConvertEnumNameBased<DistributedVirtualPortgroupPortgroupType>(
               moNet.Config.Type);

            var psObject = new DistributedPortGroupImpl(
               moNet.MoRef.ToString(),
               moNet.Key,
               MoServiceImpl.DecodeViName(moNet.Name),
               moNet.Config.NumPorts,
               moNet.Config.DistributedVirtualSwitch.ToString(),
               dc,
               moNet.Config.Description,
               GetPortBindingFromDistributedPortGroupType(networkPolicy), _client, moNet);

            if (services.ContainsKey(psObject.Key))
            {
               continue;
            }

            // The key is recorded before yielding, so it is already in place when the caller asks
            // for the next item.
            services[psObject.Key] = psObject;
            yield return psObject;
         }
      }

      /// <summary>
      /// Loads the port group's key and the device lists of its linked virtual machines in one view
      /// update. It keeps the cards whose distributed port backing names this port group's key,
      /// then asks VirtualDeviceService for just those adapters, one virtual machine at a time.
      /// </summary>
      public IEnumerable<NetworkAdapterInterop> GetNetworkAdapterRelatedToDistributedPortgroup(
         DistributedPortGroupInterop portgroup)
      {
         // First get the port group. Its linked virtual machines are the ones to inspect.
         var moDistributedPortGroup = new DistributedVirtualPortgroup(
            _client.ConnectivityService.ViNetClient,
            portgroup.Id.ConvertToViNetMoRef());
         const string ErrorId = "CoreImpl_VirtualNetworkServiceImpl_GetNetworkAdapterRelatedToDistributedPortgroup_UpdateViewData";
         try
         {
            moDistributedPortGroup.UpdateViewData(new[] { "key", "vm.config.hardware.device" });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(ErrorId, ex);
         }

         var virtualMachinesRelatedToPortgroup = moDistributedPortGroup.LinkedView.Vm;
         if (virtualMachinesRelatedToPortgroup != null)
         {
            foreach (var virtualMachine in virtualMachinesRelatedToPortgroup)
            {
               // A virtual machine with no config, hardware or device list is skipped and does not
               // end the enumeration.
               if (virtualMachine.Config == null || virtualMachine.Config.Hardware == null || virtualMachine.Config.Hardware.Device == null)
               {
                  continue;
               }

               var vmId = virtualMachine.MoRef.ConvertToStringId();
               var devicesIds = new List<string>();

               foreach (var device in virtualMachine.Config.Hardware.Device)
               {
                  var virtualEthernetCardDistributedVirtualPortBackingInfo =
                     device.Backing as VirtualEthernetCardDistributedVirtualPortBackingInfo;

                  // The as cast gives null for any other backing type; the is check guarantees the
                  // cast value is only dereferenced when the backing is a distributed port
                  // backing.
                  if (device.Backing != null
                      && device.Backing is VirtualEthernetCardDistributedVirtualPortBackingInfo
                      && virtualEthernetCardDistributedVirtualPortBackingInfo.Port.PortgroupKey
                      == moDistributedPortGroup.Key)
                  {
                     // The device key is formatted with the invariant culture, so key 4000 becomes
                     // "4000" whatever the current culture is.
                     var deviceId = _client.VirtualDeviceService.GetDeviceId(vmId, device.Key.ToString(CultureInfo.InvariantCulture));
                     devicesIds.Add(deviceId);
                  }
               }

               // A virtual machine linked to the group but with no matching card yields nothing
               // and causes no adapter query.
               if (devicesIds.IsEmpty())
               {
                  continue;
               }

               // The virtual machine's distinguished name scopes the adapter query to that one
               // machine and its chosen device ids.
               var virtualMachineDn = DistinguishedName.AppendRdn(
                  this._client.ConnectionId,
                  "VirtualMachine",
                  vmId);

               var networkAdaptersInStream = this._client.VirtualDeviceService.GetVirtualNetworkAdapter(
                  new[] { virtualMachineDn },
                  null,
                  null,
                  devicesIds.ToArray());

               networkAdaptersInStream = new ErrorHandledStream<NetworkAdapterInterop>(networkAdaptersInStream);

               foreach (var networkAdapter in networkAdaptersInStream)
               {
                  yield return networkAdapter;
               }
            }
         }
      }

      /// <summary>
      /// Finds the host network whose name equals the port group name and skips distributed port
      /// groups. From that network's virtual machines it keeps only those whose runtime host is the
      /// port group's host, then queries the cards whose network backing points at that exact
      /// network.
      /// </summary>
      public IEnumerable<NetworkAdapterInterop> GetNetworkAdapterRelatedToStandardPortgroup(
         VirtualPortGroupInterop portgroup)
      {
         // First get the host. It should be related to the Portgroups this is why we need the Network property
         // of this method. Also get the virtual machines using those virtual machines by using the
         // VM vm.Config.Hardware.Device in this scenario.
         string ErrorId = "CoreImpl_VirtualNetworkServiceImpl_GetNetworkAdapterRelatedToStandardPortgroup_UpdateViewData";

         // NOTE: The properties wildcard is important!
         HostSystem host;
         try
         {
            // The network.vm.* wildcard loads each linked virtual machine's config and runtime,
            // which the filters below read.
            host = _client.MoService.GetViNetView<HostSystem>(
               portgroup.VMHostId,
               new[] { "network.name", "network.vm.*" });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(ErrorId, ex);
         }

         string virtualPortGroupName = portgroup.Name;

         // Find the portgroup whose name match our.
         if (host.LinkedView.Network != null)
         {
            foreach (var network in host.LinkedView.Network)
            {
               // Ignore if it is a distributed portgroup.
               if (network is DistributedVirtualPortgroup)
               {
                  continue;
               }

               if (network.Name == virtualPortGroupName)
               {
                  var vms = network.LinkedView.Vm;
                  if (vms != null)
                  {
                     foreach (var vm in vms)
                     {
                        if (vm.Config == null || vm.Config.Hardware == null || vm.Config.Hardware.Device == null
                            || vm.Runtime == null || vm.Runtime.Host == null)
                        {
                           continue;
                        }

                        var vmId = vm.MoRef.ConvertToStringId();

                        var vmHostId = vm.Runtime.Host.ConvertToStringId();
                        // Another host's virtual machine can be linked to a network of the same
                        // name; comparing the runtime host with VMHostId keeps only machines on
                        // this host.
                        if (vmHostId != portgroup.VMHostId)
                        {
                           continue;
                        }

                        // Filter all the devices of type Ethernet.
                        var ethernetAdapterDevices = Array.FindAll(
                           vm.Config.Hardware.Device,
                           device => device.Backing is VirtualEthernetCardNetworkBackingInfo
                                     && network.MoRef.Equals(((VirtualEthernetCardNetworkBackingInfo)device.Backing).Network));

                        // Each matching card's key becomes a device id in the same order, for
                        // example two cards give two ids.
                        var ethernetAdaptersIds = Array.ConvertAll(
                           ethernetAdapterDevices,
                           input => this._client.VirtualDeviceService.GetDeviceId(vmId, input.Key.ToString()));

                        var virtualMachineDn = DistinguishedName.AppendRdn(
                           this._client.ConnectionId,
                           "VirtualMachine",
                           vmId);

                        // Without matching cards the virtual machine is skipped and no adapter
                        // query is made.
                        if (ethernetAdaptersIds.IsEmpty())
                        {
                           continue;
                        }

                        var networkAdaptersInStream = this._client.VirtualDeviceService.GetVirtualNetworkAdapter(
                           new[] { virtualMachineDn },
                           null,
                           null,
                           ethernetAdaptersIds);

                        networkAdaptersInStream = new ErrorHandledStream<NetworkAdapterInterop>(networkAdaptersInStream);

                        foreach (var networkAdapter in networkAdaptersInStream)
                        {
                           yield return networkAdapter;
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Collects the ids of virtual machines on the named standard network that are running on the
      /// port group's host, then loads them all in one inventory query.
      /// </summary>
      public IEnumerable<VirtualMachineInterop> GetVirtualMachineToStandardPortgroup(
         VirtualPortGroupInterop portgroup)
      {
         const string ErrorId = "CoreImpl_VirtualNetworkServiceImpl_GetVirtualMachineToStandardPortgroup_UpdateViewData";

         // First get the host. It should be related to the Portgroups this is why we need the Network property
         // of this method.
         var vmIds = new List<string>();

         // NOTE: The properties wildcard is important!
         HostSystem host;
         try
         {
            // The wildcard loads each network's Vm list; the linked virtual machines' runtime host
            // is fetched so only those on this host are kept.
            host = _client.MoService.GetViNetView<HostSystem>(
               portgroup.VMHostId,
               new[] { "network.*", "network.vm.runtime.host" });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(ErrorId, ex);
         }

         var networks = host.LinkedView.Network;
         if (networks != null)
         {
            foreach (var network in networks)
            {
               // Ignore if it is a distributed portgroup.
               if (network is DistributedVirtualPortgroup)
               {
                  continue;
               }

               if (network.Name == portgroup.Name)
               {
                  var vms = network.LinkedView.Vm;
                  if (vms != null)
                  {
                     foreach (var vm in vms)
                     {
                        // A virtual machine with no runtime host, or one running on a different
                        // host, is not collected.
                        if (vm.Runtime == null || vm.Runtime.Host == null
                            || vm.Runtime.Host.ConvertToStringId() != portgroup.VMHostId)
                        {
                           continue;
                        }

                        vmIds.Add(vm.MoRef.ConvertToStringId());
                     }
                  }
               }
            }
         }

         // With no matching virtual machines the sequence ends without calling the inventory
         // service.
         if (vmIds.Count == 0)
         {
            yield break;
         }

         // In order to get back a valid VM object we need to pass the host part of its DN.
         var vmhostDn = DistinguishedName.AppendRdn(this._client.ConnectionId, "VMHost", portgroup.VMHostId);
         // The list holds a single VMHostImpl built from the host's distinguished name; it is
         // passed to GetVMStream as described above.
         var hashtable = new List<VIObjectInterop>();
         hashtable.Add(new VMHostImpl(vmhostDn));

         // One call covers every collected id, so the number of inventory queries does not grow
         // with the number of virtual machines.
         var vmsInStream = _client.InventoryService.GetVMStream(
            vmIds.ToArray(),
            null,
            null,
            hashtable,
            false);

         foreach (var vm in vmsInStream)
         {
            yield return vm;
         }
      }

      /// <summary>
      /// Loads only the vswitch isDvs and name properties and the physical NIC MAC addresses of the
      /// given host, then wraps each host virtual switch in a VirtualSwitchImpl.
      /// </summary>
      public IEnumerable<VirtualSwitchInterop> GetVirtualSwitchRelatedToStandardPortgroup(
         VMHostInterop host)
      {
         const string ErrorId = "CoreImpl_VirtualNetworkServiceImpl_GetVirtualSwitchRelatedToStandardPortgroup_UpdateViewData";

         HostSystem hostSystem;
         try
         {
            hostSystem = _client.MoService.GetViNetView<HostSystem>(
               host.Id,
               new[] { "config.network.vswitch.isDvs", "config.network.vswitch.name", "config.network.pnic.mac" });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(ErrorId, ex);
         }

         var hostVirtualSwitches = hostSystem.Config.Network.Vswitch;
         // A host with no virtual switch list yields an empty sequence.
         if (hostVirtualSwitches != null)
         {
            foreach (var hostVirtualSwitch in hostVirtualSwitches)
            {
               yield return new VirtualSwitchImpl(hostVirtualSwitch);
            }
         }
      }

      #endregion
      
   }
}
