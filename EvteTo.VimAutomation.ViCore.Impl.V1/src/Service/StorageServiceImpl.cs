/*
 * Lists datastores reachable from inventory objects, renames a datastore and sets its storage I/O
 * control, and moves datastores into or out of maintenance mode, all through the one shared
 * VimClient. Lookups run as lazy streams: the public GetDatastore and GetDatastoreStream go
 * through the private GetDatastore, which walks root id/type maps level by level and gets each
 * level's datastores from GetDatastoreList and CreateDatastoreFromContent. RefreshDatastoreStream
 * then filters that stream by id or name. Entering maintenance reads a StoragePlacementResult from
 * the server and then reports its DRS faults, reports its recommendations, or applies them inside
 * a client-side task. Change operations return lazy datastore objects that carry only the Uid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Logging;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Util10;
using MoHelper = EvteTo.VimAutomation.ViCore.Util10.MoHelper;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using Strings = EvteTo.VimAutomation.ViCore.Impl.Resources.Strings;
using VmfsDatastoreImpl = EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement.VmfsDatastoreImpl;
using ScsiLunImpl = EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage.ScsiLunImpl;
using VimType = EvteTo.VimAutomation.ViCore.Interop.V1.VimType;
using Datastore = EvteTo.Vim.Datastore;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using NotSupported = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.NotSupported;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using TaskCompletedCallback = EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskCompletedCallback;
using ClientSideTaskImpl = EvteTo.VimAutomation.ViCore.Util10.Task.ClientSideTaskImpl;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using StorageMigrationAction = EvteTo.Vim.StorageMigrationAction;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class StorageServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.StorageService
   {
      private const string PATH_SWITCHING_COMMANDS_COUNT_FIELD = "Disk.SPCmdsToSwitch";
      private const string PATH_SWITCHING_BLOCKS_COUNT_FIELD = "Disk.SPBlksToSwitch";
      /// <summary>
      /// Set once by the constructor and used by every instance method for server calls, caches,
      /// tasks and error conversion.
      /// </summary>
      private readonly VimClient _client;

      #region Constants
      /// <summary>
      /// Type strings for NFS version 3 and NFS 4.1 datastores.
      /// </summary>
      private const string NFS_V3 = "NFS";
      private const string NFS_V41 = "NFS41";
      #endregion

      #region Datastore

      public StorageServiceImpl(VimClient client)
      {
         // No null check, so a null client fails only on first use.
         _client = client;
      }

      public DatastoreInterop[] GetDatastore(IList<VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, bool refresh)
      {
         // Runs the whole lazy pipeline of GetDatastoreStream at once and returns its results as
         // an array.
         return CommonUtil.CollectStreamToArray(GetDatastoreStream(objectList, nameList, idList, refresh));
      }

      public IEnumerable<DatastoreInterop> GetDatastoreStream(IList<VIObjectCoreInterop> objectList, IList<string> nameList, bool refresh, IList<Interop.V1.Tagging.TagInterop> tagList)
      {
         // Passes a null id list, so only names and tags select datastores here; the tagging
         // service filters the finished stream.
         return _client.InventoryService.TaggingService.FilterStreamByTag(GetDatastoreStream(objectList, nameList, null, refresh), tagList);
      }

      /// <summary>
      /// An iterator method: no server call happens until the caller starts to enumerate the
      /// result.
      /// </summary>
      public IEnumerable<DatastoreInterop> GetDatastoreStream(IList<VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, bool refresh)
      {
         // Collect the datastore objects that provide info on their underlying datastore(s).
         IEnumerable<DatastoreInterop> datastoreList = GetDatastore(objectList, null, null);

         #region Identify selected datastores

         IList<VIObjectCoreInterop> filterEntityList;
         // With no names and no ids, nothing extra is selected and the caller's objects act as the
         // filter list.
         if ((nameList == null || nameList.Count == 0) &&
            (idList == null || idList.Length == 0))
         {
            filterEntityList = objectList;
         }
         else
         {
            // Resolves datacenter entities under objectList that match the given names or ids, and
            // makes them the filter list passed on below.
            filterEntityList = _client.InventoryService.GetEntityList(VimType.DataCenter, objectList, nameList, idList, ViObjectPropertyReference.Get);
            // only the datastores with the names or ids
            var selectedIds = new HashSet<string>(filterEntityList.OfType<VIObject>().Select(e => e.Id));
            // Keeps only datastores whose Id equals the Id of one of the resolved entities.
            // Entities that are not VIObject are dropped by OfType. The set gives constant-time
            // lookups, and Where stays deferred until enumeration.
            datastoreList = datastoreList.Where(d => selectedIds.Contains(d.Id));
         }
         
         #endregion

         // The name list is passed as null, so RefreshDatastoreStream can pass a datastore only
         // through its id check against filterEntityList.
         foreach (var datastore in RefreshDatastoreStream(datastoreList, filterEntityList, null))
         {
            yield return datastore;
         }
      }

      /// <summary>
      /// Populates an optionally filtered IEnumerable of <see cref="DatastoreInterop"/>.
      /// </summary>
      /// <remarks>Filtering can be done both by entity list (by <paramref name="objectList"/>) or
      /// by specified datastore names (by <paramref name="uniqueDatastoreList"/>). If no filtering
      /// is needed, leave these 2 parameters null.</remarks>
      private IEnumerable<DatastoreInterop> GetDatastore(IList<VIObjectCoreInterop> objectList, Dictionary<string, DatastoreInterop> uniqueDatastoreList, 
         Dictionary<string, VIObjectInterop> datacenterList)
      {
         // Identify DataCenter-Folder uid and Datastore-Folder uid for all requested objects.
         var entityIdTypeList = PrepareRootIdTypeList(ViObjectPropertyReference.Get, objectList);
         // Replaced, not merged, each time a VMFS datastore is found, so it holds the options
         // fetched for the latest VMFS datastore only.
         var uniqueVmfsExtentionData = new Dictionary<string, VmfsDatastoreOption>();
         // Passed into GetVmfsDatastoreExtent and replaced by its return value, so extents found
         // for one datastore remain available to later ones.
         var vmfsDatastoreExtents = new Dictionary<string, ScsiLunImpl>();
         // Starts as null and is passed by ref, so the helper can build the host storage table
         // once and reuse it for every later VMFS datastore.
         Dictionary<string, VMHostStorageInfo> hostStorageAccessTable = null;
         // A datacenter map given by the caller is kept as is and never rebuilt below.
         var datacenterListInitialized = datacenterList != null;
         var rootIdTypeList = entityIdTypeList;

         // Each pass handles one level of roots; RetrieveDatastoreRootFolder gives the next level,
         // and the loop stops when it returns null or an empty map.
         while (rootIdTypeList != null && rootIdTypeList.Count > 0)
         {
            foreach (var datastore in GetDatastoreList(rootIdTypeList, datacenterList, uniqueDatastoreList))
            {
               // The cast goes through object because ExtensionData has a different static type;
               // it throws InvalidCastException if the extension data is not a Vim Datastore.
               if (FileManager.FileSystem.IsVmfsBrowser(((EvteTo.Vim.Datastore)(object)datastore.ExtensionData).Info))
               {
                  // Options are fetched for each VMFS datastore, as it is found.
                  uniqueVmfsExtentionData = Impl.V1.Repository.RepositoryUtil.GetVmfsDatastoreOption(_client, 
                     new List<string>() { new Vim.ManagedObjectReference(datastore.Id).Value }, true);
               }

               VmfsDatastoreOption vmfsDatastoreInfo;
               // Extents are read only when options exist for this datastore's id and its type is
               // exactly "VMFS" (case-sensitive); for example, a type of "vmfs" skips them.
               if (uniqueVmfsExtentionData.TryGetValue(new ManagedObjectReference(datastore.Id).Value, out vmfsDatastoreInfo)
                  && datastore.Type == "VMFS")
               {
                  vmfsDatastoreExtents = GetVmfsDatastoreExtent(datastore, vmfsDatastoreExtents, ref hostStorageAccessTable, vmfsDatastoreInfo);
               }

               // Each datastore is yielded as soon as it is found, before the next level is
               // fetched.
               yield return datastore;
            }

            rootIdTypeList = RetrieveDatastoreRootFolder(rootIdTypeList);

            // We only need to initialize datacenterList once
            if (!datacenterListInitialized)
            {
               // Runs after the first level, so GetDatastoreList sees the caller's map (or null)
               // on the first pass and the built map on later passes.
               InitializeDatacenterList(ref datacenterList, rootIdTypeList);
               datacenterListInitialized = true;
            }
         }
      } // GetDatastore

      /// <summary>
      /// Gets the id of the datastore that holds the given hard disk.
      /// </summary>
      private static string GetHardDiskDatastoreId(HardDiskInterop root)
      {
         // Throws InvalidCastException if the extension data is not a VirtualDisk, or (below) if
         // its backing is not file-based.
         var virtualDisk = (VirtualDisk)((EvteTo.VimAutomation.ViCore.Types.V1.ExtensionData)root).ExtensionData;
         ManagedObjectReference datastoreMoRef = ((VirtualDeviceFileBackingInfo)virtualDisk.Backing).Datastore;
         return MoHelper.ConvertToStringId(datastoreMoRef);
      }

      #endregion

      /// <summary>
      /// The datastores named datastoreName (exact, as the server compares names) under the object
      /// viObjectId of type viObjectType that belong to the datacenter datacenterId.
      /// </summary>
      public IList<DatastoreInterop> GetDatastoreOfViObject(string viObjectId, string viObjectType, string datacenterId, string datastoreName)
      {
         // One root only, keyed by object id with its type as the value, in the shape
         // GetDatastoreList expects.
         var rootIdTypeList = new Dictionary<string, string> { { viObjectId, viObjectType } };
         var result = new List<DatastoreInterop>();
         // No datacenter map and no uniqueness filter, so every datastore under the root is
         // created and then checked here.
         foreach (var datastore in GetDatastoreList(rootIdTypeList, null, null))
         {
            // Ordinal comparison is case-sensitive: "Prod" does not match "prod".
            if (!string.Equals(datastore.Name, datastoreName, StringComparison.Ordinal))
            {
               continue;
            }
            // One ancestor lookup is made for each datastore whose name matches.
            var datacenter = InteropHelper.GetAncestorBySpecificParentType(_client, datastore.Id, VimType.DataCenter);
            // A null datacenterId accepts every matching datastore; otherwise a datastore without
            // a datacenter ancestor is left out.
            if (datacenterId == null || (datacenter != null && datacenter.Id == datacenterId))
            {
               result.Add(datastore);
            }
         }
         return result;
      }

      #region RefreshDatastore

      private IEnumerable<DatastoreInterop> RefreshDatastoreStream(IEnumerable<DatastoreInterop> datastoreList, IList<VIObjectCoreInterop> objectList, IList<string> nameList)
      {
         // Lazy: datastores are filtered one at a time as the caller enumerates.
         foreach (var datastoreInterop in datastoreList)
         {
            // Identify datastores by id first, and then by name; skip the rest.
            if (!GetFilterResult(datastoreInterop.Id, objectList, InteropHelper.GetFilterField(ViObjectPropertyReference.Id)) &&
               !GetFilterResult(datastoreInterop.Name, nameList, InteropHelper.FilterFieldName))
            {
               continue;
            }

            // Datastores for which UpdateViewData returns true on the "InventoryRemoved" check are
            // dropped from the stream.
            if (ViewExtentions.UpdateViewData(_client.MoService.View, ((EvteTo.Vim.Datastore)(object)datastoreInterop.ExtensionData).MoRef, "InventoryRemoved"))
            {
               continue;
            }

            yield return datastoreInterop;
         }
      }

      #endregion

      private IEnumerable<DatastoreInterop> GetDatastoreList(Dictionary<string, string> rootIdTypeList, 
         Dictionary<string, VIObjectInterop> datacenterList, Dictionary<string, DatastoreInterop> uniqueDatastoreList)
      {
         // Each key is a root id; a null key leaves fromPos null, so that retrieval is not
         // anchored at any root object.
         foreach (var keyValue in rootIdTypeList)
         {
            ManagedObjectReference fromPos = null;
            if (keyValue.Key != null)
            {
               fromPos = InteropHelper.ConvertToMoRef(keyValue.Key);
            }

            // The server returns results in batches, and each batch is processed fully before the
            // next one.
            foreach (var contentList in _client.MoService.RetrieveProperty(VimType.Datastore, ViewTypeProperties.DatastoreType, fromPos))
            {
               VIObjectInterop datacenter;
               // A new map for each batch, keyed by the ObjectContent instance, so contents of one
               // batch never mix with another.
               var datastoreObjectContentReturn = new Dictionary<ObjectContent, Datastore>();

               // Because && binds tighter than ||, the test reads (Obj is set and a datacenter
               // ancestor is found) or (a datacenter map exists and has this object's id).
               foreach (var content in contentList.Where(ct => ct.Obj != null && 
                  ((datacenter = InteropHelper.GetAncestorBySpecificParentType(_client, InteropHelper.ConvertToStringId(ct.Obj), VimType.DataCenter)) != null) || 
                  (datacenterList != null && datacenterList.TryGetValue(InteropHelper.ConvertToStringId(ct.Obj), out datacenter))))
               {
                  // Contents that cannot be turned into a Datastore give null and are skipped.
                  Datastore datastore = (Datastore)_client.ExtractObjectFromContent(typeof(Datastore), content);
                  if (datastore != null)
                  {
                     datastoreObjectContentReturn.Add(content, datastore);
                  }
               }

               foreach (var keyValuePair in datastoreObjectContentReturn)
               {
                  // Corner case
                  if (keyValuePair.Key == null)
                  {
                     continue;
                  }

                  DatastoreInterop newDatastoreInterop;
                  // Without a uniqueness map every datastore is yielded. With one, only ids not
                  // yet in the map are yielded, so already-known datastores are not created twice.
                  if (uniqueDatastoreList == null)
                  {
                     yield return CreateDatastoreFromContent(keyValuePair.Key, datacenterList, keyValuePair.Value);
                  }
                  else if (!uniqueDatastoreList.TryGetValue(InteropHelper.ConvertToStringId(keyValuePair.Key.Obj), out newDatastoreInterop))
                  {
                     yield return CreateDatastoreFromContent(keyValuePair.Key, datacenterList, keyValuePair.Value);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Convert the content into a DatastoreInterop object
      /// </summary>
      /// <param name="content">ObjectContent to be converted from</param>
      /// <param name="datacenterList">Dictionary of object data and its id, stored as uid.</param>
      /// <returns><see cref="DatastoreInterop"/></returns>
      private DatastoreInterop CreateDatastoreFromContent(EvteTo.Vim.ObjectContent content, Dictionary<string, VIObjectInterop> datacenterList, Datastore extentionData)
      {
         // Turns the PropSet into the property list used to build the datastore object.
         var contentPropertyList = MoGetterHelper.ExtractProperties(content.PropSet);
         VIObjectInterop datacenter;
         // Looks in the cached datacenter map first and falls back to a server ancestor lookup
         // only when the map is null or has no entry.
         if (datacenterList == null || !datacenterList.TryGetValue(InteropHelper.ConvertToStringId(content.Obj), out datacenter))
            datacenter = InteropHelper.GetAncestorBySpecificParentType(_client, InteropHelper.ConvertToStringId(content.Obj), VimType.DataCenter);
         // The datacenter's Id is read here, so one of the two lookups above must have found a
         // datacenter.
         return global::EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement.DatastoreImpl.Create(
            content.Obj, _client, contentPropertyList, extentionData, datacenter.Id);
      }

      public DatastoreInterop SetDatastore(DatastoreInterop datastore, string name, bool? storageIOControlEnabled, int? congestionThresholdMillisecond)
      {
         // A view bound to the datastore's moref; both the rename and the I/O control change go
         // through it.
         var datastoreView = new Datastore(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datastore.Id));

         // A null or empty name leaves the current name unchanged.
         if (!string.IsNullOrEmpty(name))
         {
            // A rename failure is only reported to the error service; execution goes on to the I/O
            // control settings.
            try
            {
               // The name is encoded before it is sent to the server.
               datastoreView.Rename(EncodeDatastoreName(name));
            }
            catch (Exception e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_SetDatastore_ViError", e)
                  );
            }
         }

         // The new name, or the current one if none was given, is used only in the error message
         // for unsupported I/O control.
         UpdateDatastoreStorageIOControlSettings(datastoreView, (string.IsNullOrEmpty(name) ? datastore.Name : name), storageIOControlEnabled, congestionThresholdMillisecond);

         // All cached datastores are dropped so that later reads see the renamed or reconfigured
         // state.
         _client.MoCacheService.InvalidateCacheByType(new[] { typeof(DatastoreInterop) });
         // Returns a new lazy object built from the Uid, not the instance that was passed in.
         return CreateSmartLazyDatastoreObject(datastore);
      }

      public TaskInterop SetDatastoreMaintenanceMode(DatastoreInterop datastore, bool? maintenanceMode, bool? evacuateAutomatically, bool isRequestedAsync)
      {
         var datastoreView = new Datastore(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datastore.Id));

         // maintenanceMode.Value throws InvalidOperationException when it is null, so callers must
         // pass a value.
         TaskInterop setDatastoreMaintenanceModeTask = SetDatastoreMaintenanceMode(datastore, datastoreView,
            maintenanceMode.Value, evacuateAutomatically, isRequestedAsync);

         return setDatastoreMaintenanceModeTask;
      }

      internal static DatastoreState GetDatastoreState(string maintenanceMode, bool accessible)
      {
         DatastoreState state;
         // An inaccessible datastore is Unavailable whatever its maintenance state; for example,
         // ("inMaintenance", false) gives Unavailable.
         if (!accessible)
         {
            state = DatastoreState.Unavailable;
         }
         else
         {
            state = DatastoreState.Available;
            // A null or empty maintenance string leaves the state Available.
            if (!string.IsNullOrEmpty(maintenanceMode))
            {
               // The conversion matches enum member names, and values not listed in the switch
               // leave the state Available.
               var maintenanceState = CommonUtil.ConvertEnumNameBased<DatastoreSummaryMaintenanceModeState>(maintenanceMode);
               switch (maintenanceState)
               {
                  case DatastoreSummaryMaintenanceModeState.inMaintenance:
                     state = DatastoreState.Maintenance;
                     break;
                  case DatastoreSummaryMaintenanceModeState.enteringMaintenance:
                     state = DatastoreState.EnteringMaintenance;
                     break;
                  case DatastoreSummaryMaintenanceModeState.normal:
                     state = DatastoreState.Available;
                     break;
               }
            }
         }
         return state;
      }

      #region Private methods

      /// <summary>
      /// Lazy conversion of Datastore.
      /// </summary>
      /// <param name="datastore">The core datastore data that need to be clone.</param>
      /// <returns>Returns a lazy derived instance of the <see cref="DatastoreInterop"/>.</returns>
      private static DatastoreInterop CreateSmartLazyDatastoreObject(DatastoreInterop datastore)
      {
         DatastoreInterop lazyObject;
         // Checks run in this order, and the plain DatastoreImpl is the fallback; each result
         // carries only the input's Uid. The cast to VIObjectCore throws if the input is not one.
         if (datastore is NasDatastoreInterop)
         {
            lazyObject = new NasDatastoreImpl(((VIObjectCore)datastore).Uid);
         }
         else if (datastore is VmfsDatastoreInterop)
         {
            lazyObject = new VmfsDatastoreImpl(((VIObjectCore)datastore).Uid);
         }
         else
         {
            lazyObject = new DatastoreImpl(((VIObjectCore)datastore).Uid);
         }
         return lazyObject;
      }

      /// <summary>
      /// Changes maintenance mode of a given Datastore
      /// </summary>
      /// <param name="datastore">A Datastore object for which maintenance mode changes</param>
      /// <param name="datastoreView">A Datastore view for which maintenance mode changes</param>
      /// <param name="maintenanceMode">True if we want to put datastore in maintenance</param>
      /// <param name="evacuateAutomatically">True if we want to evacuate all virtual machines when entering maintenance mode</param>
      /// <param name="isRequestedAsync">If true method executes asynchronously. If false method executes synchronously.</param>
      /// <returns>Returns a task object.</returns>
      private TaskInterop SetDatastoreMaintenanceMode(DatastoreInterop datastore, Datastore datastoreView, bool maintenanceMode,
         bool? evacuateAutomatically, bool isRequestedAsync)
      {
         TaskInterop task = null;
         // True enters maintenance, which may also report or apply recommendations; false only
         // exits.
         if (maintenanceMode)
         {
            task = DatastoreEnterMaintenanceMode(datastore, datastoreView, evacuateAutomatically, isRequestedAsync);
         }
         else
         {
            task = DatastoreExitMaintenanceMode(datastore, datastoreView, isRequestedAsync);
         }
         return task;
      }

      /// <summary>
      /// This method changes datastore in maintenance mode
      /// </summary>
      /// <param name="datastore">A datastore object</param>
      /// <param name="datastoreView">A datastore view</param>
      /// <param name="evacuateAutomatically">If true Storage DRS respects the cluster-wide threshold</param>
      /// <param name="isRequestedAsync">If true method executes asynchronously. If false method executes synchronously.</param>
      /// <returns>Returns a task object.</returns>
      private TaskInterop DatastoreEnterMaintenanceMode(DatastoreInterop datastore, Datastore datastoreView, bool? evacuateAutomatically, bool isRequestedAsync)
      {
         StoragePlacementResult storagePlacementResult;

         try
         {
            // A synchronous server call; the result holds the server task, any DRS fault and any
            // recommendations.
            storagePlacementResult = datastoreView.DatastoreEnterMaintenanceMode();
         }
         catch (Exception exception)
         {
            // Unlike the per-VM DRS faults below, a failed call is converted and thrown, so no
            // task is created.
            throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_SetDatastoreMaintenanceMode_ViError", exception);
         }

         // Wraps the server task with cmdlet task info so that it can be tracked and returned.
         TaskInterop task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(storagePlacementResult.Task, "Task"),
            new CmdletTaskInfoImpl(CmdletTaskNameListViCore.SET_DATASTORE_ENTER_MAINTENANCE_MODE,
            isRequestedAsync));

         // A DRS fault takes precedence; recommendations are then never looked at.
         if (storagePlacementResult.DrsFault != null)
         {
            task = ProcessEnterMaintenanceModeSdrsFaults(datastore, task, storagePlacementResult, evacuateAutomatically, isRequestedAsync);
         }
         else
         {
            task = ProcessEnterMaintenanceModeRecommendations(datastore, task, storagePlacementResult, evacuateAutomatically, isRequestedAsync);
         }

         return task;
      } // DatastoreEnterMaintenanceMode

      /// <summary>
      /// Processes the store placement result containing drs faults .
      /// </summary>
      /// <param name="datastore">The datastore.</param>
      /// <param name="enterMaintenanceModeTask">The enter maintenance mode task.</param>
      /// <param name="maintenanceModeResult">The IStorageDrs expected result.</param>
      /// <param name="evacuateAutomatically">if set to <c>true</c> [evacuate automatically].</param>
      /// <param name="isRequestedAsync">if set to <c>true</c> [is requested asynchronous].</param>
      private TaskInterop ProcessEnterMaintenanceModeSdrsFaults(DatastoreInterop datastore, TaskInterop enterMaintenanceModeTask, StoragePlacementResult maintenanceModeResult, bool? evacuateAutomatically, bool isRequestedAsync)
      {
         // Records whether any specific fault was reported, so that the generic message below
         // appears only when none was.
         var faultsReported = false;
         if (!string.IsNullOrEmpty(maintenanceModeResult.DrsFault.Reason))
         {
            // The fault reason becomes a client-side error; it is processed, not thrown.
            var vimException = ExceptionHelper.CreateClientSideException("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_DrsFaultReason", ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService,
               _client.ConnectionId, maintenanceModeResult.DrsFault.Reason);
            CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            faultsReported = true;
         }

         if ((maintenanceModeResult.DrsFault.FaultsByVm) != null)
         {
            // Each inner fault of each VM is reported as its own error; VMs with a null fault list
            // are skipped.
            foreach (var vmFault in maintenanceModeResult.DrsFault.FaultsByVm)
            {
               if (vmFault.Fault != null)
               {
                  foreach (var fault in vmFault.Fault)
                  {
                     var vimException =
                        _client.ErrorService.CreateException("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_VmDrsFault", ErrorCategory.ServerError, fault.Fault);
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
                     faultsReported = true;
                  }
               }
            }
         }
         if (!faultsReported)
         {
            // Fallback error naming the datastore, used when the DRS fault has no reason and no
            // per-VM faults.
            var vimException = ExceptionHelper.CreateClientSideException("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_DrsFaultError", ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService,
               _client.ConnectionId, datastore.Name);
            CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
         }

         // Stop the task if the user wants a synchronous execution.
         if (!isRequestedAsync)
         {
            // For synchronous calls the server task is stopped when evacuateAutomatically is null
            // or true; with false it keeps running. Asynchronous calls never stop it here.
            if (!evacuateAutomatically.HasValue || evacuateAutomatically.Value)
            {
               _client.TaskService.StopTask(enterMaintenanceModeTask);
            }
         }
         // Returns the server task itself, not a client-side wrapper.
         return enterMaintenanceModeTask;
      } // ProcessEnterMaintenanceModeSdrsFaults

      /// <summary>
      /// Processes the maintenance mode recommendations.
      /// </summary>
      /// <param name="datastore">The datastore.</param>
      /// <param name="enterMaintenanceModeTask">The enter maintenance mode task.</param>
      /// <param name="maintenanceModeResult">The maintenance mode result.</param>
      /// <param name="evacuateAutomatically">if set to <c>true</c> [evacuate automatically].</param>
      /// <param name="isRequestedAsync">if set to <c>true</c> [is requested asynchronous].</param>
      private TaskInterop ProcessEnterMaintenanceModeRecommendations(DatastoreInterop datastore, TaskInterop enterMaintenanceModeTask, StoragePlacementResult maintenanceModeResult, bool? evacuateAutomatically, bool isRequestedAsync)
      {           
         //Process recommendations if there are any
         TaskInterop applyRecommendationTask = null;
         // Set only on the fallback path below; it makes the wrapper task return a lazy datastore
         // when it finishes.
         EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskCompletedCallback customToDoAfterTask = null;

         // Null or empty recommendations go straight to the fallback wrapper below.
         if (maintenanceModeResult.Recommendations != null
            && maintenanceModeResult.Recommendations.Length > 0)
         {
            // Asynchronous: recommendations are applied only when evacuateAutomatically is true;
            // null or false fall through to the plain wrapper.
            if (isRequestedAsync)
            {
               //Start apply recommendations task if user wants to evacuate the datastore automatically
               if (evacuateAutomatically.HasValue && evacuateAutomatically.Value)
               {
                  applyRecommendationTask = ApplyEnterMaintenanceModeSdrsRecommendation(datastore, enterMaintenanceModeTask, maintenanceModeResult);
               }
            }
            else
            {
               // Synchronous: true applies the recommendations, false falls through to the plain
               // wrapper, and null stops the task and reports the recommendations.
               if (evacuateAutomatically.HasValue)
               {
                  //Start apply recommendations task if user wants to evacuate the datastore automatically
                  if (evacuateAutomatically.Value)
                  {
                     applyRecommendationTask = ApplyEnterMaintenanceModeSdrsRecommendation(datastore, enterMaintenanceModeTask, maintenanceModeResult);
                  }
               }
               else
               {
                  //User wants a notification that there are recommendations that need to be applied
                  applyRecommendationTask = enterMaintenanceModeTask;
                  _client.TaskService.StopTask(enterMaintenanceModeTask);
                  ReportEnterMaintenanceModeRecomendations(datastore, maintenanceModeResult);
               }
            }
         }

         // In every remaining case the caller gets a client-side task that waits for the server
         // task and then yields a lazy datastore.
         if (applyRecommendationTask == null)
         {
            customToDoAfterTask =  (task, result) => CreateSmartLazyDatastoreObject(datastore);
            applyRecommendationTask = ClientSideTaskImpl.Run(taskInfo: null, waitingForTask: enterMaintenanceModeTask, customPercentages: null, customToDoAfterTask: customToDoAfterTask);
         }

         return applyRecommendationTask;
      } // ProcessEnterMaintenanceModeRecommendations

      /// <summary>
      /// Reports the enter maintenance mode recomendations.
      /// </summary>
      /// <param name="datastore">The datastore.</param>
      /// <param name="maintenanceModeResult">The maintenance mode result.</param>
      private void ReportEnterMaintenanceModeRecomendations(DatastoreInterop datastore, StoragePlacementResult maintenanceModeResult)
      {
         // The leading blank line makes the recommendation list start on its own line inside the
         // error message.
         var builder = new System.Text.StringBuilder();
         builder.AppendLine();
         foreach (var recommendation in maintenanceModeResult.Recommendations)
         {
            if (recommendation.Action != null)
            {
               foreach (var action in recommendation.Action)
               {
                  // Migration actions name the VM and its destination; any other action shows the
                  // recommendation's reason text, its key and the action target.
                  if (action is StorageMigrationAction)
                  {
                     builder.AppendLine(string.Format(Strings.Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_MigrationRecommendationAction, ((StorageMigrationAction)action).Vm.ToString(), ((StorageMigrationAction)action).Destination.ToString()));
                  }
                  else
                  {
                     builder.AppendLine(string.Format(Strings.Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_GenericRecommendationAction, recommendation.ReasonText, recommendation.Key, action.Target.ToString()));
                  }
               }
            }
            else
            {
               // A recommendation with no actions shows only its reason text and key.
               builder.AppendLine(string.Format(Strings.Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_Recommendation, recommendation.ReasonText, recommendation.Key));
            }
         }

         // All recommendations go into one error that is processed, not thrown, together with the
         // datastore name.
         var vimException = ExceptionHelper.CreateClientSideException("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_ApplyRecommendations", ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService,
               _client.ConnectionId, datastore.Name, builder.ToString());
         CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
      } // ReportEnterMaintenanceModeRecomendations

      /// <summary>
      /// Applies the enter maintenance mode sdrs recommendation.
      /// </summary>
      /// <param name="datastore">The datastore.</param>
      /// <param name="enterMaintenanceModeTask">The enter maintenance mode task.</param>
      /// <param name="maintenanceModeResult">The maintenance mode result.</param>
      private TaskInterop ApplyEnterMaintenanceModeSdrsRecommendation(DatastoreInterop datastore, TaskInterop enterMaintenanceModeTask, StoragePlacementResult maintenanceModeResult)
      {            
         // Every recommendation key is collected, so all of them are applied together.
         var recommendationKeyList = new System.Collections.Generic.List<string>();
         foreach (var recommendation in maintenanceModeResult.Recommendations)
         {
            recommendationKeyList.Add(recommendation.Key);
         }

         // This will call vCenter API for the SDRS recommendation applying and it will execute in an async way.
         TaskCompletedCallback onTaskSuccess = (task, taskResult) =>
         {
            // Marks a failed apply; the server task is then stopped and the callback returns null.
            bool processException = false;
            DatastoreInterop result = null;

            //Do not wait for apply recommendation as it can take long. Simply report new percent completed
            ((ClientSideTaskImpl)task).SetPercentComplete(enterMaintenanceModeTask.PercentComplete);

            try
            {
               // Only VimException is caught and reported; any other exception leaves the
               // callback.
               ApplySdrsRecommendation(recommendationKeyList.ToArray());
            }
            catch (VimException e)
            {
               processException = true;
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            }

            if (processException)
            {
               // Stopping the server task keeps the datastore from entering maintenance after the
               // apply has failed.
               _client.TaskService.StopTask(enterMaintenanceModeTask);
            }
            else
            {
               //Wait for original task
               _client.TaskService.WaitForTask(enterMaintenanceModeTask, (serverTask, taskResult1, writeResultToScreen) =>
               {
                  //Enter Maintenance mode after applying recommendation is succeeding. Report it
                  ((ClientSideTaskImpl)task).SetPercentComplete(task.PercentComplete);
                  // Only VimException results are reported, and only when writeResultToScreen is
                  // true.
                  if (writeResultToScreen && taskResult1 is VimException)
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError((VimException)taskResult1);
                  }
               });
               // Reached only after WaitForTask returns, so the lazy datastore is created after
               // the server task has finished.
               result = CreateSmartLazyDatastoreObject(datastore);
            }
            
            return result;
         };
         // No task info and no task to wait on: the client-side task exists only to run this
         // callback.
         return ClientSideTaskImpl.Run(null, null, null, onTaskSuccess);
      } // ApplyEnterMaintenanceModeSdrsRecommendation

      /// <summary>
      /// Applies the sdrs recomendation.
      /// </summary>
      /// <param name="key">The key.</param>
      private void ApplySdrsRecommendation(string[] key)
      {
         // Gets the storage resource manager view; the same call is used by the I/O control
         // update.
         var storageDrsView = TryGetStorageResourceManager();
        
         try
         {
            // Applies every given key in one server call.
            storageDrsView.ApplyStorageDrsRecommendation(key);
         }
         catch (Exception e)
         {
            // Any failure is converted to a Vim exception and thrown, which the calling callback
            // catches and reports.
            throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_ApplySdrsRecommendation_ViError", e);
         }
      } // ApplySdrsRecommendation        
      
      /// <summary>
      /// Exit the datastore from maintenance mode
      /// </summary>
      /// <param name="datastore">A datastore object</param>
      /// <param name="datastoreView">A datastore view</param>
      /// <param name="isRequestedAsync">If true method executes asynchronously. If false method executes synchronously.</param>
      /// <returns>Returns a task object.</returns>
      private TaskInterop DatastoreExitMaintenanceMode(DatastoreInterop datastore, Datastore datastoreView, bool isRequestedAsync)
      {
         ManagedObjectReference task;

         try
         {
            // Returns only the server task reference; the exit itself runs on the server.
            task = datastoreView.DatastoreExitMaintenanceMode_Task();
         }
         catch (Exception exception)
         {
            // Converted and thrown, so no task is created.
            throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_SetDatastoreMaintenanceMode_ViError", exception);
         }

         // isRequestedAsync is used only in this task info; the wrapper below is returned in
         // either case.
         TaskInterop exitMaintenanceModeTask = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(task, "Task"),
         new CmdletTaskInfoImpl(CmdletTaskNameListViCore.SET_DATASTORE_EXIT_MAINTENANCE_MODE,
         isRequestedAsync));

         // Waits for the exit task and then yields a lazy datastore built from the input's Uid.
         return ClientSideTaskImpl.Run(taskInfo: null, waitingForTask: exitMaintenanceModeTask, 
            customPercentages: null, customToDoAfterTask: (task1, taskResult) => CreateSmartLazyDatastoreObject(datastore));
      }

      /// <summary>
      /// Updates the storage i/o control settings.
      /// </summary>
      /// <param name="datastoreView">The datastore view.</param>
      /// <param name="name">The name.</param>
      /// <param name="storageIOControlEnabled">if set to <c>true</c> [storage io control enabled].</param>
      /// <param name="congestionThresholdMillisecond">The congestion threshold millisecond.</param>
      private void UpdateDatastoreStorageIOControlSettings(Datastore datastoreView, string name, bool? storageIOControlEnabled, int? congestionThresholdMillisecond)
      {
         // Does nothing when neither setting is given, so a rename-only call makes no API version
         // or connection checks.
         if (storageIOControlEnabled.HasValue || congestionThresholdMillisecond.HasValue)
         {
            // The API version 4.1 and vCenter connection checks come before any I/O control call.
            _client.ConnectivityService.TryValidateApiVersionSupported(4, 1);
            _client.ConnectivityService.TryValidateVCConnection();
            var storageResourceManager = TryGetStorageResourceManager();
            // Either value may be null; both are copied into the spec as given.
            var storageIoRMConfigSpec = new StorageIORMConfigSpec();
            storageIoRMConfigSpec.Enabled = storageIOControlEnabled;
            storageIoRMConfigSpec.CongestionThreshold = congestionThresholdMillisecond;

            try
            {
               storageResourceManager.ConfigureDatastoreIORM(datastoreView.MoRef, storageIoRMConfigSpec);
            }
            catch (Exception exception)
            {
               // Errors are converted, wrapped or reported, and never rethrown, so SetDatastore
               // still clears its cache and returns.
               var error = _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_SetDatastore_ViError", exception);
               if (error is NotSupported)
               {
                  // A NotSupported error is wrapped in a message that names the datastore; other
                  // errors are reported as converted.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(
                     ExceptionHelper.CreateServerWrapperException("Client20_StorageServiceImpl_SetDatastore_DatastoreIORMNotSupported", ErrorCategory.ServerError, null, error, typeof(NotSupported),
                        ResourceHelper.ResourceService,
                        _client.ConnectionId, name));
               }
               else
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(error);
               }
            }
         }
      }
      #endregion   
   }
}
