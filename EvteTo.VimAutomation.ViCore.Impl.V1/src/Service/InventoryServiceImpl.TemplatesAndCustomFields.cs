/*
 * Implements inventory queries and changes over a live server connection. Templates are listed
 * through ContainerGetter, scoped by containers, datastores or both. When a datastore cluster is
 * given, the results are narrowed by loading server-side StoragePod and VirtualMachine views.
 * Event history is read newest-first through a temporary EventHistoryCollector, which is always
 * destroyed afterwards. Move and remove requests are dispatched by the item's interop type to the
 * VM, compute-resource, vApp or folder/datacenter code. Custom field create, set and remove all
 * reject direct host (ESX) sessions and go through the server's CustomFieldsManager.
 * SetCustomField falls back to CreateCustomField when no field with the given name exists.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement;
using VMw = EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

#endregion

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class InventoryServiceImpl : InventoryService
    {
        /// <summary>
        /// Returns templates matching the optional id and name filters, scoped by containers,
        /// datastores or both, with recurse passed as the getter's datastore-container recursion
        /// flag. When any datastore cluster is passed, the result is the lazy iterator from
        /// FilterTemplatesByStorageResources, so its server calls happen only while the caller
        /// enumerates it.
        /// </summary>
        public IEnumerable<TemplateInterop> GetTemplateStream(string[] id, string[] name,
            List<VIContainerInterop> containers,
            List<StorageResourceInterop> datastores, bool recurse)
        {
            // The connection is checked before any view or getter call, so a dropped session fails
            // here rather than partway through a query.
            _client.ConnectivityService.TryVerifyIsConnected();

            // Datastore clusters require server API 5.0 or later, so the version check runs only
            // when the list holds at least one DatastoreClusterInterop; plain datastores skip it.
            var containsDatastoreCluster = !CommonUtil.IsEmpty(datastores) && datastores.Exists(interop => interop is DatastoreClusterInterop);
            if (containsDatastoreCluster)
            {
                // Throws InvalidApi execption if not supported.
                _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);
            }

            // The mapping registers only the template class info, which is how each getter call is
            // told which managed type to collect and materialize.
            var typeMapping = new Dictionary<Type, ManagedClassInfo>();
            typeMapping.Add(TemplateImpl.ClassInfo.Type, TemplateImpl.ClassInfo);

            IEnumerable<TemplateInterop> result;
            // Both scopes given means templates must satisfy both, so the two getter results are
            // intersected. With only containers, the containers alone are searched. Otherwise the
            // datastore list is used as the search root.
            if (!CommonUtil.IsEmpty(containers) && !CommonUtil.IsEmpty(datastores))
            {
                result = GetTemplatesByContainerAndDatastore(id, name, containers, datastores, recurse, typeMapping);
            }
            else if (!CommonUtil.IsEmpty(containers))
            {
                result =
                    new ContainerGetter<TemplateInterop>().Get(
                        _client,
                        containers: containers.UpcastList<VIContainerInterop, VIObjectInterop>(),
                        dataStoreContainerRecursive: recurse,
                        idFilter: id,
                        nameFilter: name,
                        typeMapping: typeMapping);
            }
            else
            {
                result =
                    new ContainerGetter<TemplateInterop>().Get(
                        _client,
                        containers: datastores.UpcastList<StorageResourceInterop, VIObjectInterop>(),
                        dataStoreContainerRecursive: recurse,
                        idFilter: id,
                        nameFilter: name,
                        typeMapping: typeMapping);
            }

            // The getter's results are narrowed again so that only templates on a listed
            // datastore, or on a member datastore of a listed cluster, are kept.
            if (containsDatastoreCluster)
            {
                result = FilterTemplatesByStorageResources(result, datastores);
            }

            return result;
        }

        /// <summary>
        /// Iterator method: nothing, including the storage pod lookup, runs until the caller starts
        /// enumerating. Each template is yielded at most once. It is yielded if its VirtualMachine
        /// view lists a datastore that is a child of any given cluster, or else if one of its own
        /// datastore ids equals the id of a listed item.
        /// </summary>
        private IEnumerable<TemplateInterop> FilterTemplatesByStorageResources(IEnumerable<TemplateInterop> templateStream, List<StorageResourceInterop> datastores)
        {
            //get all storage pods (for datastore clusteres) in the given list
            var storagePodViews = GetStoragePodViews(datastores);

            // Each template costs one round trip to load its VirtualMachine view, so a large
            // template stream means as many server calls.
            foreach (var vm in templateStream)
            {
                // Set by the cluster check inside the try block, because a C# iterator cannot
                // yield from a try block that has a catch clause.
                bool moveNext = false;

                try
                {
                    var vmView = _client.MoService.GetViewFromMoref<VIEntity, VMw.VirtualMachine>(InteropHelper.ConvertToMoRef(vm.Id));

                    // Datastore cluster, this template uses at least one of its datastores

                    if (storagePodViews.Any(sp => sp.ChildEntity != null && vmView.Datastore.Any(ds => sp.ChildEntity.Contains(ds))))
                        moveNext = true;
                }
                catch (ManagedObjectNotFound)
                {
                    //skip that object as it has been destroyed in the meantime
                    continue;
                }

                // ReSharper disable once RedundantJumpStatement
                if (moveNext)
                {
                    // The continue keeps the datastore-id check below from yielding the same
                    // template a second time.
                    yield return vm;
                    continue;
                }

                // Only ids starting with the "Datastore-" prefix are compared, and each must equal
                // the Id of an item in the passed list exactly, so a cluster id in that list never
                // matches here.
                if (vm.DatastoreIdList.Any(datastore => datastore.StartsWith("Datastore-") && datastores.Exists(d => d.Id == datastore)))
                    yield return vm;
            }
        }

        /// <summary>
        /// Builds a loaded StoragePod view for each DatastoreClusterInterop in the list and ignores
        /// every other item. It returns an empty list when there are no clusters, and in that case
        /// no template passes the cluster check.
        /// </summary>
        private List<VMw.StoragePod> GetStoragePodViews(List<StorageResourceInterop> datastores)
        {
            var result = new List<VMw.StoragePod>();

            foreach (var item in datastores)
            {
                // ReSharper disable once RedundantNameQualifier
                var datastoreCluster = item as EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement.DatastoreClusterInterop;
                if (datastoreCluster == null) continue;

                // The view is bound to the cluster's managed object reference, but it carries no
                // server data until UpdateViewData fills it.
                var view = new VMw.StoragePod(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datastoreCluster.Id));
                try
                {
                    view.UpdateViewData();
                    result.Add(view);
                }
                catch (Exception re)
                {
                    // Only not-found errors are swallowed, so a cluster deleted since the caller
                    // picked it is silently dropped. Any other converted error aborts the whole
                    // lookup.
                    var ve = _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_GetStoragePodViews_ViError", re);

                    //this exception is thrown by the UpdateViewData() method if the managed object does
                    //not exist any more. We simply skip this entry and do not report an error. 
                    if (ve is ManagedObjectNotFound) continue;

                    throw ve;
                }
            }

            return result;
        }

        /// <summary>
        /// Iterator returning templates found under the containers that are also found under the
        /// datastores, where two templates count as the same when their Id is equal. LINQ Intersect
        /// yields each matching element of the container sequence once, in container order.
        /// </summary>
        private IEnumerable<TemplateInterop> GetTemplatesByContainerAndDatastore(string[] id, string[] name,
            List<VIContainerInterop> containers,
            List<StorageResourceInterop> datastores, bool recurse,
            Dictionary<Type, ManagedClassInfo> typeMapping)
        {
            // This sequence is the second argument to Intersect, which reads all of it when
            // enumeration starts, before the container results are walked.
            var datastoreTemplates = new ContainerGetter<TemplateInterop>().Get(
                        _client,
                        containers: datastores.UpcastList<StorageResourceInterop, VIObjectInterop>(),
                        dataStoreContainerRecursive: recurse,
                        idFilter: id,
                        nameFilter: name,
                        typeMapping: typeMapping);

            foreach (var template in new ContainerGetter<TemplateInterop>().Get(
                         _client,
                         containers: containers.UpcastList<VIContainerInterop, VIObjectInterop>(), 
                         dataStoreContainerRecursive: recurse,
                         idFilter: id,
                         nameFilter: name,
                         typeMapping: typeMapping)
                     .Intersect<TemplateInterop>(datastoreTemplates, new EqualityComparer((i1, i2) => i1.Id == i2.Id)))
            {
                yield return template;
            }
        }

        /// <summary>
        /// Returns the event objects that match the optional entity, time window, user name and
        /// categories, newest first, capped at maxSamples when it is set. Each event is also passed
        /// to dataCallback as soon as it is added, so a caller can show events before the whole
        /// list is returned.
        /// </summary>
        public List<object> GetEvent(
            VIObjectInterop entity,
            DateTime? startTime,
            DateTime? finishTime,
            string username,
            int? maxSamples,
            IEnumerable<EventCategory> categoryList,
            EventDataAvailableCallback dataCallback)
        {
            if (entity != null)
            {
                // Perform an additional check to cover corner cases where object's parent container is deleted
                // and held in memory.
                _client.MoService.GetMoById(entity.Id);
            }

            var eventList = new List<object>();

            var eventSpec = new VMw.EventFilterSpec();

            if (entity != null)
            {
                // Recursion "self" limits the filter to events on the entity itself, not on its
                // children.
                var eventSpecByEntity = new VMw.EventFilterSpecByEntity();
                eventSpecByEntity.Entity = InteropHelper.ConvertToMoRef(entity.Id);
                eventSpecByEntity.Recursion = VMw.EventFilterSpecRecursionOption.self;
                eventSpec.Entity = eventSpecByEntity;
            }

            if (startTime.HasValue || finishTime.HasValue)
            {
                var eventSpecByTime = new VMw.EventFilterSpecByTime();
                if (startTime.HasValue)
                {
                    // The server filter takes UTC. The returned events are converted back to local
                    // time further down.
                    eventSpecByTime.BeginTime = startTime.Value.ToUniversalTime();
                }
                if (finishTime.HasValue)
                {
                    eventSpecByTime.EndTime = finishTime.Value.ToUniversalTime();
                }
                eventSpec.Time = eventSpecByTime;
            }

            // A null or empty user name leaves the user filter unset, so events from all users are
            // returned.
            if (!string.IsNullOrEmpty(username))
            {
                var eventSpecByUsername = new VMw.EventFilterSpecByUsername();
                eventSpecByUsername.UserList = new string[] { username };
                eventSpec.UserName = eventSpecByUsername;
            }

            if (categoryList != null)
            {
                var eventCategories = new List<string>();
                foreach (var ec in categoryList)
                {
                    // Categories are sent as the lower-cased enum member name.
                    eventCategories.Add(ec.ToString().ToLower());
                }
                eventSpec.Category = eventCategories.ToArray();
            }

            var viClient = _client.ConnectivityService.ViNetClient;
            var eventManager = new VMw.EventManager(viClient, viClient.ServiceContent.EventManager);

            VMw.EventHistoryCollector eventCollector = null;

            try
            {
                // The collector is assigned before any other server call, so the finally block can
                // destroy it if a later paging call throws.
                eventCollector = new VMw.EventHistoryCollector(viClient, eventManager.CreateCollectorForEvents(eventSpec));

                // The page size is the requested count clamped to 10..1000. Null gives 10, 5 gives
                // 10, 300 gives 300, and 5000 gives 1000.
                int pageSize = maxSamples.HasValue ? maxSamples.Value : 0;
                pageSize = Math.Max(pageSize, 10);
                pageSize = Math.Min(pageSize, 1000);
                eventCollector.SetCollectorPageSize(pageSize);
                // The newest page is read first. ResetCollector then positions the collector just
                // before that page, so later ReadPreviousEvents calls return only older events and
                // do not repeat these.
                eventCollector.UpdateViewData(new[] { "latestPage" });
                var events = eventCollector.LatestPage ?? new VMw.Event[0];

                eventCollector.ResetCollector();

                do
                {
                    // Takes only what is still allowed. With maxSamples 25, 20 events already
                    // collected and a page of 10, size is min(5, 10) = 5. Without a limit, the
                    // whole page is taken.
                    int size = maxSamples.HasValue ? Math.Min(maxSamples.Value - eventList.Count, events.Length) : events.Length;

                    for (int i = 0; i < size; i++)
                    {
                        // The created time is rewritten in place on the server event object before
                        // it is stored and passed to the callback.
                        events[i].CreatedTime = events[i].CreatedTime.ToLocalTime();
                        eventList.Add(events[i]);
                        if (dataCallback != null)
                            dataCallback(new[] { events[i] });
                    }

                    // Another page is read only while there is no limit or the limit has not been
                    // reached. An empty array stops the do-while, as does a null or empty page
                    // from the server.
                    if (!maxSamples.HasValue || eventList.Count < maxSamples.Value)
                    {
                        events = eventCollector.ReadPreviousEvents(pageSize) ?? new VMw.Event[0];
                    }
                    else
                    {
                        events = new VMw.Event[0];
                    }
                }
                while (events.Length > 0);
            }
            catch (SoapException se)
            {
                // A SOAP fault meaning the filtered entity no longer exists is reported as an
                // invalid-argument client-side error carrying the server message. Other faults are
                // thrown in their converted form.
                var ve = _client.ErrorService.ConvertRawServerException(null, se);
                if (ve is ManagedObjectNotFound)
                {
                    throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_GetEventForSingleEntity_ObjectNotFoundOrInvalid",
                        ErrorCategory.InvalidArgument, se.Message, se, typeof(VimException),
                        ResourceHelper.ResourceService, _client.ConnectionId);
                }
                throw ve;
            }
            catch (VMw.VimException ve)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_GetEvent_ViError", ve);
            }
            finally
            {
                // Runs on success and on every error path, so the server-side collector is cleaned
                // up whenever it was created. A null value means creation itself failed.
                if (eventCollector != null)
                    eventCollector.DestroyCollector();
            }

            return eventList;
        }

        /// <summary>
        /// Moves an item into the destination container by dispatching on the item's runtime type,
        /// in the order shown, after a destination check specific to that type. Unsupported items
        /// raise an invalid-argument error naming the item and its type with "Impl" removed, so
        /// "VirtualMachineImpl" is reported as "VirtualMachine".
        /// </summary>
        public TaskInterop MoveInventory(InventoryItemInterop item, VIContainerInterop destination, bool isRequestedAsync)
        {
            TaskInterop task;
            if (item is VirtualMachineInterop)
            {
                if (destination is VMHostInterop)
                {
                    // A VM moved onto a host requires that host to be in the Connected state.
                    // Other destinations are passed through unchecked here.
                    SharedParameterHelper.VerifyVmHostState((VMHostInterop)destination, VMHostState.Connected);
                }

                // The three null arguments and the trailing null leave the other MoveVM options
                // unset, so only the destination changes.
                task = _client.VmService.MoveVM((VirtualMachineInterop)item, destination, null, null, null, isRequestedAsync, null);
            }
            else if (item is VMHostInterop)
            {
                SharedParameterHelper.TryValidateVmHostParentContainer(destination);
                task = _client.ComputeResourceService.MoveVMHost(destination, (VMHostInterop) item, isRequestedAsync);
            }
            else if (item is Template)
            {
                task = _client.VmService.MoveTemplate((TemplateInterop)item, destination, isRequestedAsync);
            }
            else if (item is ClusterInterop)
            {
                // Unlike the other branches, cluster destinations go through an assert-style
                // check.
                SharedParameterHelper.AssertValidClusterContainer(destination);
                task = _client.ComputeResourceService.MoveCluster((ClusterInterop)item, destination, isRequestedAsync);
            }
            else if (item is DatacenterInterop)
            {
                SharedParameterHelper.TryValidateDatacenterParentContainer(destination);
                task = MoveDatacenter((DatacenterInterop)item, destination, isRequestedAsync);
            }
            else if (item is FolderInterop)
            {
                SharedParameterHelper.TryValidateFolderParentContainer(destination);
                task = MoveFolder((FolderInterop)item, destination, isRequestedAsync);
            }
            else if (item is ResourcePoolInterop)
            {
                SharedParameterHelper.TryValidateResourcePoolParentContainer(destination);
                task = _client.ComputeResourceService.MoveResourcePool((ResourcePoolInterop)item, destination, isRequestedAsync);
            }
            else if (item is VAppInterop)
            {
                SharedParameterHelper.TryValidateVAppParentContainer(destination);
                task = _client.VappService.MoveVApp((VAppInterop)item, destination, isRequestedAsync);
            }
            else
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_MoveInventory_UnsupportedItemType",
                ErrorCategory.InvalidArgument, item, null, typeof(VimException),
                ResourceHelper.ResourceService, _client.ConnectionId,
                item.Name, item.GetType().Name.Replace("Impl", ""));
            }
            return task;
        }

        /// <summary>
        /// Removes an item by dispatching on its runtime type to the service that owns it and
        /// returns that service's task. Types not handled raise the same kind of unsupported-type
        /// error as MoveInventory.
        /// </summary>
        public TaskInterop RemoveInventory(InventoryItemInterop item, bool isRequestedAsync)
        {
            TaskInterop task;
            if (item is VirtualMachineInterop)
            {
                task = _client.VmService.RemoveVM((VirtualMachineInterop)item, false, isRequestedAsync);
            }
            else if (item is TemplateInterop)
            {
                task = _client.VmService.RemoveTemplate((TemplateInterop)item, false, isRequestedAsync);
            }
            else if (item is VMHostInterop)
            {
                task = _client.ComputeResourceService.RemoveVmHost((VMHostInterop) item, isRequestedAsync);
            }
            else if (item is ClusterInterop)
            {
                task = _client.ComputeResourceService.RemoveCluster((ClusterInterop) item, isRequestedAsync);
            }
            else if (item is DatacenterInterop)
            {
                task = RemoveDatacenter((DatacenterInterop)item, isRequestedAsync);
            }
            else if (item is FolderInterop)
            {
                // Folder removal passes deleteFromDisk false, so folder contents are unregistered
                // rather than deleted from disk.
                task = RemoveFolder((FolderInterop)item, deleteFromDisk: false, isRequestedAsync: isRequestedAsync);
            }
            else if (item is ResourcePoolInterop)
            {
                task = _client.ComputeResourceService.RemoveResourcePool((ResourcePoolInterop)item, isRequestedAsync);
            }
            else if (item is VApp)
            {
                task = _client.VappService.RemoveVApp((VAppInterop)item, false, isRequestedAsync);
            }
            else
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_RemoveInventory_UnsupportedItemType",
                ErrorCategory.InvalidArgument, item, null, typeof(VimException),
                ResourceHelper.ResourceService, _client.ConnectionId,
                item.Name, item.GetType().Name.Replace("Impl", ""));
            }
            return task;
        }

        /// <summary>
        /// Public entry point that discards the field key returned by the private overload.
        /// </summary>
        public void CreateCustomField(InventoryItemInterop entity, string name, string value, bool global)
        {
            CreateCustomField(entity, name, value, global, false);
        }

        /// <summary>
        /// Adds a custom field definition named name and, when value is not null, sets it on the
        /// entity. It returns the new definition's key for callers such as SetCustomField. It is
        /// refused on direct host sessions. On API 2.5 or later, a non-global field is tied to the
        /// entity's managed-object type. Older APIs always create a global field.
        /// </summary>
        private int CreateCustomField(InventoryItemInterop entity, string name, string value, bool global, bool dummy)
        {
            if (_client.ConnectivityService.IsEsxSession())
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_CreateCustomField_CVServerOnly",
                ErrorCategory.InvalidOperation, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            var manager = new VMw.CustomFieldsManager(_client.ConnectivityService.ViNetClient, _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

            int key;

            // Check if API version is higher than or equal to 2.5
            if (_client.ConnectivityService.IsApiVersionSupported(2, 5))
            {
                // The class info supplies the managed-object type name used as MoType, so the
                // field then applies only to objects of that type.
                var classInfo = MoServiceImpl.GetClassInfoForMO(entity);

                VMw.CustomFieldDef def;

                try
                {
                    def = manager.AddCustomFieldDef(
                        name,                           			// Name
                        global ? null : classInfo.TypeName, 		// MoType
                        null,                           			// FieldDefPolicy
                        null                                		// FieldPolicy
                    );

                    // A null value creates the definition only. The entity gets no value.
                    if (value != null)
                    {
                        manager.SetField(InteropHelper.ConvertToMoRef(entity.Id),	// Entity
                                                                                    def.Key,                    // Key
                                                                                    value			            // Value
                        );
                    }
                }
                catch (Exception re)
                {
                    // Failures from either server call, including a duplicate field name rejected
                    // by the server, surface as a converted server exception.
                    throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_CreateCustomField_ViError", re);
                }

                key = def.Key;

                return key;
            }

            // Pre-2.5 path: MoType is always null, so the field is global regardless of the global
            // argument.
            VMw.CustomFieldDef def20;

            try
            {
                // In the 2.0 API we can't create different name/value pairs for
                // different objects
                def20 = manager.AddCustomFieldDef(
                    name,                           			    // Name
                    null,                           			    // MoType
                    null,                           			    // FieldDefPolicy
                    null                                		    // FieldPolicy
                );

                if (value != null)
                {
                    manager.SetField(InteropHelper.ConvertToMoRef(entity.Id),	// Entity
                                                                                def20.Key,                  // Key
                                                                                value			            // Value
                    );
                }
            }
            catch (Exception re)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_CreateCustomField_ViError", re);
            }

            key = def20.Key;


            return key;
        }

        /// <summary>
        /// Sets a custom field value on the entity, creating a non-global definition first when no
        /// field with this name exists. It is refused on direct host sessions. The "field" property
        /// is reloaded first so that the name lookup sees the current definitions.
        /// </summary>
        public void SetCustomField(InventoryItemInterop entity, string name, string value)
        {
            if (_client.ConnectivityService.IsEsxSession())
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_SetCustomField_CVServerOnly",
                ErrorCategory.InvalidOperation, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            var manager = new VMw.CustomFieldsManager(
                _client.ConnectivityService.ViNetClient,
                _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

            try
            {
                manager.UpdateViewData(new[] { "field" });
            }
            catch (Exception re)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventortyServiceImpl_SetCustomField_ViError", re);
            }

            // -1 marks that no field name matched yet. A negative key after the search means the
            // field must be created.
            var key = -1;
            var fields = manager.Field;
            if (fields == null)
            {
                // A newly created field has already received the value inside CreateCustomField,
                // and the SetField call below writes the same value again.
                key = CreateCustomField(entity, name, value, false, false);
            }
            else
            {
                // Matching is by name only, and the first match wins, whatever the definition's
                // MoType.
                foreach (var f in fields)
                {
                    if (f.Name == name)
                    {
                        key = f.Key;
                        break;
                    }
                }

                if (key < 0)
                {
                    key = CreateCustomField(entity, name, value, false, false);
                }
            }

            try
            {
                // The resolved key identifies the field definition, and the value is written for
                // this entity only.
                manager.SetField(InteropHelper.ConvertToMoRef(entity.Id),	// Entity
                                                                            key,                        // Key
                                                                            value			            // Value
                );
            }
            catch (Exception re)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_InventortyServiceImpl_SetCustomField_ViError", re);
            }
        }

        /// <summary>
        /// Removes the custom field definition that matches the name and applies to the entity's
        /// type. It is refused on direct host sessions and raises an object-not-found error when no
        /// definition matches.
        /// </summary>
        public void RemoveCustomField(InventoryItemInterop entity, string name)
        {
            if (_client.ConnectivityService.IsEsxSession())
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_RemoveCustomField_CVServerOnly",
                ErrorCategory.InvalidOperation, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            var result = RemoveCustomFieldApiNot20(entity, name);
            if (!result)
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_RemoveCustomField_NotFound",
                ErrorCategory.ObjectNotFound, null, null, typeof(VimException), ResourceHelper.ResourceService, _client.ConnectionId);
            }
        }

        /// <summary>
        /// Removes a custom field definition by the key carried on the attribute. It is refused on
        /// direct host sessions.
        /// </summary>
        public void RemoveAnnotation(CustomAttributeInterop customAttribute)
        {
            if (_client.ConnectivityService.IsEsxSession())
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_RemoveAnnotation_CVServerOnly",
                ErrorCategory.InvalidOperation, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            RemoveAnnotationApiNot20(customAttribute.Key);
        }

        /// <summary>
        /// Removes a custom field.
        /// </summary>
        /// <param name="entity">Entity for which to remove the custom field.</param>
        /// <param name="name">Name of the annotation.</param>
        private bool RemoveCustomFieldApiNot20(InventoryItemInterop entity, string name)
        {
            // Definitions come from the managed-object service rather than from a
            // CustomFieldsManager view, so no manager view is loaded until a match is found.
            var fieldDefs = _client.MoService.GetCustomFieldDefinitions();

            // Check definitions in the CustomFieldsManager.
            var allClassInfo = MoServiceImpl.GetClassInfoForMO(entity);

            CustomFieldDefinition fieldDef = null;
            if (fieldDefs != null)
            {
                foreach (var def in fieldDefs)
                {
                    if (def.Name != name)
                        continue;

                    // A definition matches when its name is equal and it is either global (empty
                    // MoType) or typed to the entity's managed-object type. The first such
                    // definition in list order is chosen.
                    if (!string.IsNullOrEmpty(def.MoType) && def.MoType != allClassInfo.TypeName)
                        continue;

                    fieldDef = def;
                    break;
                }
            }

            if (fieldDef != null)
            {
                // Removing custom field definitions requires gobal permissions.                
                var manager = new VMw.CustomFieldsManager(
                _client.ConnectivityService.ViNetClient,
                _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);
                try
                {
                    // Removing by key deletes the definition itself, so the field and its values
                    // go away for every object, not just this entity.
                    manager.RemoveCustomFieldDef(fieldDef.Key);
                }
                catch (Exception re)
                {
                    throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_RemoveCustomFieldApiNot20_ViError", re);
                }

                // True tells the caller a definition was found and removed. False makes
                // RemoveCustomField raise its not-found error.
                return true;
            }

            return false;
        }
        /// <summary>
        /// Checks that a field definition with this key exists on the manager, raising an
        /// object-not-found error if none does, and then removes it. Unlike the other custom field
        /// calls, server errors here are thrown without conversion.
        /// </summary>
        private void RemoveAnnotationApiNot20(int key)
        {
            // Check definitions in the CustomFieldsManager.            
            var manager = new VMw.CustomFieldsManager(
            _client.ConnectivityService.ViNetClient,
            _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

            manager.UpdateViewData(new[] { "Field" });
            // The existence check gives a not-found error that names the annotation, instead of
            // whatever the server would return for an unknown key.
            if (!Array.Exists(manager.Field, field => field.Key == key))
            {
                throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_RemoveAnnotation_NotFound",
                ErrorCategory.ObjectNotFound, null, null, typeof(VimException), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            // Removing custom field definitions requires gobal permissions.
            manager.RemoveCustomFieldDef(key);
        }
    }
}
