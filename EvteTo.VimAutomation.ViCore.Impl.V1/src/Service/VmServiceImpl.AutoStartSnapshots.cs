/*
 * Translates VM autostart settings between the host's autostart configuration and VM start-policy
 * objects, and creates, removes, lists, renames and sizes VM snapshots. In the host configuration,
 * -1 for a delay or start order and "systemDefault" for an action or heartbeat setting mean that
 * the host's default applies. One side writes explicit values or these markers into an
 * AutoStartPowerInfo. The other side reads the markers back, replacing them with the host defaults
 * and setting inherit flags. The snapshot methods work on server objects built from morefs
 * converted from interop ids, and they pass server exceptions through
 * ErrorService.ConvertRawServerException.
 */
using System;
using System.Diagnostics;
using System.IO;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.ViCore.Util10.Common;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using System.Collections;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.VMStartPolicy;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using FileInfo = EvteTo.Vim.FileInfo;
using Task = EvteTo.VimAutomation.Sdk.Types.V1.Task;
using VirtualMachine = EvteTo.Vim.VirtualMachine;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.VmService
   {
      /// <summary>
      /// Sets a field only when it has an explicit value or its inherit flag is set, and an
      /// explicit value wins over the flag. Fields with neither keep whatever the caller's
      /// powerInfo already holds. Start action has no inherit option. For example, startDelay null
      /// with inheritStartDelayFromHost true gives StartDelay -1.
      /// </summary>
      private static void InitializeAutostartPowerInfo(ref AutoStartPowerInfo powerInfo, 
                                                       VmStartAction? startAction, 
                                                       int? startOrder, 
                                                       bool unspecifiedStartOrder,
                                                       int? startDelay,
                                                       VmStopAction? stopAction, 
                                                       int? stopDelay, 
                                                       bool? waitForHeartBeat,
                                                       bool inheritStopActionFromHost,
                                                       bool inheritStopDelayFromHost,
                                                       bool inheritWaitForHeartbeatFromHost,
                                                       bool inheritStartDelayFromHost)
      {
         if (startOrder.HasValue)
         {
            powerInfo.StartOrder = startOrder.Value;
         }
         else if (unspecifiedStartOrder)
         {
            // -1 is the start-order marker for "unspecified"; AutoStartPowerInfoToVMStartPolicy
            // turns it back into a null start order.
            powerInfo.StartOrder = -1;
         }

         if (startAction.HasValue)
         {
            powerInfo.StartAction = startAction.Value.ToString();
         }

         if (startDelay.HasValue)
         {
            powerInfo.StartDelay = startDelay.Value;
         }
         else if (inheritStartDelayFromHost)
         {
            powerInfo.StartDelay = -1;
         }

         if (stopAction.HasValue)
         {
            // HasValue is true here, so ToString yields the enum member's name.
            // AutoStartPowerInfoToVMStartPolicy converts it back by name.
            powerInfo.StopAction = stopAction.ToString();
         }
         else if (inheritStopActionFromHost)
         {
            // IsSystemDefaultAction compares without regard to case, so this capitalised spelling
            // is read back as an inherited stop action.
            powerInfo.StopAction = "SystemDefault";
         }

         if (stopDelay.HasValue)
         {
            powerInfo.StopDelay = stopDelay.Value;
         }
         else if (inheritStopDelayFromHost)
         {
            powerInfo.StopDelay = -1;
         }

         if (waitForHeartBeat.HasValue)
         {
            powerInfo.WaitForHeartbeat = waitForHeartBeat.Value
                                            ? AutoStartWaitHeartbeatSetting.yes
                                            : AutoStartWaitHeartbeatSetting.no;
         }
         else if (inheritWaitForHeartbeatFromHost)
         {
            powerInfo.WaitForHeartbeat = AutoStartWaitHeartbeatSetting.systemDefault;
         }
      }

      /// <summary>
      /// Fetches the host's autostart defaults and this VM's powerInfo entry in one property
      /// request. The entry is addressed by the VM's moref value, so a VM with moref value vm-12 is
      /// read as config.autoStart.powerInfo["vm-12"].
      /// </summary>
      private void GetAutoStartPowerInfoAndDefaultSettings(ManagedObjectReference vmHostMoref, string vmId, out AutoStartDefaults defaults, out AutoStartPowerInfo powerInfo)
      {
         var objectContents = _client.MoService.GetMoPropertyList(vmHostMoref, "HostSystem", 
            "config.autoStart.defaults", 
            String.Format("config.autoStart.powerInfo[\"{0}\"]", InteropHelper.ConvertToMoRef(vmId).Value));
         defaults = null;
         powerInfo = null;

         // When PropSet is null, both outputs stay null. The code takes the first property as the
         // defaults.
         if (objectContents[0].PropSet != null)
         {
            defaults = objectContents[0].PropSet[0].Val as AutoStartDefaults;
            // A second property is present only when the request returned a powerInfo entry for
            // this VM; otherwise powerInfo stays null.
            if (objectContents[0].PropSet.Length == 2)
            {
               powerInfo = objectContents[0].PropSet[1].Val as AutoStartPowerInfo;
            }
         }
      }

      private void GetHostAutoStartManagerConfig(ManagedObjectReference vmHostMoRef, out HostAutoStartManagerConfig hostAutostartManagerConfig, out ManagedObjectReference hostAutostartManagerMoRef)
      {
         // Reads both properties in one round trip. The code expects them in request order: the
         // config first, then the manager's moref.
         var objectContents = _client.MoService.GetMoPropertyList(vmHostMoRef, "HostSystem", "config.autoStart", "configManager.autoStartManager");
         hostAutostartManagerConfig = objectContents[0].PropSet[0].Val as HostAutoStartManagerConfig;
         hostAutostartManagerMoRef = (ManagedObjectReference)objectContents[0].PropSet[1].Val;
      }

      private VMStartPolicyInterop[] AutoStartPowerInfoListToVMStartPolicyList(IEnumerable<AutoStartPowerInfo> autoStartPowerInfo, VMHostInterop vmHost, AutoStartDefaults hostAutoStartDefaults)
      {
         // Lists the host's VMs once, so that each powerInfo key can be matched to a VM name
         // without another server call per entry.
         List<VirtualMachineInterop> vmList = _client.InventoryService.GetVM(null, null, null,
            new List<VIContainerInterop> { vmHost }, true, null, null);

         var startPolicyInfo = new List<VMStartPolicyInterop>();

         // A null powerInfo collection yields an empty array.
         if (autoStartPowerInfo != null)
         {
            foreach (AutoStartPowerInfo info in autoStartPowerInfo)
            {
               var vmName = vmList.Find(item => item.Id == InteropHelper.ConvertToStringId(info.Key)).Name;
               startPolicyInfo.Add(AutoStartPowerInfoToVMStartPolicy(info, vmName, vmHost.Id, hostAutoStartDefaults));
            }
         }

         return startPolicyInfo.ToArray();
      }

      /// <summary>
      /// Turns one host powerInfo entry back into a start policy. Inherit markers are replaced by
      /// the host default, and the matching inherit flag is set. For example, StartDelay -1 with a
      /// host default of 120 gives startDelay 120 and inheritStartDelayFromHost true. If the host
      /// default is null, startDelay stays -1.
      /// </summary>
      private VMStartPolicyInterop AutoStartPowerInfoToVMStartPolicy(AutoStartPowerInfo info,
                                                                     string vmName,
                                                                     string vmHostId,
                                                                     AutoStartDefaults hostAutoStartDefaults)
      {
         var waitForHeartbeat = false;
         var inheritWaitForHeartbeatFromHost = false;
         // A WaitForHeartbeat value matching none of the three settings leaves both variables
         // false.
         if (info.WaitForHeartbeat == AutoStartWaitHeartbeatSetting.systemDefault)
         {
            waitForHeartbeat = hostAutoStartDefaults.WaitForHeartbeat ?? false;
            inheritWaitForHeartbeatFromHost = true;
         }
         else if (info.WaitForHeartbeat == AutoStartWaitHeartbeatSetting.yes)
         {
            waitForHeartbeat = true;
            inheritWaitForHeartbeatFromHost = false;
         }
         else if (info.WaitForHeartbeat == AutoStartWaitHeartbeatSetting.no)
         {
            waitForHeartbeat = false;
            inheritWaitForHeartbeatFromHost = false;
         }

         var startDelay = info.StartDelay == -1 ? hostAutoStartDefaults.StartDelay ?? -1 : info.StartDelay;

         var inheritStartDelayFromHost = info.StartDelay == -1;
         var uid = InteropHelper.ConvertToStringId(info.Key);
         var vmHostUid = DistinguishedName.AppendRdn(_client.ConnectionId, "VMHost", vmHostId);
         var startAction = CommonUtil.ConvertEnumNameBased<VmStartAction>(info.StartAction);
         // -1 marks an unspecified start order and becomes null.
         var startOrder = info.StartOrder == -1 ? null : new int?(info.StartOrder);
         // For a systemDefault stop action, the host default's StopAction is converted in its
         // place.
         var vmStopAction = CommonUtil.ConvertEnumNameBased<VmStopAction>(!IsSystemDefaultAction(info.StopAction)
                               ? info.StopAction
                               : hostAutoStartDefaults.StopAction);
         var inheritStopActionFromHost = IsSystemDefaultAction(info.StopAction);
         var stopDelay = info.StopDelay != -1 ? info.StopDelay : hostAutoStartDefaults.StopDelay ?? -1;
         var inheritStopDelayFromHost = info.StopDelay == -1;

         return new VMStartPolicyImpl(startDelay, inheritStartDelayFromHost, uid, vmName, vmHostId, vmHostUid, startAction, startOrder, vmStopAction, inheritStopActionFromHost, stopDelay,
            inheritStopDelayFromHost, waitForHeartbeat, inheritWaitForHeartbeatFromHost, _client, info);
      }

      private static bool IsSystemDefaultAction(string action)
      {
         // Case-insensitive, so both "systemDefault" and the "SystemDefault" written by
         // InitializeAutostartPowerInfo count as inherited.
         return "systemDefault".Equals(action, StringComparison.InvariantCultureIgnoreCase);
      }

      //--------------------------------- snapshot
      public TaskInterop CreateSnapshot(VirtualMachineInterop vm, string name, string description, bool memory, bool quiesce, bool isRequestedAsync)
      {
         ManagedObjectReference moref = InteropHelper.ConvertToMoRef(vm.Id);
         // Labels the resulting task with the cmdlet task name and the caller's async flag.
         CmdletTaskInfoProvider cmdletTaskInfoProvider = (task) =>
            new CmdletTaskInfoImpl(CmdletTaskNameListViCore.NEW_SNAPSHOT, isRequestedAsync);
         var vImpl = new VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vm.Id));
         TaskInterop retVal;
         try
         {
            // Starts the snapshot task on the server. The returned task moref is turned into a uid
            // and looked up so that a TaskInterop can be returned.
            var moTaskRef = vImpl.CreateSnapshot_Task(name, description, memory, quiesce);
            retVal = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moTaskRef, "Task"), cmdletTaskInfoProvider);
         }
         catch (Exception ex)
         {
            // Any failure, from the server call or the task lookup, is rethrown as a converted VI
            // error.
            throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_CreateSnapshot_ViError", ex);
         }
         return retVal;
      }

      public TaskInterop RemoveSnapshot(SnapshotInterop snapshot, bool removeChildren, bool isRequestedAsync)
      {
         ManagedObjectReference snapshotMoref = InteropHelper.ConvertToMoRef(snapshot.Id);
         CmdletTaskInfoProvider cmdletTaskInfoProvider = (task) =>
            new CmdletTaskInfoImpl(CmdletTaskNameListViCore.REMOVE_SNAPSHOT, isRequestedAsync);
         var vImpl = new VirtualMachineSnapshot(_client.ConnectivityService.ViNetClient, snapshotMoref);
         TaskInterop retVal;
         try
         {
            // With removeChildren true, the server also removes the snapshot's descendants.
            var moTaskRef = vImpl.RemoveSnapshot_Task(removeChildren, null);
            retVal = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moTaskRef, "Task"), cmdletTaskInfoProvider);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_RemoveSnapshot_ViError", ex);
         }
         return retVal;
      }

      public List<SnapshotInterop> GetSnapshot(VirtualMachineInterop vm,
                                               string[] dnFilterList,
                                               string[] nameFilterList,
                                               string[] idFilterList)
      {
         return GetSnapshot(vm.Id, dnFilterList, nameFilterList, idFilterList);
      }

      /// <summary>
      /// Reads only the VM's "snapshot" property and flattens the snapshot tree. It then applies
      /// the DN, name and id filters in that order, and each filter sees only what the previous one
      /// kept.
      /// </summary>
      internal List<SnapshotInterop> GetSnapshot(string vmId,
                                                 string[] dnFilterList,
                                                 string[] nameFilterList,
                                                 string[] idFilterList)
      {
         var snapshots = new List<SnapshotInterop>();
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         var moref = InteropHelper.ConvertToMoRef(vmId);
         var vImpl = new VirtualMachine(vimClient, moref);
            
         try
         {
            vImpl.UpdateViewData("snapshot");
         }
         catch ( Exception ex )
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_GetSnapshot_ViError", ex);
         }
         // A VM without snapshots has a null Snapshot property, and the list stays empty.
         if (vImpl.Snapshot != null)
         {
            snapshots.AddRange(GenerateSnapshotList(vImpl.Snapshot.CurrentSnapshot,
                                                    vImpl.Snapshot.RootSnapshotList, null,
                                                    vmId));
         }

         // Keeps only snapshots whose Id equals a DN's RDN value and whose connection matches that
         // DN's connection. A non-null but empty dnFilterList removes every snapshot.
         if (dnFilterList != null)
         {
            for (int i = 0; i < snapshots.Count; i++)
            {
               bool found = false;

               foreach (string dn in dnFilterList)
               {
                  if (( snapshots[i].Id == DistinguishedName.GetRdnValue(dn)) &&
                      (snapshots[i].Client.ConnectionId == DistinguishedName.GetConnectionDn(dn)))
                  {
                     found = true;
                     break;
                  }
               }

               if (!found)
               {
                  snapshots.RemoveAt(i);
                  // Steps back after RemoveAt, because removal shifts the next snapshot into index
                  // i.
                  i--;
               }
            }


         }

         // apply namefilter
         if (nameFilterList != null && nameFilterList.Length > 0 && nameFilterList[0] != "*" && snapshots.Count > 0)
         {
            // Keyed by Id, so a snapshot matched by several patterns is kept once. The name filter
            // is skipped when the list is empty or its first pattern is "*".
            var tmpDS = new Dictionary<string, SnapshotInterop>();

            foreach (string filter in nameFilterList)
            {
               // Matching ignores case, and the wildcard patterns follow PowerShell rules.
               var noSensitiveWP = new WildcardPattern(filter, WildcardOptions.IgnoreCase);

               foreach (SnapshotInterop snapshotInterop in snapshots)
               {
                  if (noSensitiveWP.IsMatch(snapshotInterop.Name))
                     if (!tmpDS.ContainsKey(snapshotInterop.Id))
                        tmpDS.Add(snapshotInterop.Id, snapshotInterop);
               }
            }

            snapshots = new List<SnapshotInterop>();
            foreach (SnapshotInterop snapshotInterop in tmpDS.Values)
            {
               snapshots.Add(snapshotInterop);
            }
         }

         if (!CommonUtil.IsEmpty(idFilterList))
         {
            // An id filter value may match either a snapshot's Id or its Uid. The two result sets
            // are joined and made unique, so a snapshot that matches both appears once.
            var temp = new List<SnapshotInterop>(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.FilterStream(snapshots, "Id", idFilterList, false));
            var temp1 = EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.FilterStream(snapshots, "Uid", idFilterList, false);
            temp.AddRange(temp1);
            snapshots = CommonUtil.Unique(temp);
         }

         return snapshots;
      }

      //Currently if rename goes to death the client does not revert to the original name of 
      //the object.
      public SnapshotInterop RenameSnapshot(SnapshotInterop snapshot, string name, string description)
      {
         // Reloads the VM's whole snapshot tree to compare against the current server-side name
         // and description rather than the caller's copy.
         var vm = (VirtualMachineInterop)_client.MoService.GetMoById(snapshot.VMId);
         List<SnapshotInterop> snapShotTree = GetSnapshot(vm.Id, null, null, null);

         SnapshotInterop updatedSnapShot = snapShotTree.Find(obj => obj.Id == snapshot.Id);

         // A snapshot that is no longer in the tree raises a client-side NotFound error.
         if (updatedSnapShot == null)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VMServiceImpl_RenameSnapshot_MissingSnapshot",
               EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotFound, snapshot, null, typeof(EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound), ResourceHelper.ResourceService, _client.ConnectionId, snapshot.Name);
         }

         // A null name or description means "keep the current value".
         if (name == null)
         {
            name = updatedSnapShot.Name;
         }

         if (description == null)
         {
            description = updatedSnapShot.Description;
         }

         SnapshotInterop retVal = null;

         //If there is nothing to be done then short circuit return
         if (name == updatedSnapShot.Name && description == updatedSnapShot.Description)
         {
            retVal = updatedSnapShot;
         }
         else
         {
            Trace.WriteLine("Begin: " + snapshot.Name + " / " + snapshot.VMId);
            var snapshotMoref = InteropHelper.ConvertToMoRef(snapshot.Id);
            var vImpl = new VirtualMachineSnapshot(_client.ConnectivityService.ViNetClient, snapshotMoref);
            // Up to five attempts; the loop stops as soon as WaitForSnapshotUpdate returns a
            // snapshot. If no attempt returns one, the method returns null.
            for (int tries = 0; tries < 5 && retVal == null; tries++)
            {
               try
               {
                  vImpl.RenameSnapshot(name, description);
               }
               catch (Exception ex)
               {
                  // A server error ends the loop at once rather than being retried.
                  throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_RenameSnapshot_ViError", ex);
               }
               retVal = WaitForSnapshotUpdate(snapshot, name, description);
            }
         }
         return retVal;
      }
      
      /// <summary>
      /// Given a set of undecorated properties for a Snapshot, produce a Snapshot object
      /// </summary>
      private List<SnapshotInterop> GenerateSnapshotList(ManagedObjectReference currentSnapshot,
                                                         VirtualMachineSnapshotTree[] snapshotTreeList,
                                                         SnapshotImpl parent, string vmId)
      {
         // Depth-first, with each snapshot listed before its descendants. A root A with children B
         // and C, where B has child D, yields A, B, D, C.
         var snapShotTreeList = new List<SnapshotInterop>();

         if (snapshotTreeList != null && snapshotTreeList.Length > 0)
         {
            int size = snapshotTreeList.Length;

            // The parent's Children array is sized to this level's count and filled by index in
            // the loop below.
            if(parent != null)
               parent.Children = new SnapshotInterop[size];

            for (int i = 0; i < size; i++)
            {
               // A snapshot is current when its moref value equals the VM's current snapshot
               // moref. A null ReplaySupported counts as false. The creation time is converted to
               // local time.
               var snapshot = new SnapshotImpl(
                  _client,
                  vmId,
                  parent,
                  snapshotTreeList[i].Snapshot,
                  snapshotTreeList[i].Name,
                  snapshotTreeList[i].Description,
                  snapshotTreeList[i].CreateTime.ToLocalTime(),
                  snapshotTreeList[i].Quiesced,
                  CommonUtil.ConvertEnumNameBased<PowerState>(snapshotTreeList[i].State),
                  currentSnapshot != null && snapshotTreeList[i].Snapshot.Value == currentSnapshot.Value,
                  snapshotTreeList[i].ReplaySupported != null ? (bool)snapshotTreeList[i].ReplaySupported : false, snapshotTreeList[i]);

               VirtualMachineSnapshotTree[] childSnapshotList = snapshotTreeList[i].ChildSnapshotList;
               // The recursive call receives this snapshot as parent, so it fills this snapshot's
               // Children before the flattened descendants are appended.
               List<SnapshotInterop> children = GenerateSnapshotList(currentSnapshot, childSnapshotList, snapshot, vmId);
               snapShotTreeList.Add(snapshot);
               snapShotTreeList.AddRange(children);

               if (parent != null)
               {
                  parent.Children[i] = snapshot;
               }
            }
         }

         return snapShotTreeList;
      }

      internal static ManagedObjectReference GetDatastoreBrowserBySnapshotFile(string snapshotFilePath, IDictionary<string, ManagedObjectReference> datastoreList)
      {
         // Takes the text between the leading "[" and the first "]", so "[ds1] vm/a.vmsn" gives
         // the datastore name "ds1".
         string datastoreName = snapshotFilePath.Substring(1, snapshotFilePath.IndexOf("]") - 1);

         return datastoreList[datastoreName];
      }

      internal static VirtualMachineFileLayoutSnapshotLayout GetSnapshotFileLayoutFromCollection(String snapshotId, VirtualMachineFileLayoutSnapshotLayout[] collection)
      {
         // Matches on the layout key's moref value and returns null when no layout matches.
         return Array.Find<VirtualMachineFileLayoutSnapshotLayout>(collection,
            obj => obj.Key.Value == snapshotId);
      }

      internal static Dictionary<string, ManagedObjectReference> GetDatastoreBrowserList(IEnumerable<ObjectContent> contentList)
      {
         var datastoreContentList = new Dictionary<string, ManagedObjectReference>();

         foreach (ObjectContent content in contentList)
         {
            // Only Datastore objects are used; other object contents are ignored.
            if (content.Obj.Type == DatastoreImpl.ClassInfo.TypeName)
            {
               string name = null;
               ManagedObjectReference browser = null;
               foreach (DynamicProperty prop in content.PropSet)
               {
                  switch (prop.Name)
                  {
                     case "summary.name":
                        name = (string)prop.Val;
                        break;
                     case "browser":
                        browser = (ManagedObjectReference)prop.Val;
                        break;
                  }
               }
               // Dictionary.Add throws on a duplicate datastore name.
               datastoreContentList.Add(name, browser);
            }
         }
         return datastoreContentList;
      }
   
      /// <summary>
      /// Returns the snapshot's size in MB, computed from the file sizes reported by the datastore
      /// browser.
      /// </summary>
      internal decimal GetSnapshotSize(string snapshotId, string parentSnapshotId, bool isCurrent, VirtualMachineFileLayoutSnapshotLayout[] snapshotLayout, Dictionary<string, ManagedObjectReference> datastoreBrowserList)
      {
         // Ids are reduced to moref values so they compare directly with layout keys.
         snapshotId = InteropHelper.ConvertToMoRef(snapshotId).Value;
         parentSnapshotId = parentSnapshotId != null ? InteropHelper.ConvertToMoRef(parentSnapshotId).Value : null;
         long totalsize = 0L;
         var snapshotFileList = new List<string>();
         var parentSnapshotFileList = new List<string>();

         // Extract the snapshot files and their folder
         string snapshotFolder = null;
         foreach (VirtualMachineFileLayoutSnapshotLayout layout in snapshotLayout)
         {
            if (layout.Key.Value == snapshotId)
            {
               foreach (string snapshotFile in layout.SnapshotFile)
               {
                  // The .vmsn state file always counts. A .vmdk counts only when the snapshot has
                  // a parent. The folder is taken from the last matching file.
                  if (Path.GetExtension(snapshotFile) == ".vmsn" || (parentSnapshotId != null && Path.GetExtension(snapshotFile) == ".vmdk"))
                  {
                     snapshotFileList.Add(Path.GetFileName(snapshotFile));
                     snapshotFolder = Path.GetDirectoryName(snapshotFile);
                  }
               }
            }
            else
            {
               // Disks named by every other snapshot's layout are collected, so that the current
               // snapshot does not claim them below.
               foreach (string snapshotFile in layout.SnapshotFile)
               {
                  if (Path.GetExtension(snapshotFile) == ".vmdk")
                  {
                     parentSnapshotFileList.Add(Path.GetFileName(snapshotFile));
                  }
               }
            }
         }

         var datastoreBrowseContentList = new Dictionary<string, IList<FileInfo>>();

         // When this snapshot has no matching files, no datastore is browsed and the size is 0.
         if (snapshotFileList.Count > 0)
         {
            ManagedObjectReference datastoreBrowserMoref = GetDatastoreBrowserBySnapshotFile(snapshotFolder, datastoreBrowserList);

            IList<FileInfo> snapshotFileInfo = GetVMFileInfoList(datastoreBrowserMoref, snapshotFolder, datastoreBrowseContentList);

            // Loop through the FileInfo-Objects
            foreach (FileInfo info in snapshotFileInfo)
            {
               // Files are compared by name only, because the file list holds names without
               // folders. A null FileSize adds nothing.
               if (snapshotFileList.Contains(info.Path))
               {
                  totalsize += info.FileSize ?? 0;
               }
               else if (isCurrent && Path.GetExtension(info.Path) == ".vmdk" && !parentSnapshotFileList.Contains(info.Path))
               {
                  totalsize += info.FileSize ?? 0;
               }
            }
         }
         return UnitConverter.ConvertByteToMB(totalsize);
      }
   }
}
