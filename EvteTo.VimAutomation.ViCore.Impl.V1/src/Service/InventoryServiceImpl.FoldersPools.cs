/*
 * Implements folder, resource pool, vApp and virtual machine operations for the inventory service,
 * all working through the shared _client connection. Folder creation, renaming and removal open a
 * ViNetSupport.Folder view on the server reference and turn any server error into a client error
 * tagged with its own resource key. When an object is moved to a host, cluster or datacenter, the
 * destination is swapped for the one system container able to hold it. Retrieval methods build a
 * ContainerGetter with the class info of the wanted type and return a stream. The List variants
 * collect that stream, and the tag overloads either take a shorter path or filter the base stream
 * by tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Util10;
using ViNetSupport = EvteTo.Vim;
using Folder = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.Folder;
using FolderType = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.FolderType;
using NotSupported = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.NotSupported;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class InventoryServiceImpl : InventoryService
    {
        /// <summary>
        /// Connectivity and parent validation run before the try, so their failures are not routed
        /// through ErrorService. A datacenter cannot take the folder directly, so it is first
        /// replaced by its direct child folder named "host".
        /// </summary>
        public FolderInterop NewFolder(VIContainerInterop parentContainer, string name)
        {
            _client.ConnectivityService.TryVerifyIsConnected();

            SharedParameterHelper.TryValidateFolderParentContainer(parentContainer);

            var result = default(FolderInterop);

            try
            {
                if (parentContainer is DatacenterInterop)
                {
                    // The getter arguments mirror GetResourcePoolStream: no recursion, no id
                    // filter, and a single name filter "host", limited to FolderImpl class info.
                    // If no such folder exists, indexing [0] on the empty list throws inside the
                    // try and is converted like any server error.
                    var getter = new ContainerGetter<FolderInterop>();
                    var classInfo = new Dictionary<Type, ManagedClassInfo>
                    {
                        { FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo }
                    };
                    var ids = new List<VIContainerInterop> { parentContainer };
                    parentContainer = getter.Get(_client, CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(ids), false, null, new[] { "host" }, classInfo).CollectStreamToList()[0];
                }

                // The name is encoded with MoServiceImpl.EncodeViName before it is sent, as
                // SetFolder also does. The new folder's identity is built from the returned
                // reference as a "Folder" RDN under the connection id.
                var folderMor = new ViNetSupport.Folder(_client.ConnectivityService.ViNetClient,
                    InteropHelper.ConvertToMoRef(parentContainer.Id)).CreateFolder(MoServiceImpl.EncodeViName(name));
                result = new FolderImpl(DistinguishedName.AppendRdn(_client.ConnectionId, "Folder", InteropHelper.ConvertToStringId(folderMor)));

            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_NewFolder_ViError", e);
            }

            return result;
        }

        /// <summary>
        /// The task info provider ignores its task argument and always yields a REMOVE_FOLDER info
        /// carrying the async flag.
        /// </summary>
        public TaskInterop RemoveFolder(FolderInterop folder, bool deleteFromDisk, bool isRequestedAsync)
        {
            var taskInfoProvider = new CmdletTaskInfoProvider(task =>
                new CmdletTaskInfoImpl(CmdletTaskNameListViCore.REMOVE_FOLDER, isRequestedAsync));

            var taskInterop = default(TaskInterop);

            // Only a VM folder removed without deleteFromDisk takes the else branch. For example,
            // a Vm folder with deleteFromDisk false calls UnregisterAndDestroy_Task, while a
            // Network folder with the same flag goes through MoService.Remove.
            if (deleteFromDisk || folder.Type != FolderType.Vm)
            {
                taskInterop = _client.MoService.Remove(folder, taskInfoProvider);
            }
            else
            {
                // The FolderImpl cast and the view construction sit before the try, so a failure
                // here is not converted by ErrorService.
                var folderView = new ViNetSupport.Folder(_client.ConnectivityService.ViNetClient, ((FolderImpl) folder).MoRef);
                try
                {
                    var ret = folderView.UnregisterAndDestroy_Task();
                    // The returned task reference becomes a "Task" uid, and TaskService resolves
                    // it into the TaskInterop handed back to the caller.
                    taskInterop = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(ret, "Task"), taskInfoProvider);
                }
                catch (Exception e)
                {
                    throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_RemoveFolder_ViError", e);
                }
            }

            return taskInterop;
        }

        /// <summary>
        /// Renames the folder through Rename_Task with the encoded new name. The server reference
        /// is taken from folder.Id rather than from FolderImpl.MoRef, so no cast is needed.
        /// </summary>
        public TaskInterop SetFolder(FolderInterop folder, string newName, bool isRequestedAsync)
        {
            var result = default(TaskInterop);

            var folderView = new ViNetSupport.Folder(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(folder.Id));
            try
            {
                ManagedObjectReference ret = folderView.Rename_Task(MoServiceImpl.EncodeViName(newName));
                result = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(ret, "Task"),
                    new CmdletTaskInfoImpl(CmdletTaskNameListViCore.SET_FOLDER, isRequestedAsync));
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_SetFolder_ViError", e);
            }

            return result;
        }

        /// <summary>
        /// Only virtual machines, datastores, and folders of type Vm or Network are redirected, and
        /// only when the destination is a host, cluster or datacenter. For example, moving a VM to
        /// a cluster resolves to the cluster's "Resources" pool, while moving a host folder or
        /// moving into a plain folder returns the destination unchanged.
        /// </summary>
        public VIContainerInterop GetAdjustedMoveDestination(Type moType, VIObjectInterop mo, VIContainerInterop unadjustedDestination)
        {
            var result = default(VIContainerInterop);

            // The && short-circuits, so mo is cast to FolderInterop only after moType is known to
            // implement that interface. A missing interface therefore yields false instead of a
            // cast error.
            var isFolder = moType.GetInterface(typeof (FolderInterop).FullName) != null &&
                           (((FolderInterop) mo).Type == FolderType.Vm ||
                            ((FolderInterop) mo).Type == FolderType.Network);

            if (moType.GetInterface(typeof (VirtualMachineInterop).FullName) != null ||
                moType.GetInterface(typeof (DatastoreInterop).FullName) != null || isFolder)
            {
                if (unadjustedDestination is VMHostInterop || unadjustedDestination is ClusterInterop ||
                    unadjustedDestination is DatacenterInterop)
                {
                    result = TryGetSingleSystemFolderForMoParent(unadjustedDestination, mo);
                }
                else
                {
                    result = unadjustedDestination;
                }
            }
            else
            {
                result = unadjustedDestination;
            }

            return result;
        }

        /// <summary>
        /// Maps a host, cluster or datacenter to the one system container that can hold the object.
        /// A cluster maps to its direct child pool "Resources", and a host maps to its system
        /// resource pool. A datacenter maps to its "vm", "network" or "datastore" child folder,
        /// depending on the object. Exactly one match is required. Zero or several matches, or a
        /// datacenter with an object type not listed, end in an ObjectNotFound error naming the
        /// parent's type.
        /// </summary>
        private VIContainerInterop TryGetSingleSystemFolderForMoParent(VIContainerInterop parent, VIObjectInterop mo)
        {
            // This stays null for a datacenter when mo is none of the handled types, which leads
            // to the ObjectNotFound error below.
            IList subfolders = null;

            if (parent is ClusterInterop)
            {
                // The "Resources" pool is searched for by name among the cluster's direct children
                // only.
                subfolders = GetChildResourcePoolByName("Resources", parent);
            }
            else if (parent is VMHostInterop)
            {
                // If the host's system pool is not found, this list holds one null. Count is then
                // 1, so the method returns null instead of throwing.
                subfolders = new List<VIContainerInterop> { GetSystemResourcePoolForHost(parent.Id) };
            }
            else if (parent is DatacenterInterop)
            {
                if (mo is FolderInterop)
                {
                    if (((FolderInterop) mo).Type == FolderType.Vm)
                    {
                        subfolders = GetChildFolderByName("vm", parent);
                    }
                    else if (((FolderInterop) mo).Type == FolderType.Network)
                    {
                        subfolders = GetChildFolderByName("network", parent);
                    }
                    else
                    {
                        // should never happen
                        throw new NotImplementedException();
                    }
                }
                else if (mo is VirtualMachineInterop || mo is TemplateInterop || mo is VAppInterop)
                {
                    subfolders = GetChildFolderByName("vm", parent);
                }
                else if (mo is DatastoreInterop)
                {
                    subfolders = GetChildFolderByName("datastore", parent);
                }
            }
            else
            {
                // should never happen
                throw new NotImplementedException();
            }

            // Exactly one match is accepted. Two "vm" folders under one datacenter, or none, both
            // fall through to the error.
            if (subfolders != null && subfolders.Count == 1)
            {
                return (VIContainerInterop) subfolders[0];
            }

            throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_TryGetSingleSystemFolderForMoParent_CannotGetSpecialSubfolder", ErrorCategory.ObjectNotFound, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, parent.GetType().Name);
        }

        /// <summary>
        /// Runs the prepared system-pool query and looks for a "resourcePool" property only in the
        /// first returned object. Its reference is converted to a string id and loaded through
        /// MoService. The method returns null when there are no results, the property set is empty,
        /// or the property is missing.
        /// </summary>
        private ResourcePoolInterop GetSystemResourcePoolForHost(string hostId)
        {
            PropertyFilterSpec ps = QueryServiceImpl.SetupSystemResourcePoolRetrievalSpec(hostId);

            ObjectContent[] objectContentArray = _client.QueryService.RetrieveProperties(new[] { ps });

            ResourcePoolInterop hostResourcePool = null;

            if (objectContentArray != null &&
                objectContentArray.Length > 0 &&
                objectContentArray[0].PropSet != null &&
                objectContentArray[0].PropSet.Length > 0)
            {
                DynamicProperty dp = Array.Find(objectContentArray[0].PropSet, (obj) => obj.Name == "resourcePool");
                if (dp != null)
                {
                    ManagedObjectReference mo = (ManagedObjectReference)dp.Val;
                    hostResourcePool = _client.MoService.GetMoById<ResourcePoolInterop>(InteropHelper.ConvertToStringId(mo));
                }
            }
            return hostResourcePool;
        }

        #region ResourcePool
        public List<ResourcePoolInterop> GetResourcePool(string[] id, string[] name, List<VIContainerInterop> containers,
            bool recurse, VirtualMachineInterop[] _vmList)
        {
            // Collects the whole stream, so the connectivity check, the server query and the VM
            // filter all complete before the method returns.
            return GetResourcePoolStream(id, name, containers, recurse, _vmList).CollectStreamToList();
        }

        public IEnumerable<ResourcePoolInterop> GetResourcePoolStream(string[] id, string[] name, List<VIContainerInterop> containers,
            bool recurse, VirtualMachineInterop[] _vmList)
        {
             // GetResourcePoolStream is not an iterator, so this check and the getter setup run at
             // call time; only enumeration of the returned stream is deferred.
             _client.ConnectivityService.TryVerifyIsConnected();  
             
            var rpClassInfo = new Dictionary<Type, ManagedClassInfo>
            {
                {ResourcePoolImpl.ClassInfo.Type, ResourcePoolImpl.ClassInfo}
            };
            var getter = new ContainerGetter<ResourcePoolInterop>();

            IEnumerable<ResourcePoolInterop> resourcePools = getter.Get(_client,
                                                                      CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers),
                                                                      recurse,
                                                                      id,
                                                                      name,
                                                                      rpClassInfo);

            // The VM filter is applied only when a VM list is given. A null _vmList means no VM
            // restriction.
            if (_vmList != null && resourcePools != null)
            {
                resourcePools = ApplyVmFilter(resourcePools, _vmList);
            }
            return resourcePools;
        }

        public IEnumerable<ResourcePoolInterop> GetResourcePoolStream(string[] id, string[] name, List<VIContainerInterop> containers,
            bool recurse, VirtualMachineInterop[] _vmList, List<TagInterop> tagList)
        {
           // Tag filtering wraps the untagged stream, so id, name, container and VM filters are
           // applied before tags are checked.
           return TaggingService.FilterStreamByTag(GetResourcePoolStream(id, name, containers, recurse, _vmList), tagList);
        }

       #endregion

        #region vApp

        public List<VAppInterop> GetVApp(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse)
        {
            return GetVAppStream(id, name, containers, recurse).CollectStreamToList();
        }

        public IEnumerable<VAppInterop> GetVAppStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse)
        {

            _client.ConnectivityService.TryVerifyIsConnected();

            // vApps need API version 4.0 or later. Because the method has no yield, this
            // NotSupported error is raised at call time, not on first enumeration.
            if (!_client.ConnectivityService.IsApiVersionSupported(4, 0))
            {
                throw new NotSupported("Client20_VappServiceImpl_GetVApp_NotSupported",
                    ErrorCategory.NotImplemented, Strings.Client20_VappServiceImpl_NewVApp_NotSupported,
                    connectionId: _client.ConnectionId);
            }
        
            var vappClassInfo = new Dictionary<Type, ManagedClassInfo>
            {
                {VAppImpl.ClassInfo.Type, VAppImpl.ClassInfo}
            };
            var getter = new ContainerGetter<VAppInterop>();

            IEnumerable<VAppInterop> vapps = getter.Get(_client,
                                                       CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers),
                                                       recurse, id, name,
                                                       vappClassInfo);
            return vapps;
        }

        public IEnumerable<VAppInterop> GetVAppStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse, List<TagInterop> tagList)
        {          
           // As with resource pools, tags filter the already built vApp stream.
           return TaggingService.FilterStreamByTag(GetVAppStream(id, name, containers, recurse), tagList);
        }
        #endregion

        /// <summary>
        /// Looks up direct child pools of one container by exact name. For the duration of the
        /// lookup, the error callback scope makes Exception the terminating type. GetResourcePool
        /// collects the stream inside the using block, so the whole query runs while that scope is
        /// active.
        /// </summary>
        private List<ResourcePoolInterop> GetChildResourcePoolByName(string name, VIContainerInterop container)
        {
            List<ResourcePoolInterop> rp;
            using (new ErrorCallbackScope(new StandardErrorCallback()
                .SetTerminatingType(typeof(Exception))))
            {
                string[] name1 = new string[1];
                name1[0] = name;
                rp = GetResourcePool(null, name1,
                    (new List<VIContainerInterop>((new VIContainerInterop[] { container }))), false, null);
            }

            return rp;
        }

        #region VM
        public List<VirtualMachineInterop> GetVM(string[] id, string[] persistentIdList, string[] name,
            List<VIContainerInterop> containers, bool recurse, DatastoreInterop[] datastoreList)
        {
            // The overload without switches passes null for the distributed switch list, which
            // adds no extra containers.
            return GetVM(id, persistentIdList, name, containers, recurse, datastoreList, null);
        }

        public List<VirtualMachineInterop> GetVM(string[] id, string[] persistentIdList, string[] name, List<VIContainerInterop> containers, bool recurse, DatastoreInterop[] datastoreList, List<DistributedSwitchInterop> distributedSwitchList)
        {
            // A null container list becomes an empty one, so datastores and distributed switches
            // can be appended. Datastores and switches are then treated as containers when VMs are
            // retrieved.
            List<VIObjectInterop> containersToUse = CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers) ?? new List<VIObjectInterop>();

            if (!CommonUtil.IsEmpty(datastoreList))
            {
                // Init container
                containersToUse.AddRange(datastoreList);
            }
            
            if (!CommonUtil.IsEmpty(distributedSwitchList))
            {
                // Init container
                containersToUse.AddRange(distributedSwitchList.ToArray());
            }

            return GetVMStream(id, persistentIdList, name, containersToUse, recurse)
                .CollectStreamToList();
        }

        /// <summary>
        /// Gets vm stream based on tag(s). Supported cases:
        ///     - tag(s) and parent(s)
        ///     - tag(s) only
        /// Other cases are calling base logic.
        /// </summary>
        public IEnumerable<VirtualMachineInterop> GetVMStream(string[] name, List<VIObjectInterop> containers, bool recurse,
            IList<TagInterop> tagList)
        {
            // If some of the supported cases is realized - has a better performance than base logic.
            // Otherwise (some case that contains tag/tag category but not supported) is calling base logic, which is retrieving vm's by name/container filtering 
            // and filter them by tag filter at the end.
          
            if (!CommonUtil.IsEmpty(tagList))
            {
                // The fast paths apply only when no name is given. A container list made only of
                // hosts and clusters uses the Parent path, and one made only of datastores uses
                // the Datastore path. A mixed list, or any name filter, falls through to the base
                // case.
                if (CommonUtil.IsEmpty(name) && !CommonUtil.IsEmpty(containers))
                {
                    // Case tag(s) and parent(s)
                    if (AreAllItemsOfType(containers, typeof(VMHostInterop), typeof(ClusterInterop)))
                    {
                        return GetVMStreamByContainerAndTag(containers, tagList, VMContainerType.Parent);
                    }

                    if (AreAllItemsOfType(containers, typeof(DatastoreInterop)))
                    {
                        return GetVMStreamByContainerAndTag(containers, tagList, VMContainerType.Datastore);
                    }
                }
                else if (CommonUtil.IsEmpty(name) && CommonUtil.IsEmpty(containers))
                {
                    // Case tag(s) only
                    string[] ids = TaggingService.GetObjectIdListByTag<VirtualMachineInterop>(tagList);
                    // With tags alone, the ids of the tagged VMs are fetched first, and only those
                    // VMs are loaded.
                    return GetVMStream((IList<string>)ids);
                }
            }

            // Base case
            IEnumerable<VirtualMachineInterop> vmList = new List<VirtualMachineInterop>();

            if (CommonUtil.HasValue(containers))
            {
                // Virtual switches need a separate query, so they are split from the other
                // containers.
                List<VirtualSwitchInterop> vsList =
                    containers.FindAll(container => container is VirtualSwitchInterop)
                        .ConvertAll(container => container as VirtualSwitchInterop);
                // RemoveAll changes the caller's list in place. After this call, the caller's
                // containers no longer hold any virtual switch.
                containers.RemoveAll(container => container is VirtualSwitchInterop);

                if (CommonUtil.HasValue(vsList))
                {
                    // VMs found through the virtual switches are joined with those from the
                    // remaining containers, so both sources end up in one stream.
                    vmList = GetVMStream(vsList, name);
                }

                if (CommonUtil.HasValue(containers))
                {
                    IEnumerable<VirtualMachineInterop> serverVms = GetVMStream(null, null, name, containers, recurse);
                    vmList = CommonUtil.JoinStreams(vmList, serverVms);
                }
            }
            else
            {
                // With no containers, every VM matching the name filter is taken, recursively if
                // requested, before tag filtering.
                vmList = GetVMStream(null, null, name, null, recurse);
            }

            // The base case always ends with tag filtering over the combined stream.
            return TaggingService.FilterStreamByTag(vmList, tagList);
        }

        /// <summary>
        /// The virtual machines in the hosts or clusters (Parent) or on the datastores (Datastore)
        /// of containerList that carry the tags.
        /// </summary>
        private IEnumerable<VirtualMachineInterop> GetVMStreamByContainerAndTag(List<VIObjectInterop> containerList,
            IList<TagInterop> tagList, VMContainerType containerType)
        {
            // The method body holds a yield, so none of the queries below run until the caller
            // enumerates the result.
            IEnumerable<VIObjectInterop> vmList;
            if (containerType == VMContainerType.Parent)
            {
                // Hosts and clusters are cast to containers and cloned before the related VMs are
                // queried along the VM class path, without recursion.
                vmList = _client.MoService.GetMoListRelatedObjects(VirtualMachineImpl.ClassInfo.MoPath,
                    CommonUtil.CloneList(containerList.CastStream<VIContainerInterop>()), false);
            }
            else
            {
                var idList = new List<string>();
                foreach (var datastore in containerList)
                {
                    // Each datastore's "vm" property gives its VM references, and a null property
                    // counts as no VMs. For example, datastores holding 3 and 0 VMs give an idList
                    // of 3 ids.
                    var vmMoRefs = (ManagedObjectReference[])_client.MoService.GetMoSingleProperty(datastore.Id, "vm");
                    idList.AddRange((vmMoRefs ?? new ManagedObjectReference[0]).Select(InteropHelper.ConvertToStringId));
                }
                vmList = GetVMStream(idList);
            }

            // Each element is cast to VirtualMachineInterop, and only VMs tagged as
            // IsObjectTaggedBy decides against tagList are yielded.
            foreach (VirtualMachineInterop vm in vmList)
            {
                if (TaggingService.IsObjectTaggedBy(vm, tagList))
                {
                    yield return vm;
                }
            }
        }
        #endregion
    }
}
