/*
 * Builds property-collector filter specs and runs lookups for the virtual networking service:
 * standard and distributed switches, their port groups, the datacenters that hold them, and the
 * virtual machines and network adapters attached to a port group. Private helpers assemble a
 * PropertyFilterSpec from property specs (which types and paths to return), traversal specs (which
 * references to follow) and an object spec (where to start). Public methods either hand such a
 * spec to a PropertyCollector and map the returned ObjectContent, or load a single managed
 * object's view data directly. Server exceptions are rethrown through the client's error service,
 * each with its own message key. Several traversal specs name themselves in their own SelectSet so
 * the collector repeats them, for example climbing "parent" to the top of the inventory.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Util10;
using MoHelper = EvteTo.VimAutomation.ViCore.Util10.MoHelper;
using EvteTo.Vim;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      /// <summary>
      /// Reads the host's port group list as one property of the host object, identified by
      /// converting the string id to a managed object reference.
      /// </summary>
      private HostPortGroup[] GetHostPortGroupList(string hostId)
      {
         HostPortGroup[] result;
         try
         {
            var moRef = InteropHelper.ConvertToMoRef(hostId);
            result = (HostPortGroup[])_client.MoService.GetMoSingleProperty(moRef, "config.network.portgroup");
         }
         catch (Exception e)
         {
            // Any failure, including a bad id or a server fault, surfaces as the converted error
            // rather than the raw exception.
            throw _client.ErrorService.ConvertRawServerException("Client20_VMHostServiceImpl_GetHostPortGroupList_ViError", e);
         }

         // A host with no port groups can yield null, so an empty array is returned instead and
         // callers can iterate without a null check.
         return result ?? new HostPortGroup[0];
      }

      /// <summary>
      /// Builds a HostSystem view on the current connection for the given id and asks the server
      /// for just the listed property paths.
      /// </summary>
      private HostSystem GetHostSystemProperties(string hostId, params String[] properties)
      {
         var client = _client.ConnectivityService.ViNetClient;

         var moRef = InteropHelper.ConvertToMoRef(hostId);
         var hostSystem = new HostSystem(client, moRef);

         try
         {
            // The view is returned after UpdateViewData succeeds; a failure is converted and
            // thrown, so callers never receive a half-loaded view from this method.
            hostSystem.UpdateViewData(properties);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkServiceImpl_GetHostSystemProperties_ViError", e);
         }

         return hostSystem;
      }

      /// <summary>
      /// The spec starts at the port group itself (Skip is false, so its own properties come back)
      /// and climbs parents, so one round trip returns the port group's properties and the
      /// "network" list of the datacenter above it.
      /// </summary>
      private PropertyFilterSpec GetDistributedPortgroupByIdFilterSpec(string id)
      {
         var spec = new PropertyFilterSpec();

         // Property spec for Datacenter
         var dcPropertySpec = new PropertySpec();
         dcPropertySpec.Type = DatacenterImpl.ClassInfo.TypeName;
         dcPropertySpec.PathSet = new String[] { "network" };

         // Property spec for DistributedPortGroup
         var dpgPropertySpec = new PropertySpec();
         dpgPropertySpec.Type = DistributedPortGroupImpl.ClassInfo.TypeName;
         // The path list depends on the API version the connection supports, so properties the
         // server does not know are not requested.
         dpgPropertySpec.PathSet = DistributedPortGroupImpl.ClassInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported);

         // Traversal spec for from Network up to Datacenter
         var parentTraversalSpec = new TraversalSpec();
         parentTraversalSpec.Name = "parentSpec";
         parentTraversalSpec.Type = "ManagedEntity";
         parentTraversalSpec.Path = "parent";
         parentTraversalSpec.Skip = false;
         // The single SelectionSpec named "parentSpec" points back at this traversal spec by name,
         // so each parent reached is climbed again, e.g. port group, network folder, datacenter,
         // root folder.
         parentTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
         parentTraversalSpec.SelectSet[0].Name = "parentSpec";

         // Object spec for DistributedPortGroup
         var objectSpecs = new List<ObjectSpec>();

         var objectSpec = new ObjectSpec();
         objectSpec.Skip = false;
         objectSpec.Obj = InteropHelper.ConvertToMoRef(id);
         objectSpec.SelectSet = new SelectionSpec[] { parentTraversalSpec };

         objectSpecs.Add(objectSpec);

         spec.PropSet = new PropertySpec[] { dcPropertySpec, dpgPropertySpec };
         spec.ObjectSet = objectSpecs.ToArray();

         return spec;
      }
      
      /// <summary>
      /// Starts at the given switch and walks down its "portgroup" list, then climbs from each port
      /// group to its datacenter, returning every port group of the switch with its datacenter's
      /// "network" list.
      /// </summary>
      private PropertyFilterSpec GetDistributedPortgroupByDvSwitchIdFilterSpec(ManagedObjectReference dvSwitchMoRef)
      {
         var spec = new PropertyFilterSpec();

         // Property spec for Datacenter
         var dcPropertySpec = new PropertySpec();
         dcPropertySpec.Type = DatacenterImpl.ClassInfo.TypeName;
         dcPropertySpec.PathSet = new String[] { "network" };

         // Property spec for DistributedPortGroup
         var dpgPropertySpec = new PropertySpec();
         dpgPropertySpec.Type = DistributedPortGroupImpl.ClassInfo.TypeName;
         dpgPropertySpec.PathSet = DistributedPortGroupImpl.ClassInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported);

         // Traversal spec for from DistributedPortGroup up to Datacenter
         var parentTraversalSpec = new TraversalSpec();
         parentTraversalSpec.Name = "parentSpec";
         parentTraversalSpec.Type = "ManagedEntity";
         parentTraversalSpec.Path = "parent";
         parentTraversalSpec.Skip = false;
         parentTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
         parentTraversalSpec.SelectSet[0].Name = "parentSpec";

         // Traversal spec for from the DistributedSwitch down to PortGroup
         var portgroupTraversalSpec = new TraversalSpec();
         // This spec has no Name because it is placed directly in the object spec's SelectSet and
         // is never referred to by name.
         portgroupTraversalSpec.Type = DistributedSwitchImpl.ClassInfo.TypeName;
         portgroupTraversalSpec.Path = "portgroup";
         portgroupTraversalSpec.Skip = false;
         // Each port group reached is then handed to the recursive parent climb, which is how the
         // datacenter properties are found.
         portgroupTraversalSpec.SelectSet = new SelectionSpec[] { parentTraversalSpec };

         // We Start from the given DistributedSwitch
         var objectSpec = new ObjectSpec();
         // Skip is true so the switch object itself is only a starting point and is not reported
         // in the results.
         objectSpec.Skip = true;
         objectSpec.Obj = dvSwitchMoRef;
         objectSpec.SelectSet = new SelectionSpec[] { portgroupTraversalSpec };

         spec.PropSet = new PropertySpec[] { dcPropertySpec, dpgPropertySpec };
         spec.ObjectSet = new ObjectSpec[] { objectSpec };

         return spec;
      }

      /// <summary>
      /// Collects the virtual switch list, port group list and network system reference of hosts.
      /// With no datacenterId the walk starts at the root folder and spans all datacenters; with
      /// one, it starts at that datacenter and covers only its host folder.
      /// </summary>
      private PropertyFilterSpec GetVirtualNetworkFilterSpec(string datacenterId)
      {
         var spec = new PropertyFilterSpec();

         //specify Propertyspecs to Retrieve
         var hostPropertySpec = new PropertySpec();
         hostPropertySpec.Type = VMHostImpl.ClassInfo.TypeName;
         // These three paths are all that is read per host; any other host property has to be
         // fetched separately.
         hostPropertySpec.PathSet = new String[] { "config.network.vswitch", "config.network.portgroup", "configManager.networkSystem"};

         // Define Compute Resource Traversal Specification
         var resourceTraversalSpec = new TraversalSpec();
         // Compute resources are reached through folders, and their "host" list leads to the hosts
         // whose properties are collected.
         resourceTraversalSpec.Name = "computeResourceSpec";
         resourceTraversalSpec.Path = "host";
         resourceTraversalSpec.Type = ComputeResourceImpl.ClassInfo.TypeName;
         resourceTraversalSpec.Skip = false;
         
         var folderTraversalSpec = new TraversalSpec();
         folderTraversalSpec.Name = "folderSpec";
         folderTraversalSpec.Type = FolderImpl.ClassInfo.TypeName;
         folderTraversalSpec.Path = "childEntity";

         // If datacenterId parameter is given add to the traversal spec
         var dataCenterTraversalSpec = new TraversalSpec();
         dataCenterTraversalSpec.Type = DatacenterImpl.ClassInfo.TypeName;
         dataCenterTraversalSpec.Path = "hostFolder";
         dataCenterTraversalSpec.Skip = true;
 
         // Folder Traversal
         folderTraversalSpec.Skip = true;
         if (string.IsNullOrEmpty(datacenterId))
         {
            // Without a datacenter, folders can contain datacenters, so the folder walk also
            // enters each datacenter's host folder through dataCenterTraversalSpec.
            folderTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec(), resourceTraversalSpec, dataCenterTraversalSpec };
         }
         else
         {
            // With a datacenter the walk is already inside it, so folders only recurse into
            // subfolders and compute resources.
            folderTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec(), resourceTraversalSpec };
         }
         // Naming the first entry "folderSpec" makes the folder walk recursive, so nested folders
         // of any depth are followed.
         folderTraversalSpec.SelectSet[0].Name = "folderSpec";

         // Datacenter Traversal
         dataCenterTraversalSpec.Skip = true;
         if (string.IsNullOrEmpty(datacenterId))
         {
            // When folderTraversalSpec already holds this datacenter spec, the way back to folders
            // is a by-name reference, which keeps the spec objects free of a cycle.
            dataCenterTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
            dataCenterTraversalSpec.SelectSet[0].Name = "folderSpec";
         }
         else 
         {
            // Here the folder spec does not contain the datacenter spec, so it is embedded
            // directly.
            dataCenterTraversalSpec.SelectSet = new SelectionSpec[] { folderTraversalSpec };
         }

         var objectSpec = new ObjectSpec();
         // The start object, root folder or datacenter, is only an entry point and is not
         // reported.
         objectSpec.Skip = true;

         if (string.IsNullOrEmpty(datacenterId))
         {
            objectSpec.Obj = this._client.ConnectivityService.ViNetClient.ServiceContent.RootFolder;
            objectSpec.SelectSet = new SelectionSpec[] { folderTraversalSpec };
         }
         else
         {
            objectSpec.Obj = InteropHelper.ConvertToMoRef(datacenterId);
            objectSpec.SelectSet = new SelectionSpec[] { dataCenterTraversalSpec };
         }

         spec.PropSet = new PropertySpec[] { hostPropertySpec };
         spec.ObjectSet = new ObjectSpec[] { objectSpec };

         return spec;
      }

      /// <summary>
      /// Get filter spec to retrieve dv switches and their portgroups.
      /// </summary>
      /// <param name="moRef">Container MoRef to start the traversing. If this parameter is null
      /// the root folder is used.</param>
      /// <param name="portGroupDetails">Get portgroup details as well</param>
      private PropertyFilterSpec GetDvNetworkFilterSpec(ManagedObjectReference moRef, bool portGroupDetails)
      {
         // With portGroupDetails false the result is switches with their own properties plus the
         // owning switch of each port group; with it true, the port group properties are the full
         // set and switch paths are left unset.
         var spec = new PropertyFilterSpec();

         //specify Propertyspecs to Retrieve
         var switchPropertySpec = new PropertySpec();
         switchPropertySpec.Type = DistributedSwitchImpl.ClassInfo.TypeName;
         
         if (!portGroupDetails)
         {
            var switchProps = new List<string>();
            // Switch paths are the API-version property list plus any extra paths from
            // customization metadata; a null hint list simply adds nothing.
            switchProps.AddRange(DistributedSwitchImpl.ClassInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported));

            // Get the hint relative paths from CustomizationMetadata
            var hintPath = CustomizationMetadataHelper.GetHintPathForType(typeof(DistributedSwitchImpl));
            if (hintPath != null)
            {
               switchProps.AddRange(hintPath);
            }

            switchPropertySpec.PathSet = switchProps.ToArray();
         }

         var portgroupPropertySpec = new PropertySpec();
         portgroupPropertySpec.Type = DistributedPortGroupImpl.ClassInfo.TypeName;
         var pgprops = new List<string>();
         // Port group paths follow the same pattern: the API-version list plus hint paths when
         // details are wanted.
         if (portGroupDetails)
         {
            pgprops.AddRange(DistributedPortGroupImpl.ClassInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported));
            // Get the hint relative paths from CustomizationMetadata
            var pgHintPath = CustomizationMetadataHelper.GetHintPathForType(typeof(DistributedPortGroupImpl));
            if (pgHintPath != null)
            {
               pgprops.AddRange(pgHintPath);
            }
         }
         else
         {
            // Without details each port group returns only its switch reference, enough to link
            // port groups to their switches.
            pgprops.Add("config.distributedVirtualSwitch");
         }

         portgroupPropertySpec.PathSet = pgprops.ToArray();

         // Property spec for Datacenter
         var dcPropertySpec = new PropertySpec();
         dcPropertySpec.Type = DatacenterImpl.ClassInfo.TypeName;
         dcPropertySpec.PathSet = new String[] { "network" };

         var parentTraversalSpec = new TraversalSpec();
         // This climb uses the self-referencing name "ParentTSpec", so every ancestor of the start
         // object is visited and a datacenter among them yields its "network" list.
         parentTraversalSpec.Name = "ParentTSpec";
         parentTraversalSpec.Type = "ManagedEntity";
         parentTraversalSpec.Path = "parent";
         parentTraversalSpec.Skip = false;
         parentTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
         parentTraversalSpec.SelectSet[0].Name = "ParentTSpec";

         // Construct TraversalSpec from DVPortGroup to DVSwitch
         var dvpgTraversalSpec = new TraversalSpec();
         // Applies only to entries of type DistributedVirtualPortgroup, so standard networks in
         // the same "network" list are not followed to a switch.
         dvpgTraversalSpec.Type = "DistributedVirtualPortgroup";
         dvpgTraversalSpec.Path = "config.distributedVirtualSwitch";
         dvpgTraversalSpec.Skip = false;

         // Construct TraversalSpec from Network to DVPortGroup
         var dvsTraversalSpec = new TraversalSpec();
         // The type follows the container: with a host reference, for instance, "network" is read
         // from the host; with no container the spec applies to datacenters reached during the
         // root folder walk.
         dvsTraversalSpec.Type = (moRef == null) ? DatacenterImpl.ClassInfo.TypeName : moRef.Type;
         dvsTraversalSpec.Path = "network";
         dvsTraversalSpec.Skip = false;
         // With details the walk stops at the networks themselves; without them it continues from
         // each port group to its switch, which brings the switches into the result.
         dvsTraversalSpec.SelectSet = portGroupDetails ? null : new SelectionSpec[] { dvpgTraversalSpec };

         var folderTraversalSpec = new TraversalSpec();
         folderTraversalSpec.Name = "folderSpec";
         folderTraversalSpec.Type = FolderImpl.ClassInfo.TypeName;
         folderTraversalSpec.Path = "childEntity";
         folderTraversalSpec.Skip = false;
         // The root folder walk recurses through "childEntity" via the by-name "folderSpec" entry
         // and, at each datacenter, reads its networks.
         folderTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec(), dvsTraversalSpec };
         folderTraversalSpec.SelectSet[0].Name = "folderSpec";

         var objectSpec = new ObjectSpec();
         // Skip is false so the start object, container or root folder, is also reported when it
         // matches a property spec, such as a datacenter.
         objectSpec.Skip = false;

         if (moRef != null)
         {
            objectSpec.Obj = moRef;
            // From a given container the spec reads its networks and also climbs its parents, so
            // the datacenter above it is found.
            objectSpec.SelectSet = new SelectionSpec[] { dvsTraversalSpec, parentTraversalSpec };
         }
         else
         {
            objectSpec.Obj = _client.ConnectivityService.ViNetClient.ServiceContent.RootFolder;
            // From the root folder no parent climb is needed, because the datacenters are reached
            // on the way down.
            objectSpec.SelectSet = new SelectionSpec[] { folderTraversalSpec };
         }

         spec.PropSet = new PropertySpec[] { switchPropertySpec, portgroupPropertySpec, dcPropertySpec };
         spec.ObjectSet = new ObjectSpec[] { objectSpec };

         return spec;
      }

      /// <summary>
      /// Starts at the switch and climbs all its parents with the self-referencing "ParentTSpec",
      /// returning the switch's version-dependent properties and the datacenter above it.
      /// </summary>
      private PropertyFilterSpec GetDistributedSwitchByIdFilterSpec(string id)
      {
         var propFilterSpec = new PropertyFilterSpec();

         // Property spec for DistributedSwitch
         var dsPropertySpec = new PropertySpec();
         dsPropertySpec.Type = DistributedSwitchImpl.ClassInfo.TypeName;
         dsPropertySpec.PathSet = DistributedSwitchImpl.ClassInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported);

         // Property spec for Datacenter
         var dcPropertySpec = new PropertySpec();
         // No PathSet is set for Datacenter; GetDistributedSwitchById reads only the datacenter
         // object's reference from the results.
         dcPropertySpec.Type = DatacenterImpl.ClassInfo.TypeName;

         // Traversal spec for from DistributedSwitch up to Datacenter
         var parentTraversalSpec = new TraversalSpec();
         parentTraversalSpec.Name = "ParentTSpec";
         parentTraversalSpec.Type = "ManagedEntity";
         parentTraversalSpec.Path = "parent";
         parentTraversalSpec.Skip = false;
         parentTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
         parentTraversalSpec.SelectSet[0].Name = "ParentTSpec";

         // Object spec for DistributedSwitch
         var objectSpec = new ObjectSpec();
         objectSpec.Skip = false;
         objectSpec.Obj = InteropHelper.ConvertToMoRef(id);
         objectSpec.SelectSet = new SelectionSpec[] { parentTraversalSpec };

         propFilterSpec.PropSet = new PropertySpec[] { dsPropertySpec, dcPropertySpec };
         propFilterSpec.ObjectSet = new ObjectSpec[] { objectSpec };

         return propFilterSpec;
      }


      /// <summary>
      /// For each VM attached to the distributed port group, its network adapters are fetched and
      /// only those whose BackingDeviceName equals the port group's IdLabel are yielded; a VM with
      /// two adapters, one on this group, yields one.
      /// </summary>
      public IEnumerable<NetworkAdapterInterop> GetNetworkAdapterByDistributedPortgroup(DistributedPortGroupInterop portgroup)
      {
         foreach (var vm in GetVirtualMachineByDistributedPortgroup(portgroup))
         {
            // The device query runs once per VM, and because of yield it runs only as the caller
            // iterates.
            var temp = _client.VirtualDeviceService.GetVirtualDevice<NetworkAdapterInterop>(new string[] { vm.Uid }, null, null, null);

            IEnumerable<NetworkAdapterInterop> filteredResult = from nw in temp
                                                                where nw.BackingDeviceName == portgroup.IdLabel
                                                                select nw;

            foreach (NetworkAdapterInterop item in filteredResult)
            {
               yield return item;
            }
         }
      }

      /// <summary>
      /// Reads the port group's "vm" list and streams those VMs from the inventory service; this
      /// runs when called, so a server error is thrown at the call rather than on iteration.
      /// </summary>
      public IEnumerable<VirtualMachineInterop> GetVirtualMachineByDistributedPortgroup(DistributedPortGroupInterop portgroup)
      {
         var dvNetwork = new DistributedVirtualPortgroup(_client.ConnectivityService.ViNetClient, MoHelper.ConvertToViNetMoRef(portgroup.Id));
         try
         {
            dvNetwork.UpdateViewData(new[] { "vm" });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("CoreImpl_VirtualNetworkServiceImpl_GetVirtualMachineToDistributedPortgroup_UpdateViewData", e);
         }

         if (!CommonUtil.IsEmpty(dvNetwork.Vm))
         {
            // Each VM reference is converted to its string id, the form the inventory service
            // takes.
            var vmIdList = Array.ConvertAll<ManagedObjectReference, string>(dvNetwork.Vm, MoHelper.ConvertToStringId);
            return _client.InventoryService.GetVMStream(vmIdList, null, null, null, false);
         }
         // A port group with no VMs gives an empty list rather than null.
         return new List<VirtualMachineInterop>();
      }

      /// <summary>
      /// Same approach as the distributed case: adapters of each VM on the standard port group,
      /// kept when their BackingDeviceName equals the group's IdLabel.
      /// </summary>
      public IEnumerable<NetworkAdapterInterop> GetNetworkAdapterByStandardPortgroup(VirtualPortGroupInterop portgroup)
      {
         foreach (var vm in GetVirtualMachineByStandardPortgroup(portgroup))
         {
            var temp = _client.VirtualDeviceService.GetVirtualDevice<NetworkAdapterInterop>(new string[] { vm.Uid }, null, null, null);

            IEnumerable<NetworkAdapterInterop> filteredResult = from nw in temp
                                                                where nw.BackingDeviceName == portgroup.IdLabel
                                                                select nw;

            foreach (NetworkAdapterInterop item in filteredResult)
            {
               yield return item;
            }
         }
      }

      /// <summary>
      /// The Network view is built from the reference GetNetworkRef resolves for the port group;
      /// because this method uses yield, loading its "vm" list and any converted error happen on
      /// first iteration, not at the call.
      /// </summary>
      public IEnumerable<VirtualMachineInterop> GetVirtualMachineByStandardPortgroup(VirtualPortGroupInterop portgroup)
      {
         var portGroup = new Network(_client.ConnectivityService.ViNetClient, GetNetworkRef(portgroup));
         try
         {
            portGroup.UpdateViewData(new[] { "vm" });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("CoreImpl_VirtualNetworkServiceImpl_GetVirtualMachineToVirtualSwitchPortgroup_UpdateViewData", e);
         }

         // With no VMs the iterator ends without yielding anything.
         if (!CommonUtil.IsEmpty(portGroup.Vm))
         {
            var vmIdList = Array.ConvertAll<ManagedObjectReference, string>(portGroup.Vm, MoHelper.ConvertToStringId);
            foreach (var vm in _client.InventoryService.GetVMStream(vmIdList, null, null, null, false))
            {
               yield return vm;
            }
         }
      }



      /// <summary>
      /// Gets the Virtual Switches on a given VM.
      /// </summary>
      /// <param name="vm">Virtual Machine</param>
      /// <returns>Resulting Virtual Switches</returns>
      public IEnumerable<VirtualSwitchInterop> GetVirtualSwitch(VirtualMachineInterop vm)
      {
         // All of the VM's network adapters and its host id together decide which of the host's
         // virtual switches are returned.
         var vmAdapters =_client.VirtualDeviceService.GetVirtualDevice<NetworkAdapterInterop>(new[] { vm.Uid }, null, null, null);
         return GetFilteredVirtualSwitchList(vm.VMHostId, vmAdapters);
      }

      public IEnumerable<VirtualSwitchBaseInterop> GetVirtualSwitch(String[] nameList, String[] idList, List<VIObjectInterop> containerList, bool standard, bool distributed)
      {
         // Separate idList to two lists - simple (not containing the '::' delimiters) and complex id-s
         List<string> complexIdList, simpleIdList;
         SeparateIdList(idList, out complexIdList, out simpleIdList);

         // Only the simple ids take part in the retrieval; names, simple ids and complex ids are
         // all applied afterwards to the retrieved stream.
         IEnumerable<VirtualSwitchBaseInterop> unfilteredStream = GetVirtualSwitch(simpleIdList, containerList, standard, distributed);
         return FilterStreamByIdName(unfilteredStream, nameList, simpleIdList, complexIdList);
      }





      /// <summary>
      /// Builds an interop object for each virtual switch of the host and stops at the first whose
      /// Id equals virtualSwitchId; null is returned when none matches.
      /// </summary>
      internal VirtualSwitchInterop GetVirtualSwitch(string virtualSwitchId, string hostId, string networkSystemId)
      {
         VirtualSwitchInterop result = null;

         var vswitchList = GetHostVirtualSwitchList(hostId);
         foreach (HostVirtualSwitch vswitch in vswitchList)
         {
            VirtualSwitchInterop virtualSwitch = InitVirtualSwitch(vswitch, networkSystemId, hostId);
            if (virtualSwitch.Id == virtualSwitchId)
            {
               result = virtualSwitch;
               break;
            }
         }

         return result;
      }

      /// <summary>
      /// Gets the Distributed switches in a given host.
      /// </summary>
      /// <param name="host">The host</param>
      /// <returns>Distributed switches in the host</returns>
      public IEnumerable<DistributedSwitchInterop> GetDVS(VMHostInterop host)
      {
         // The host's id becomes a managed object reference used as the container from which
         // distributed switches are looked up.
         return GetDistributedSwitch(InteropHelper.ConvertToMoRef(host.Id));
      }


      /// <summary>
      /// Gets the distributed switch by a given distributed switch id.
      /// </summary>
      /// <param name="id">The id of the switch.</param>
      /// <returns>The distributed switch.</returns>
      public DistributedSwitchInterop GetDistributedSwitchById(string id)
      {
         // Distributed switches are looked up only after checking the connection against API
         // version 4.0.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         DistributedSwitchImpl dswitchImpl = null;
         var client = _client.ConnectivityService.ViNetClient;

         var pc = new PropertyCollector(client, client.ServiceContent.PropertyCollector);
         var propFilterSpec = GetDistributedSwitchByIdFilterSpec(id);

         ObjectContent[] ocs;
         try
         {
            ocs = pc.RetrieveProperties(new[] { propFilterSpec });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_GetDistributedSwitchById_ViError", e);
         }

         // A null result leaves dswitchImpl null, so the method returns null when nothing was
         // found.
         if (ocs != null)
         {
            string datacenterUid = null, switchUid = null;
            DVSConfigInfo dvsConfigInfo = null;

            // Each returned object is sorted by type: a datacenter supplies the datacenter id, and
            // a switch or a subclass of DistributedVirtualSwitch supplies the config and switch
            // id; a later datacenter entry overwrites an earlier one.
            foreach (var oc in ocs)
            {
               var objType = oc.Obj.Type;
               var viewType = ViewBase.GetViewType(objType);

               if (objType == DatacenterImpl.ClassInfo.TypeName)
               {
                  datacenterUid = oc.Obj.ToString();
               }
               else if (objType == DistributedSwitchImpl.ClassInfo.TypeName || viewType.IsSubclassOf(typeof(DistributedVirtualSwitch)))
               {
                  var propValues = MoGetterHelper.ExtractProperties(oc.PropSet);
                  // Only the "config" property is read from the switch's property set, and it is
                  // cast to DVSConfigInfo.
                  dvsConfigInfo = (DVSConfigInfo)propValues["config"];
                  switchUid = oc.Obj.ToString();
               }
            }

            // A switch is built only when both its config and its id were found; otherwise the
            // method returns null.
            if (dvsConfigInfo != null && !string.IsNullOrEmpty(switchUid))
            {
               int? maxMtu = null;
               // MaxMtu exists only on the EvteToDVSConfigInfo subtype; for any other config it
               // stays null.
               if (dvsConfigInfo is EvteToDVSConfigInfo)
               {
                  maxMtu = ((EvteToDVSConfigInfo)dvsConfigInfo).MaxMtu;
               }

               // The switch name is passed through DecodeViName before use, and the last
               // constructor argument is passed as null.
               dswitchImpl = new DistributedSwitchImpl(_client, switchUid, dvsConfigInfo.Uuid,
                  MoServiceImpl.DecodeViName(dvsConfigInfo.Name), dvsConfigInfo.Description,
                  maxMtu, dvsConfigInfo.NumPorts, datacenterUid, null);
            }
         }
         return dswitchImpl;
      }

      /// <summary>
      /// Climbs parents from the given reference with a property spec for Datacenter only and
      /// returns the first returned object's reference as a string.
      /// </summary>
      public string GetDatacenterIdByDistributedNetworkId(ManagedObjectReference moRef)
      {
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         var client = _client.ConnectivityService.ViNetClient;

         var pc = new PropertyCollector(client, client.ServiceContent.PropertyCollector);
         var spec = new PropertyFilterSpec();
         var propSpec = new PropertySpec();
         propSpec.Type = DatacenterImpl.ClassInfo.TypeName;

         // Traversal spec for from PortGroup up to Datacenter
         var parentTraversalSpec = new TraversalSpec();
         parentTraversalSpec.Name = "parentSpec";
         parentTraversalSpec.Type = "ManagedEntity";
         parentTraversalSpec.Path = "parent";
         parentTraversalSpec.Skip = false;
         parentTraversalSpec.SelectSet = new SelectionSpec[] { new SelectionSpec() };
         parentTraversalSpec.SelectSet[0].Name = "parentSpec";

         var objSpec = new ObjectSpec();
         objSpec.Skip = false;
         objSpec.Obj = moRef;
         objSpec.SelectSet = new SelectionSpec[] { parentTraversalSpec };

         spec.PropSet = new PropertySpec[] { propSpec };
         spec.ObjectSet = new ObjectSpec[] { objSpec };

         ObjectContent[] ocs;
         try
         {
            ocs = pc.RetrieveProperties(new[] { spec });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_GetDatacenterUidByDistributedSwitchId_ViError", e);
         }

         // The first ObjectContent is taken as the datacenter, since Datacenter is the only type
         // with a property spec in this filter.
         return ocs[0].Obj.ToString();
      }


      /// <summary>
      /// This method creates a new VirtualSwitch
      /// </summary>
      /// <param name="host">The host to create the virtual switch on</param>
      /// <param name="name">Name of the new vitual switch</param>
      /// <param name="numPorts">Number of ports of the new virtual switch. Defautl value is 128</param>
      /// <param name="nicList">List of nics to assign to virtual switch. CAN NOT BE NULL. If the desired behaviour is create a virtual switch with no nics, you may provide an empty list.</param>
      /// <param name="mtu">The maximum transmission unit (MTU) settings that are applicable to
      /// all the vNICs and ports connected to a standard switch.</param>
      public VirtualSwitchInterop NewVirtualSwitch(VMHostInterop host, string name, int numPorts, string[] nicList, Int32? mtu)
      {
         // The cast to Int32? matters: with a plain int argument overload resolution would choose
         // this same method and recurse, while the cast routes the call to the nullable overload.
         return NewVirtualSwitch(host, name, (Int32?)numPorts, nicList, mtu);
      }
   }
}
