using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using ApiType = EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using System.Collections;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.ComputeResource;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using System.Net.NetworkInformation;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class InventoryServiceImpl : InventoryService
    {
        private readonly VimClient _client;
        private readonly TaggingServiceImpl _taggingService;

        #region Predicates

        private static Predicate<ApiType.DynamicProperty> _hasValue = dp => dp.Val != null;

        #endregion

        #region Converters

        private static Converter<VIObjectInterop, VirtualSwitchInterop> _toVirtualSwitch =
            vIObject => (VirtualSwitchInterop) vIObject;

        #endregion

        #region Matchers

        private static Predicate<VIObjectInterop> _isSwitchOrVdsPortgroup = vIObject =>
            vIObject is VirtualSwitchInterop || vIObject is VdsPortgroupInterop;

        private static Predicate<VIObjectInterop> _isVmfsDatastore = vIObject => vIObject is VmfsDatastoreInterop;

        private static Predicate<StorageResourceInterop> _isDatastore = dataStore => dataStore is DatastoreInterop;

        #endregion

        #region Constructors

        public InventoryServiceImpl(VimClient client)
        {
            this._client = client;
            this._taggingService = new TaggingServiceImpl(this._client);
        }
        #endregion

        #region Public methods

        #region TaggingService

        public TaggingServiceImpl TaggingService
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _taggingService; }
        }

        TaggingService InventoryService.TaggingService
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _taggingService; }
        }

        #endregion

        #region GetInventory

        internal VIObjectInterop GetInventory(string id)
        {
            VIObjectInterop result = null;
            // Looks up a single id through the list overload and returns null when nothing
            // matches, so callers must check for null instead of expecting an exception.
            var coll = GetInventory(new[] {id}, null, null, true).CollectStreamToArray<VIObjectInterop>();

            if (coll != null && coll.Length > 0)
            {
                result = coll[0];
            }

            return result;
        }

        public IEnumerable<VIObjectInterop> GetInventoryStream(string[] idList, string[] nameList,
            List<VIContainerInterop> containerList, bool recurse)
        {
            foreach (VIObjectInterop vIObject in GetInventory<VIObjectInterop>(idList, nameList, containerList,
                recurse))
                yield return vIObject;
        }

        public IEnumerable<VIObjectInterop> GetInventory(Type type, List<VIContainerInterop> containerList,
            bool recurse)
        {
            return GetInventory(new[] {type}, containerList, recurse);
        }

        public IEnumerable<VIObjectInterop> GetInventory(IEnumerable<Type> typeList,
            List<VIContainerInterop> containerList,
            bool recurse)
        {
            return GetInventory(typeList, null, null, containerList, recurse);
        }

        /// <summary>
        /// Every typed overload ends here. Null id or name lists impose no filter by id or name.
        /// </summary>
        public IEnumerable<VIObjectInterop> GetInventory(IEnumerable<Type> typeList, ICollection<string> idList,
            ICollection<string> nameList,
            List<VIContainerInterop> containerList, bool recurse)
        {
            return
                _client.QueryService.CollectList(ConvertTypeListToTypeClassInfoMapping(typeList),
                    containerList.UpcastList<VIContainerInterop, VIObjectInterop>(), recurse, idList, nameList);
        }
        #endregion

        #region Inventory retrieval and conversion methods

        /// <summary>
        /// Gets the collection of partial objects from the inventory that represent the given managed types.
        /// </summary>
        /// <param name="typeList">A list of managed types that represents the desired inventory objects.</param>
        /// <returns>A list of partial objects</returns>
        public IEnumerable<PartialObject> RetrievePartialObjectsOfType(IEnumerable<Type> typeList)
        {
            // Passes no containers and recurse true, so partial objects are collected from the
            // whole inventory.
            return
                _client.QueryService.RetrievePartialObjectsForFiltering(ConvertTypeListToTypeClassInfoMapping(typeList),
                    null, true);
        }


        /// <summary>
        /// Converts a collection of partial objects to their full counterparts
        /// </summary>
        /// <param name="partialObjectList">A list of partial objects that should be converted to full ones.</param>
        /// <returns>A list of full objects</returns>
        public IEnumerable<VIObjectInterop> RetrieveFullDataForPartialObjects(
            ICollection<PartialObject> partialObjectList)
        {
            // Collects each distinct type once, so the type mapping has no duplicate keys. For
            // example, three host records and one folder record give two entries.
            List<Type> types = new List<Type>();
            foreach (var partialObject in partialObjectList)
            {
                // List.Contains is linear, which is fine for the few distinct types expected here.
                if (!types.Contains(partialObject.Type))
                {
                    types.Add(partialObject.Type);
                }
            }

            return
                _client.QueryService.RetrieveAllDataForPartialObjects(partialObjectList,
                    ConvertTypeListToTypeClassInfoMapping(types), null);
        }

        #endregion

        #region GetVMHost


        /// <summary>
        /// Gets a list of VMHosts.All string parameters are wildcard regular expressions
        /// </summary>
        /// <param name="id">1 or more VmHost ids.</param>
        /// <param name="name">1 or more VmHost names.</param>
        /// <param name="containers">1 or more container types, such as folders, datacenters, clusters, or resource pools.</param>
        /// <param name="recurse">Specify True to recurse into child containers.</param>
        /// <param name="datastoreList">Return only VMHosts that are connected to (mounted on) all of the datastores specified.</param>
        /// <param name="hostStateList">Any VMHost state: Connected, Maintenance, or Disconnected.</param>
        /// <param name="poolList">Return only VMHosts that contain virtual machines running in every 1 or more resource pools.</param>
        /// <param name="vmList">Return only VMHosts that contain the specified VMs.</param>
        /// <returns>List of GetVMHost records matching all provided parameters.</returns>
        [Obsolete("This overload of GetVMHostStream is deprecated and will be removed in future release")]
        public IEnumerable<VMHostInterop> GetVMHostStream(IList<string> id,
            IList<string> name,
            IList<VIObjectInterop> containers,
            bool recurse,
            IList<DatastoreInterop> datastoreList,
            IList<VMHostState> hostStateList,
            IList<ResourcePoolInterop> poolList,
            IList<VirtualMachineInterop> vmList)
        {
            return GetVMHostStream(id, name, containers, recurse,
                datastoreList.UpcastList<DatastoreInterop, StorageResourceInterop>(), hostStateList, poolList, vmList);
        }

        public IEnumerable<VMHostInterop> GetVMHostStream(IList<string> id,
            IList<string> name,
            IList<VIObjectInterop> containers,
            bool recurse,
            IList<StorageResourceInterop> storageResourcesList,
            IList<VMHostState> hostStateList,
            IList<ResourcePoolInterop> poolList,
            IList<VirtualMachineInterop> vmList)
        {
            // Checks the connection before building any query, so a disconnected client fails here
            // rather than partway through the filtered stream.
            _client.ConnectivityService.TryVerifyIsConnected();
            var typeInfoMapping = new Dictionary<Type, ManagedClassInfo>
            {
                {VMHostImpl.ClassInfo.Type, VMHostImpl.ClassInfo}
            };

            // The id, name and container match comes first. Each filter below only narrows this
            // result, so every supplied criterion must hold (AND semantics).
            IEnumerable<VMHostInterop> result =
                new ContainerGetter<VMHostInterop>().Get(_client, containers, recurse, id, name, typeInfoMapping);

            if ((storageResourcesList != null) && (storageResourcesList.Count > 0))
            {
                // If any referenced storage resource cannot be found, the whole result is emptied
                // rather than filtering by the resources that do exist.
                if (TryValidateAtLeastOneItemExists(storageResourcesList))
                {
                    result =
                        ApplyDatastoreFilter(result.UpcastStream<VMHostInterop, DatastoreUser>(),
                                storageResourcesList)
                            .DowncastStream<DatastoreUser, VMHostInterop>();
                }
                else
                {
                    // Null marks "no match". The final return turns it into an empty array.
                    result = null;
                }
            }

            if (!CommonUtil.IsEmpty(hostStateList))
            {
                result = ApplyHostStateFilter(result, hostStateList);
            }

            if (!CommonUtil.IsEmpty(poolList))
            {
                result = ApplyResourcePoolFilter(result, poolList);
            }

            if (!CommonUtil.IsEmpty(vmList))
            {
                // Same rule as for storage: a missing VM id empties the result instead of being
                // ignored.
                if (TryValidateAtLeastOneItemExists(vmList))
                {
                    result = ApplyVmFilter(result, vmList);
                }
                else
                {
                    // Null again stands for an empty result and is replaced by an empty array at
                    // the end.
                    result = null;
                }
            }

            // Callers never receive null, even when a referenced item was missing.
            return result ?? (new VMHostInterop[0]);
        }

        /// <summary>
        /// Gets a list of VMHosts.All string parameters are wildcard regular expressions
        /// </summary>
        /// <param name="name">1 or more VmHost names.</param>
        /// <param name="containers">1 or more container types, such as folders, datacenters, clusters, or resource pools.</param>
        /// <param name="recurse">Specify True to recurse into child containers.</param>
        /// <param name="storageResourcesList">Storage SourceResources to apply to filter.</param>
        /// <param name="hostStateList">Any VMHost state: Connected, Maintenance, or Disconnected.</param>
        /// <param name="poolList">Return only VMHosts that contain virtual machines running in every 1 or more resource pools.</param>
        /// <param name="vmList">Return only VMHosts that contain the specified VMs.</param>
        /// <param name="tagList">Return only VMHosts that the Tag specified.</param>
        /// <returns>List of GetVMHost records matching all provided parameters.</returns>
        public IEnumerable<VMHostInterop> GetVMHostStream(IList<string> name,
            IList<VIObjectInterop> containers,
            bool recurse,
            IList<StorageResourceInterop> storageResourcesList,
            IList<VMHostState> hostStateList,
            IList<ResourcePoolInterop> poolList,
            IList<VirtualMachineInterop> vmList,
            IList<TagInterop> tagList)
        {
            // The two branches below are shortcuts for tag-only queries. Any other mix of
            // parameters falls through to the general path at the end.
            if (!CommonUtil.IsEmpty(tagList))
            {
                // This shortcut needs containers and no other filter besides tags. Recurse is not
                // consulted on this path.
                if ((CommonUtil.IsEmpty(name)) && (!CommonUtil.IsEmpty(containers)) &&
                    (CommonUtil.IsEmpty(storageResourcesList)) && (CommonUtil.IsEmpty(hostStateList)) &&
                    (CommonUtil.IsEmpty(poolList) && (CommonUtil.IsEmpty(vmList))))
                {
                    // It applies only when every container is a cluster. Mixed or non-cluster
                    // containers fall through to the general query with a tag filter.
                    if (AreAllItemsOfType(containers, typeof (ClusterInterop)))
                    {
                        return
                            GetVMHostStreamByContainerAndTag(containers, tagList);
                    }
                }
                else if ((CommonUtil.IsEmpty(name)) && (CommonUtil.IsEmpty(containers)) &&
                         (CommonUtil.IsEmpty(storageResourcesList)) && (CommonUtil.IsEmpty(hostStateList)) &&
                         (CommonUtil.IsEmpty(poolList)) && (CommonUtil.IsEmpty(vmList)))
                {
                    IList<string> hostIdList = TaggingService.GetObjectIdListByTag<VMHostInterop>(tagList);
                    return GetVMHostStream(hostIdList);
                }
            }

            // General path: run the full host query without ids, then keep only hosts carrying the
            // tags. An empty tag list reaches here as well.
            return TaggingService.FilterStreamByTag<VMHostInterop>
                (GetVMHostStream(null, name, containers, recurse, storageResourcesList, hostStateList, poolList,
                    vmList),
                    tagList);
        }


        private IEnumerable<VMHostInterop> GetVMHostStreamByContainerAndTag(
            IList<VIObjectInterop> containerList, IList<TagInterop> tagList)
        {
            // Works on a copy of the containers cast to VIContainerInterop, so the caller's list
            // is not handed to the MO service.
            List<VIContainerInterop> copyList = CommonUtil.CloneList(containerList.CastStream<VIContainerInterop>());
            foreach (var matchingObject in _client.MoService.GetMoListRelatedObjects(
                VMHostImpl.ClassInfo.MoPath, copyList, false))
            {
                // The related-object query uses the host class path, so each match is cast to
                // VMHostImpl.
                VMHostImpl managedObject = (VMHostImpl) matchingObject;

                if (TaggingService.IsObjectTaggedBy(managedObject, tagList))
                {
                    yield return managedObject;
                }
            }
        }

        /// <summary>
        /// Gets a list of VMHosts.All string parameters are wildcard regular expressions
        /// </summary>
        /// <param name="id">1 or more VmHost ids.</param>
        /// <param name="name">1 or more VmHost names.</param>
        /// <param name="containers">1 or more container types, such as folders, datacenters, clusters, or resource pools.</param>
        /// <param name="recurse">Specify True to recurse into child containers.</param>
        /// <param name="datastoreList">Return only VMHosts that are connected to (mounted on) all of the datastores specified.</param>
        /// <param name="hostStateList">Any VMHost state: Connected, Maintenance, or Disconnected.</param>
        /// <param name="poolList">Return only VMHosts that contain virtual machines running in every 1 or more resource pools.</param>
        /// <param name="vmList">Return only VMHosts that contain the specified VMs.</param>
        /// <returns>List of GetVMHost records matching all provided parameters.</returns>
        public List<VMHostInterop> GetVMHost(IList<string> id,
            IList<string> name,
            IList<VIContainerInterop> containers,
            bool recurse,
            IList<DatastoreInterop> datastoreList,
            IList<VMHostState> hostStateList,
            IList<ResourcePoolInterop> poolList,
            IList<VirtualMachineInterop> vmList)
        {
            // Passes a null switch list, which adds no switch containers.
            return GetVMHost(id, name, containers, recurse, datastoreList, hostStateList, poolList, vmList, null);
        }

        /// <summary>
        /// Gets a list of VMHosts.All string parameters are wildcard regular expressions
        /// </summary>
        /// <param name="id">1 or more VmHost ids.</param>
        /// <param name="name">1 or more VmHost names.</param>
        /// <param name="containers">1 or more container types, such as folders, datacenters, clusters, or resource pools.</param>
        /// <param name="recurse">Specify True to recurse into child containers.</param>
        /// <param name="datastoreList">Return only VMHosts that are connected to (mounted on) all of the datastores specified.</param>
        /// <param name="hostStateList">Any VMHost state: Connected, Maintenance, or Disconnected.</param>
        /// <param name="poolList">Return only VMHosts that contain virtual machines running in every 1 or more resource pools.</param>
        /// <param name="vmList">Return only VMHosts that contain the specified VMs.</param>
        /// <param name="distributedSwitchList">Return only VMHosts that connected to the distributed switches specified.</param>
        /// <returns>List of GetVMHost records matching all provided parameters.</returns>
        public List<VMHostInterop> GetVMHost(IList<string> id,
            IList<string> name,
            IList<VIContainerInterop> containers,
            bool recurse,
            IList<DatastoreInterop> datastoreList,
            IList<VMHostState> hostStateList,
            IList<ResourcePoolInterop> poolList,
            IList<VirtualMachineInterop> vmList,
            List<DistributedSwitchInterop> distributedSwitchList)
        {
            // Distributed switches are added as extra containers, so hosts are matched by their
            // relation to a switch, just as with a folder or cluster.
            List<VIObjectInterop> containerList =
                containers.UpcastList<VIContainerInterop, VIObjectInterop>();

            if (!CommonUtil.IsEmpty(distributedSwitchList))
            {
                containerList.AddRange(distributedSwitchList.ToArray());
            }

            var result = GetVMHostStream(id, name, containerList, recurse,
                datastoreList.UpcastList<DatastoreInterop, StorageResourceInterop>(),

                hostStateList, poolList, vmList).CollectStreamToList<VMHostInterop>();

            return result;
        }

        /// <summary>
        /// Returns true only when the MO service reports no missing ids. One missing id makes the
        /// whole check fail.
        /// </summary>
        private bool TryValidateAtLeastOneItemExists<T>(IList<T> itemList) where T : VIObjectInterop
        {
            List<string> itemsIds = new List<string>();
            foreach (T item in itemList)
            {
                var datastore = (VIObjectInterop) item;
                itemsIds.Add(datastore.Id);
            }

            bool missingIds;
            // Only the missing-ids flag is used, not which ids were missing.
            _client.MoService.TryValidateItemsExist(itemsIds, out missingIds);

            return !missingIds;
        }

        #endregion

        #region GetFolder

        public List<FolderInterop> GetFolder(string[] id, string[] name,
            List<VIContainerInterop> containers, bool recurse)
        {
            // A null type filter passes folders of every type.
            return GetFolder(id, name, containers, recurse, null).CollectStreamToList();
        }


        public IEnumerable<FolderInterop> GetFolderStream(string[] id, string[] name,
            List<VIContainerInterop> containers,
            bool recurse,
            FolderType[] folderTypeFilter)
        {
            // The type filter runs after the id, name and container query, on the streamed
            // results.
            foreach (FolderInterop folder in GetFolder(id, name, containers, recurse, folderTypeFilter))
                yield return folder;
        }

        public IEnumerable<FolderInterop> GetFolderStream(string[] id, string[] name,
            List<VIContainerInterop> containers,
            bool recurse,
            FolderType[] folderTypeFilter, List<TagInterop> tagList)
        {
            // Tag filtering is applied last, on top of the type-filtered folder stream.
            return TaggingService.FilterStreamByTag<FolderInterop>
                (GetFolderStream(id, name, containers, recurse, folderTypeFilter), tagList);
        }

        /// <summary>
        /// List only child folders whose name matches the parameter.
        /// </summary>
        /// <param name="name">Name of the folder.</param>
        /// <param name="container">Containing folder. In case there is more than one
        /// container with same id the first one found will be taken.</param>
        /// <returns>Matching folders.</returns>
        private List<FolderInterop> GetChildFolderByName(string name, VIContainerInterop container)
        {
            // Non-recursive, so only direct children of the container are matched, by name.
            string[] nameList = {name};
            return
                GetFolder(null, nameList,
                    new List<VIContainerInterop>(new[] {container}),
                    false);
        }

        #endregion


        #region MoveFolder

        public TaskInterop MoveFolder(FolderInterop folder, VIContainerInterop destination, bool isRequestedAsync)
        {
            // Fails fast when disconnected, before any validation queries are sent to the server.
            _client.ConnectivityService.TryVerifyIsConnected();

            // Both the folder and the destination must belong to this client's connection. A move
            // across servers is refused before any server call.
            if (!folder.Client.Equals(_client) || !destination.Client.Equals(_client))
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_InventoryServiceImpl_MoveFolder_CrossServerFolderMove",
                    ErrorCategory.InvalidArgument, null, null, typeof (ViError),
                    ResourceHelper.ResourceService, _client.ConnectionId, new object[0]);
            }

            // A folder of datacenters cannot be placed inside a datacenter.
            if ((folder.Type == FolderType.Datacenter) && (destination is DatacenterInterop))
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_InventoryServiceImpl_MoveFolder_IncompatibleFolderAndDestinationTypes",
                    ErrorCategory.InvalidArgument, folder, null, typeof (ViError),
                    ResourceHelper.ResourceService, _client.ConnectionId,
                    new object[] {"datacenters", "datacenter"});
            }

            // A non-recursive query with no containers. Its first folder is taken as the root, and
            // moving the root is refused.
            List<FolderInterop> rootFolders = GetFolder(null, null, null, false);

            if (folder.Id == rootFolders[0].Id)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_InventoryServiceImpl_MoveFolder_CannotMoveRootFolder",
                    ErrorCategory.InvalidArgument, folder, null, typeof (ViError),
                    ResourceHelper.ResourceService, _client.ConnectionId, new object[0]);
            }

            // The destination is replaced by its adjusted form before the task info and the move
            // target are built, so both use the adjusted object.
            destination = GetAdjustedMoveDestination(typeof (FolderImpl), folder, destination);

            // The task info is built lazily, and the delegate captures the adjusted destination
            // variable.
            CmdletTaskInfoProvider taskInfoProvider =
                delegate
                {
                    return new MoveTaskInfoImpl(CmdletTaskNameListViCore.MOVE_FOLDER, isRequestedAsync,
                        new[] {folder}, destination);
                };

            // The move is issued on the destination's managed object, referenced by its id, with
            // the folder as the item to move in.
            ApiType.Folder moveTarget = new ApiType.Folder(
                _client.ConnectivityService.ViNetClient,
                InteropHelper.ConvertToMoRef(destination.Id));

            TaskInterop task;
            try
            {
                var moveTaskResult =
                    moveTarget.MoveIntoFolder_Task(
                        new[] {InteropHelper.ConvertToMoRef(folder.Id)}
                    );
                // Wraps the server task reference in a task object whose info comes from the
                // provider above.
                task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moveTaskResult, "Task"),
                    taskInfoProvider);
            }
            catch (Exception e)
            {
                // Any server-side error from starting the move is converted into this service's
                // error type under the move-folder message key.
                throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_MoveFolder_ViError", e);
            }

            // After the task completes, the folder is fetched again by id, so the returned object
            // reflects its new parent.
            var result = ClientSideTaskImpl.Run(null, task, null, delegate
            {
                return _client.MoService.GetMoById<FolderInterop>(folder.Id);
            });

            return result;

        }

        #endregion

        #endregion
    }
}
