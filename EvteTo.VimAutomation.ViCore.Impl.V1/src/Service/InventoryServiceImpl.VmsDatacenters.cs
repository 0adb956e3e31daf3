/*
 * Implements the part of the inventory service that finds virtual machines, datacenters, clusters
 * and templates, and that creates, moves, renames and removes datacenters, all through the shared
 * _client connection. Most query methods follow one path. They check the connection, then build a
 * map that ties one managed type to its class info. They pass that map, with the ids, names and
 * containers, to ContainerGetter, then wrap the returned stream in further filters such as
 * cluster, host, VM, persistent id or tag. GetVmById takes a separate path: it retrieves raw
 * properties through QueryService, flattens them with GetVmPropertyList and builds the object with
 * MoService.CreateMo. Mutating calls wrap the server request in a try/catch that turns raw errors
 * into service errors keyed by a resource name, and most of them return a task object rather than
 * waiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Util10;
using SharedParameterHelper = EvteTo.VimAutomation.ViCore.Util10.SharedParameterHelper;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using EvteTo.Vim;
using vimType = EvteTo.Vim;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// See base class for documentation
   /// </summary>
   public partial class InventoryServiceImpl : InventoryService
   {
      /// <summary>  
      ///  Retrieves sub-set of <see cref="VirtualMachineInterop"/> objects by virtualswitch
      /// </summary> 
      /// <param name="virtualSwitchFilter">virtual switches for filter.</param>
      /// <param name="name">Name of the virtualmachine</param>       
      /// <returns>List of virtual machines</returns>
      private IEnumerable<VirtualMachineInterop> GetVMStream(List<VirtualSwitchInterop> virtualSwitchFilter,
          string[] name)
      {
         // When HasValue rejects the filter, every step below is skipped and the caller gets the
         // empty list built at the end of the method.
         if (CommonUtil.HasValue(virtualSwitchFilter))
         {
            // The value returned by GetVirtualSwitch is discarded; the call runs once per switch
            // before any host lookup below. Each switch must carry a VMHost whose ExtensionData is
            // a HostSystem, or the casts here throw InvalidCastException.
            foreach (VirtualSwitchInterop virtualSwitch in virtualSwitchFilter)
            {
               // Preload vmHost. It will be used if it is not specified in virtualSwitch instance
               ((VirtualNetworkServiceImpl)_client.VirtualNetworkService).GetVirtualSwitch(virtualSwitch.Id, virtualSwitch.VMHostId,
                   InteropHelper.ConvertToStringId(((HostSystem)((ExtensionData)virtualSwitch.VMHost).ExtensionData).ConfigManager.NetworkSystem));
            }

            // Collects distinct host ids in first-seen order, so each host is queried only once;
            // for example, switches on hosts A, A and B give [A, B].
            List<string> vmHostIDlist = new List<string>();
            foreach (VirtualSwitchInterop virtualSwitch in virtualSwitchFilter)
            {
               if (!vmHostIDlist.Contains(virtualSwitch.VMHostId))
               {
                  vmHostIDlist.Add(virtualSwitch.VMHostId);
               }
            }

            // Collects matching VM ids across all hosts without duplicates, so a VM reachable
            // through several port groups or hosts appears once.
            List<string> vmIDlist = new List<string>();

            foreach (string hostId in vmHostIDlist)
            {
               // A fresh host view is created per id, and UpdateViewData loads only the property
               // paths the loops below read: port group specs, host network names and the names of
               // VMs on those networks.
               HostSystem hostSystem = new HostSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(hostId));
               hostSystem.UpdateViewData("Config.Network.Portgroup", "Network.Name", "Network.Vm.Name");
               List<string> portGroupNameList = new List<string>();

               // A port group is kept only when a filtered switch has both this host's id and the
               // port group's vswitch name. For example, if the filter holds vSwitch0 on host A
               // only, vSwitch0 port groups on host B are ignored.
               foreach (HostPortGroup host_network in hostSystem.Config.Network.Portgroup)
               {
                  if (virtualSwitchFilter.Exists(vswitch => vswitch.VMHostId == hostId && vswitch.Name == host_network.Spec.VswitchName))
                  {
                     if (!portGroupNameList.Contains(host_network.Spec.Name))
                     {
                        portGroupNameList.Add(host_network.Spec.Name);
                     }
                  }
               }

               // Networks are matched to the kept port groups by name, because the port group spec
               // only provides names.
               foreach (Network network in hostSystem.LinkedView.Network)
               {
                  if (portGroupNameList.Contains(network.Name))
                  {
                     foreach (VirtualMachine vm in network.LinkedView.Vm)
                     {
                        // Only VMs whose names match one of the given name patterns are kept.
                        if (EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(name, vm.Name))
                        {
                           string vmId = InteropHelper.ConvertToStringId(vm.MoRef);
                           if (!vmIDlist.Contains(vmId))
                           {
                              vmIDlist.Add(vmId);
                           }
                        }
                     }
                  }
               }
            }

            // The id-based overload is called only when at least one VM matched. It is called with
            // no containers and with recurse set to true.
            if (CommonUtil.HasValue(vmIDlist))
            {
               return GetVMStream(vmIDlist.ToArray(), null, null, null, true);
            }
         }

         return new List<VirtualMachineInterop>();
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public IEnumerable<VirtualMachineInterop> GetVMStream(string[] id, string[] persistentIdList, string[] name, List<VIObjectInterop> containers, bool recurse)
      {
         // Verifies the connection before any server request, including the persistent id lookup
         // below.
         _client.ConnectivityService.TryVerifyIsConnected();

          // Holds the ids resolved from persistent ids, later merged with any explicit ids.
          List<string> tmpIdsList = new List<String>();
         // Perform Emulated filtering by PersistentId

         if (persistentIdList != null && persistentIdList.Length > 0 && _client.ConnectivityService.IsApiVersionSupported(4, 0))
         {            
            // Emulated lookup, used only when the server supports API 4.0 or later. It fetches
            // every virtual machine with just config.instanceUuid and compares it without regard
            // to case against each requested value. A VM that matches two entries in
            // persistentIdList is added twice.
            IList<EntityViewBase> vmList = _client.MoService.GetViNetEntityView("VirtualMachine", null, null, new string[1] { "config.instanceUuid" });

            if (vmList != null)
            {
               foreach (VirtualMachine vm in vmList)
               {
                  foreach (string uuid in persistentIdList)
                  {
                     if (vm.Config != null && vm.Config.InstanceUuid != null && vm.Config.InstanceUuid.ToLower() == uuid.ToLower())
                     {
                        tmpIdsList.Add(InteropHelper.ConvertToStringId(vm.MoRef));
                     }
                  }
               }
            }

            // Explicit ids are appended after the resolved ones, so the getter receives the union
            // of both.
            if (id != null)
            {
               tmpIdsList.AddRange(id);
            }

            // With nothing resolved and no explicit ids, id becomes null instead of an empty
            // array.
            id = tmpIdsList.Count > 0 ? tmpIdsList.ToArray() : null;
         }         

         // Limits ContainerGetter to the virtual machine class and supplies the class info used to
         // build VirtualMachineImpl objects.
         Dictionary<Type, ManagedClassInfo> moTypesToClassInfoMap =
            new Dictionary<Type, ManagedClassInfo>();
         moTypesToClassInfoMap.Add(VirtualMachineImpl.ClassInfo.Type, VirtualMachineImpl.ClassInfo);

         var virtualMachineList = new ContainerGetter<VirtualMachineInterop>().Get(
             _client, containers, recurse, id, name, moTypesToClassInfoMap);

         // Runs whether or not the emulated lookup above ran, so the result is still narrowed by
         // PersistentId. For example, id [vm-1] plus the uuid of vm-2 gives the getter [vm-2,
         // vm-1], and this filter then keeps only entries whose PersistentId matches.
         if(persistentIdList != null && persistentIdList.Length > 0)
         {
            virtualMachineList = virtualMachineList.FilterStream("PersistentId", persistentIdList, true);
         }

         return virtualMachineList;
      }

      /// <summary>
      /// Get the VirtualMachine by Id
      /// </summary>
      /// <param name="id">VirtualMachine id</param>
      /// <returns>a virtual machine</returns>
      internal VirtualMachineInterop GetVmById(string id)
      {
         // Builds a property spec for this single VM. The results may contain objects other than
         // the VM, and GetVmPropertyList handles both VM and cluster contents.
         PropertyFilterSpec vmTSpec = _client.QueryService.GetVmTSpec(
             InteropHelper.ConvertToMoRef(id));
         ObjectContent[] retrieveResult = _client.QueryService.RetrieveProperties(new PropertyFilterSpec[] { vmTSpec });
         VirtualMachineInterop virtualMachine = null;

         // When nothing is retrieved, the method returns null without creating an object.
         if (retrieveResult != null)
         {
            // Convert contents into the list of properties we requested in DataObjects spec,
            Dictionary<string, object> objectProperties = GetVmPropertyList(
                retrieveResult);

            // Loads the custom field definitions once. They are needed to turn the VM's raw custom
            // values into the name/value map.
            CustomFieldDefinition[] definitions =
                    CommonUtil.CollectStreamToArray<CustomFieldDefinition>(_client.MoService.GetCustomFieldDefinitions());

            string vmImplTypeName = VirtualMachineImpl.ClassInfo.TypeName;
            // Picks the VM's own entry out of the results by type name. If it is missing, custom
            // fields and extension data stay null, and CreateMo is still called.
            var vmContent = Array.Find(retrieveResult, obj => (obj.Obj.Type == vmImplTypeName));
            Dictionary<string, string> customFields = (vmContent != null) ? QueryServiceImpl.GetItemCustomFields(definitions, vmContent) : null;
            object extensionData = null;
            if (vmContent != null)
            {
                // Returns a dictionary keyed by the string id of each object, so the VM's data is
                // read back with its own id.
                var _extensionData = ExtensionDataHelper.GetExtensionDataByObjectContent(_client, new ObjectContent[] { vmContent });
                extensionData = _extensionData[InteropHelper.ConvertToStringId(vmContent.Obj)];
            }

            // The object is created from the id argument rather than from the retrieved content,
            // and gets the flattened properties from all returned objects.
            virtualMachine = (VirtualMachineInterop)_client.MoService.CreateMo(
                                            InteropHelper.ConvertToMoRef(id),
                                            objectProperties,
                                            customFields,
                                            typeof(VirtualMachineImpl),
                                            extensionData);
         }

         return virtualMachine;
      }

      /// <summary>
      /// Creates a dictionary of virtual machine properties from the specified
      /// object container
      /// </summary>
      private static Dictionary<string, object> GetVmPropertyList(ObjectContent[] contentList)
      {
         // Merges properties from every returned object into one flat map, so later objects
         // overwrite earlier keys of the same name.
         Dictionary<string, object> properties = new Dictionary<string, object>();
         foreach (ObjectContent content in contentList)
         {
            // VM properties are copied under their own names, and only "name" is decoded with
            // DecodeViName.
            if (content.Obj.Type == VirtualMachineImpl.ClassInfo.TypeName)
            {
               foreach (DynamicProperty dynamicProperty in content.PropSet)
               {
                  String propName = dynamicProperty.Name;

                  properties[propName] = propName.Equals("name") ?
                      MoServiceImpl.DecodeViName((String)dynamicProperty.Val) : dynamicProperty.Val;
               }
            }
            else if (content.Obj.Type == ClusterImpl.ClassInfo.TypeName)
            {
               // A cluster entry contributes its id as parentClusterId, plus HA and DRS per-VM
               // configuration.
               properties["parentClusterId"] = InteropHelper.ConvertToStringId(content.Obj);

               if (content.PropSet != null)
               {
                  foreach (DynamicProperty dynamicProperty in content.PropSet)
                  {
                     string propName = dynamicProperty.Name;
                     // Any property whose name starts with one of these prefixes is stored under
                     // the bare prefix key. When several such properties arrive, the last one
                     // processed wins.
                     if (propName.StartsWith("configuration.dasVmConfig"))
                     {
                        properties["configuration.dasVmConfig"] = dynamicProperty.Val;
                     }
                     else if (propName.StartsWith("configuration.drsVmConfig"))
                     {
                        properties["configuration.drsVmConfig"] = dynamicProperty.Val;
                     }
                  }
               }
            }

         }
         return properties;
      }


      /// <summary>
      /// Checks if all items in the item list are of one of the types in type list
      /// </summary>
      private bool AreAllItemsOfType<T>(
         IList<T> itemList,
         params Type[] typeList)
      {
         // Starts as true, so an empty itemList returns true. A non-empty list with no types
         // returns false.
         bool areValid = true;
         foreach (T container in itemList)
         {
            bool isValid = false;
            foreach (Type type in typeList)
            {
               // IsInstanceOfType returns false for null, so any null item makes the whole result
               // false.
               if (type.IsInstanceOfType(container))
               {
                  isValid = true;
                  break;
               }
            }
            if (!isValid)
            {
               // Stops at the first item that fits none of the types. For example, if items of
               // kinds X and Y are checked against [X], the second item ends the loop with false.
               areValid = false;
               break;
            }
         }
         return areValid;
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public List<DatacenterInterop> GetDatacenter(
         string[] id, string[] name, List<VIContainerInterop> containers, bool recurse,
         ClusterInterop[] clusterList, VirtualMachineInterop[] vmList, VMHostInterop[] hostList)
      {
         // Eager form: drains the lazy stream from GetDatacenterStream into a list.
         return GetDatacenterStream(id, name, containers, recurse, clusterList,
            vmList, hostList).CollectStreamToList<DatacenterInterop>();
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public IEnumerable<DatacenterInterop> GetDatacenterStream(
         string[] id, string[] name, List<VIContainerInterop> containers, bool recurse,
         ClusterInterop[] clusterList, VirtualMachineInterop[] vmList, VMHostInterop[] hostList)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         Dictionary<Type, ManagedClassInfo> moTypesToClassInfoMap =
            new Dictionary<Type, ManagedClassInfo>();
         moTypesToClassInfoMap.Add(DatacenterImpl.ClassInfo.Type, DatacenterImpl.ClassInfo);

         // Containers are upcast to the general object type that ContainerGetter accepts.
         IEnumerable<DatacenterInterop> datacenterList = new ContainerGetter<DatacenterInterop>().Get(
             _client, CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers), recurse, id, name, moTypesToClassInfoMap);

         // Filters are chained in the order cluster, host, VM, each wrapping the stream before it.
         // A null array skips its filter, while a non-null empty array still applies it.
         if (datacenterList != null)
         {
            if (clusterList != null)
            {
               datacenterList = ApplyClusterFilter(clusterList, datacenterList);
            }

            if (hostList != null)
            {
               datacenterList = ApplyHostFilter(hostList, datacenterList);
            }

            if (vmList != null)
            {
               datacenterList = ApplyVmFilter(datacenterList, vmList);
            }
         }

         return datacenterList;
      }

      /// <summary>
      /// See base class for documentation 
      /// </summary>
      public IEnumerable<DatacenterInterop> GetDatacenterStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse, ClusterInterop[] clusterList, VirtualMachineInterop[] vmList, VMHostInterop[] hostList, IList<TagInterop> tagList)
      {
          // The tag filter wraps the stream after all cluster, host and VM filters.
          return TaggingService.FilterStreamByTag<DatacenterInterop>(GetDatacenterStream(id, name, containers, recurse, clusterList,
           vmList, hostList), tagList);
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public TaskInterop MoveDatacenter(
         DatacenterInterop datacenter, VIContainerInterop destination, bool isRequestedAsync)
      {
         Folder containerView;

         _client.ConnectivityService.TryVerifyIsConnected();
         // Both the datacenter and the destination must belong to this client. Otherwise a
         // client-side InvalidArgument error is thrown before any server call.
         if (!datacenter.Client.Equals(_client) ||
             !destination.Client.Equals(_client))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryServiceImpl_MoveDatacenter_CrossServerDatacenterMove",
               ErrorCategory.InvalidArgument,
               datacenter,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId);
         }

         // Checks that the destination is an allowed datacenter parent before its id is treated as
         // a folder reference below.
         SharedParameterHelper.TryValidateDatacenterParentContainer(destination);

         containerView = new Folder(
            _client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(destination.Id));

         TaskInterop taskMoveDc;
         try
         {
            // The server starts an asynchronous move and returns a task reference. That reference
            // is turned into a task uid and wrapped with a MoveTaskInfoImpl naming the datacenter
            // and destination.
            ManagedObjectReference taskMor = containerView.MoveIntoFolder_Task(
               new ManagedObjectReference[] { InteropHelper.ConvertToMoRef(datacenter.Id) });

            taskMoveDc = _client.TaskService.GetTaskById(
                _client.MoService.MoRefToUid(taskMor, "Task"),
                cmdletTaskInfoProvider: task => new MoveTaskInfoImpl(CmdletTaskNameListViCore.MOVE_DATACENTER, isRequestedAsync, new VIObjectInterop[] { datacenter }, destination));
         }
         catch (Exception e)
         {
            // Any failure while starting the move or looking up its task is converted to a service
            // error under this resource key.
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_InventoryServiceImpl_MoveDatacenter_ViError", e);
         }

         // On task finish retrieve the updated Datacenter instance from the server, update and return it
         return ClientSideTaskImpl.Run(null, taskMoveDc,  default(double?), new TaskCompletedCallback(
            (clientSideTask, result) => _client.MoService.GetMoById<DatacenterInterop>(datacenter.Id)));
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public DatacenterInterop NewDatacenter(
         VIContainerInterop parentContainer, string name)
      {
         _client.ConnectivityService.TryVerifyIsConnected();
         SharedParameterHelper.TryValidateDatacenterParentContainer(parentContainer);

         Folder containerView = new Folder(
            _client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(parentContainer.Id));

         DatacenterInterop datacenter;
         try
         {
            // Creation is synchronous and returns the new reference. The result object is built
            // only from a distinguished name: the connection id plus a Datacenter entry with that
            // id, and no properties loaded.
            ManagedObjectReference dcId = containerView.CreateDatacenter(name);
            datacenter =
               new DatacenterImpl(
                  DistinguishedName.AppendRdn(_client.ConnectionId, "Datacenter", InteropHelper.ConvertToStringId(dcId)));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_InventoryServiceImpl_NewDatacenter_ViError", e);
         }

         return datacenter;
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public TaskInterop RemoveDatacenter(
         DatacenterInterop datacenter, bool isRequestedAsync)
      {
         // Removal is fully delegated to MoService.Remove. The task info provider records the
         // remove-datacenter name and the async flag.
         return _client.MoService.Remove(datacenter,
            cmdletTaskInfoProvider: task => new CmdletTaskInfoImpl(
               CmdletTaskNameListViCore.REMOVE_DATACENTER, isRequestedAsync));
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public TaskInterop SetDatacenter(
         DatacenterInterop datacenter, string newName, bool isRequestedAsync)
      {
         TaskInterop task;
         Datacenter managedDatacenter = new Datacenter(
            _client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datacenter.Id));

         try
         {
            // The new name is encoded with EncodeViName, the counterpart of DecodeViName used when
            // reading names.
            ManagedObjectReference renameTask =
            managedDatacenter.Rename_Task(MoServiceImpl.EncodeViName(newName));

            // Returns the server's rename task wrapped with its task info, without waiting for it
            // to finish.
            task = _client.TaskService.GetTaskById(
               _client.MoService.MoRefToUid(renameTask, "Task"),
               cmdletTaskInfo: new CmdletTaskInfoImpl(CmdletTaskNameListViCore.SET_DATACENTER, isRequestedAsync));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_InventoryServiceImpl_SetDatacenter_ViError", e);
         }
         return task;
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public List<ClusterInterop> GetCluster(
         string[] id, string[] name, List<VIContainerInterop> containers, bool recurse,
         VMHostInterop[] host, VirtualMachineInterop[] vm)
      {
         // Eager form of GetClusterStream.
         return GetClusterStream(id, name, containers, recurse, host,
            vm).CollectStreamToList<ClusterInterop>();
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public IEnumerable<ClusterInterop> GetClusterStream(
         string[] id, string[] name, List<VIContainerInterop> containers, bool recurse,
         VMHostInterop[] host, VirtualMachineInterop[] vm)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         Dictionary<Type, ManagedClassInfo> moTypesToClassInfoMap =
            new Dictionary<Type, ManagedClassInfo>();
         moTypesToClassInfoMap.Add(ClusterImpl.ClassInfo.Type, ClusterImpl.ClassInfo);

         IEnumerable<ClusterInterop> clusterList = new ContainerGetter<ClusterInterop>().Get(
             _client, CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers), recurse, id, name, moTypesToClassInfoMap);

         // Host filtering comes before VM filtering. Each filter runs only when its array is
         // non-null.
         if (host != null)
         {
            clusterList = ApplyHostFilter(clusterList, host);
         }

         if (vm != null)
         {
            clusterList = ApplyVmFilter(clusterList, vm);
         }

         return clusterList;
      }

      /// <summary>
      /// See base class for documentation 
      /// </summary>
      public IEnumerable<ClusterInterop> GetClusterStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse, VMHostInterop[] host, VirtualMachineInterop[] vmList, IList<TagInterop> tagList)
      {            
           // Tag filtering wraps the already host- and VM-filtered cluster stream.
           return TaggingService.FilterStreamByTag<ClusterInterop>(GetClusterStream(id, name, containers, recurse, host,
            vmList), tagList);
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>   
      public ClusterDasAdvancedRuntimeInfo GetClusterDasAdvancedInfo(string clusterId)
      {
         vimType.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         ClusterComputeResource cluster = new ClusterComputeResource(vimClient, InteropHelper.ConvertToMoRef(clusterId));
         ClusterDasAdvancedRuntimeInfo clusterInfo = null;
         try
         {
            // Only VimException is caught and converted; any other exception passes to the caller
            // unchanged.
            clusterInfo = cluster.RetrieveDasAdvancedRuntimeInfo();
         }
         catch (EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException e)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_InventoryService_GetClusterDasAdvancedInfo_ServerError", e);
         }

         return clusterInfo;
      }

      /// <summary>
      /// See base class for documentation
      /// </summary>
      public List<TemplateInterop> GetTemplate(
         string[] id, string[] name, List<VIContainerInterop> containers, bool recurse)
      {
         // Passes null for GetTemplateStream's fourth argument and collects the stream into a
         // list.
         return GetTemplateStream(id, name, containers, null, recurse).CollectStreamToList<TemplateInterop>();
      }
   }
}
