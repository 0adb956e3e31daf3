using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl
   {
      /// <summary>
      /// Moves vm into destination: a folder takes the machine as its child; a host, cluster,
      /// resource pool or vApp relocates it there (host, pool and datastore may also be given on
      /// their own). The result is the machine read again at its new place.
      /// </summary>
      public TaskInterop MoveVM(VirtualMachineInterop vm, VIContainerInterop destination, VMHostInterop host, StorageResourceInterop datastore, ResourcePoolInterop pool, bool isRequestedAsync, VirtualDiskStorageFormat? diskStorageFormat)
      {
         _client.ConnectivityService.TryVerifyIsConnected();
         TaskInterop moveTask = VmRelocationHelper.Move(vm, destination, host, datastore, pool, diskStorageFormat, isRequestedAsync);
         return ClientSideTaskImpl.Run(null, moveTask, null, (clientTask, taskResult) =>
         {
            _client.MoCacheService.InvalidateCacheByType(new[] { typeof(VirtualMachineInterop) });
            return _client.MoService.GetMoById<VirtualMachineInterop>(vm.Id);
         });
      }

      /// <summary>
      /// Unless the cmdlet runs asynchronously, waits for task and writes each question vm asks
      /// meanwhile as a warning, so the user can answer it with Set-VMQuestion.
      /// </summary>
      public void WatchForVmQuestions(TaskInterop task, VirtualMachineInterop vm, CmdletTaskInfo taskInfo)
      {
         if (taskInfo != null && taskInfo.IsRequestedAsync)
         {
            return;
         }
         var vimClient = _client.ConnectivityService.ViNetClient;
         var serverTask = new EvteTo.Vim.Task(vimClient, InteropHelper.ConvertToMoRef(task.Id));
         var vimVm = new EvteTo.Vim.VirtualMachine(vimClient, InteropHelper.ConvertToMoRef(vm.Id));
         var reported = new HashSet<string>();
         do
         {
            vimVm.UpdateViewData("runtime.question");
            VirtualMachineQuestionInfo question = vimVm.Runtime == null ? null : vimVm.Runtime.Question;
            if (question != null && reported.Add(question.Id))
            {
               ExceptionHelper.WriteWarning("ViCore_VmServiceImpl_WatchForVmQuestions", vm.Name + ": " + question.Text);
            }
            serverTask.UpdateViewData("info.state");
            if (serverTask.Info.State == TaskInfoState.queued || serverTask.Info.State == TaskInfoState.running)
            {
               System.Threading.Thread.Sleep(500);
            }
         }
         while (serverTask.Info.State == TaskInfoState.queued || serverTask.Info.State == TaskInfoState.running);
      }

      /// <summary>
      /// The server name of a hardware version, e.g. "vmx-07" for v7.
      /// </summary>
      internal static string VMVersionToApiType(VMVersion version)
      {
         if (version == VMVersion.Unknown)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("ViCore_VmServiceImpl_VMVersionToApiType_Unknown", "Version");
         }
         return "vmx-" + version.ToString().Substring(1).PadLeft(2, '0');
      }

      /// <summary>
      /// The first datastore of configTarget that is accessible and writable, or null.
      /// </summary>
      private static DatastoreSummary GetAccessibleDatastoreFromConfigTarget(ConfigTarget configTarget)
      {
         return (configTarget.Datastore ?? new VirtualMachineDatastoreInfo[0])
            .Where(d => d.Datastore != null && d.Datastore.Accessible && d.Mode == "readWrite")
            .Select(d => d.Datastore).FirstOrDefault();
      }

      private static string GetTargetContainerFriendlyName(VIObjectInterop container)
      {
         return container.Name;
      }

      /// <summary>
      /// Fails when the datastore datastoreId is not among the accessible datastores of
      /// configTarget, the datastores the target (named targetName) sees.
      /// </summary>
      internal static void AssertDatastoreIsAccessibleFromConfigTarget(string datastoreId, ConfigTarget configTarget, string targetName, VimClient client)
      {
         VirtualMachineDatastoreInfo info = (configTarget.Datastore ?? new VirtualMachineDatastoreInfo[0])
            .FirstOrDefault(d => d.Datastore != null && InteropHelper.ConvertToStringId(d.Datastore.Datastore) == datastoreId);
         if (info == null || !info.Datastore.Accessible)
         {
            throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
               "Client20_VmServiceImpl_AssertDatastoreIsAccessible_NotAccessible", ErrorCategory.InvalidArgument,
               datastoreId, null, typeof(ViError), ResourceHelper.ResourceService, client.ConnectionId, info != null ? info.Name : datastoreId, targetName);
         }
      }

      private void AssertStorageDrsEnabled(DatastoreCluster datastoreCluster)
      {
         var pod = new StoragePod(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datastoreCluster.Id));
         pod.UpdateViewData("podStorageDrsEntry");
         if (pod.PodStorageDrsEntry == null || !pod.PodStorageDrsEntry.StorageDrsConfig.PodConfig.Enabled)
         {
            throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
               "Client20_VmServiceImpl_AssertStorageDrsEnabled_Disabled", ErrorCategory.InvalidArgument,
               datastoreCluster, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, datastoreCluster.Name);
         }
      }

      /// <summary>
      /// The placement request for the storage pod: the disks of the new machine (those with
      /// newVmDiskKeys, or all of them) and whether they are to stay together.
      /// </summary>
      private static VmPodConfigForPlacement[] ExtractVmPodConfigForPlacement(ManagedObjectReference storageDrsVm,
         List<AdvancedOption> additionalOptions, string newVmName, EvteTo.Vim.VirtualDevice[] newVmDevices, int[] newVmDiskKeys,
         bool useExistingVmSettings, bool useExistingIntraAffinity, VirtualDiskStorageFormat? diskStorageFormat)
      {
         bool thin = diskStorageFormat == VirtualDiskStorageFormat.Thin || diskStorageFormat == VirtualDiskStorageFormat.Thin2GB;
         return new[]
         {
            new VmPodConfigForPlacement
            {
               StoragePod = storageDrsVm,
               Disk = (newVmDevices ?? new EvteTo.Vim.VirtualDevice[0]).OfType<VirtualDisk>()
                  .Where(d => newVmDiskKeys == null || newVmDiskKeys.Contains(d.Key))
                  .Select(d => new PodDiskLocator
                  {
                     DiskId = d.Key,
                     DiskBackingInfo = diskStorageFormat == null ? null : new VirtualDiskFlatVer2BackingInfo { FileName = string.Empty, DiskMode = "persistent", ThinProvisioned = thin }
                  }).ToArray(),
               VmConfig = useExistingVmSettings ? null : new StorageDrsVmConfigInfo { IntraVmAffinity = useExistingIntraAffinity }
            }
         };
      }

      /// <summary>
      /// The spec that clones the template into the pool containerMoId (on host when given, on
      /// the datastore datastoreMoId when given) with customization and description.
      /// </summary>
      private VirtualMachineCloneSpec GenerateCloneSpec(EvteTo.Vim.VirtualMachine templateVM, string containerMoId, VMHostInterop host,
         OSCustomizationSpecInterop customization, string datastoreMoId, VirtualDiskStorageFormat? diskStorageFormat,
         string description, bool allowNested)
      {
         var cloneSpec = new VirtualMachineCloneSpec
         {
            Location = new VirtualMachineRelocateSpec
            {
               Pool = InteropHelper.ConvertToMoRef(containerMoId),
               Host = host != null ? InteropHelper.ConvertToMoRef(host.Id) : null,
               Datastore = datastoreMoId != null ? InteropHelper.ConvertToMoRef(datastoreMoId) : null
            },
            Config = new VirtualMachineConfigSpec { Annotation = description }
         };
         CustomizationSpecItem specItem = GetSpecItem(customization);
         if (specItem != null)
         {
            cloneSpec.Customization = specItem.Spec;
         }
         if (diskStorageFormat != null)
         {
            InitDiskStorageFormat(templateVM, diskStorageFormat.Value, cloneSpec.Location.Datastore, cloneSpec);
         }
         if (allowNested)
         {
            cloneSpec.Config.ExtraConfig = new[] { new OptionValue { Key = "vmx.allowNested", Value = "true" } };
         }
         return cloneSpec;
      }

      /// <summary>
      /// The snapshot read again, once the server shows the new name and description; null when
      /// it does not within a few reads.
      /// </summary>
      private SnapshotInterop WaitForSnapshotUpdate(SnapshotInterop snapshot, string name, string description)
      {
         for (int i = 0; i < 10; i++)
         {
            SnapshotInterop current = GetSnapshot(snapshot.VMId, null, null, null).Find(s => s.Id == snapshot.Id);
            if (current != null && current.Name == name && current.Description == description)
            {
               return current;
            }
            System.Threading.Thread.Sleep(200);
         }
         return null;
      }

      /// <summary>
      /// The files of the datastore folder, searched with the browser once per folder (the
      /// results are kept in cache).
      /// </summary>
      private IList<EvteTo.Vim.FileInfo> GetVMFileInfoList(ManagedObjectReference datastoreBrowser, string folder, Dictionary<string, IList<EvteTo.Vim.FileInfo>> cache)
      {
         IList<EvteTo.Vim.FileInfo> files;
         if (!cache.TryGetValue(folder, out files))
         {
            var vimClient = _client.ConnectivityService.ViNetClient;
            try
            {
               var results = (HostDatastoreBrowserSearchResults)vimClient.WaitForTask(new HostDatastoreBrowser(vimClient, datastoreBrowser)
                  .SearchDatastore_Task(folder, new HostDatastoreBrowserSearchSpec { MatchPattern = new[] { "*" } }));
               files = results.File ?? new EvteTo.Vim.FileInfo[0];
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_GetVMFileInfoList_ViError", ex);
            }
            cache[folder] = files;
         }
         return files;
      }

      /// <summary>
      /// True when the missing privilege is one on datastores.
      /// </summary>
      private static bool IsDatastorePermissionError(NoPermission noPermission)
      {
         return noPermission.Message != null && noPermission.Message.IndexOf("Datastore.", StringComparison.Ordinal) >= 0;
      }

      /// <summary>
      /// Applies the HA and DRS settings to the new machine; a failure to do so is recorded as a
      /// non-terminating error and the machine is returned anyway.
      /// </summary>
      private object NewVmPostCustomize(object taskResult, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse,
         DrsAutomationLevel? drsAutomationLevel, ClientSideTask clientTask)
      {
         var vm = (VirtualMachineImpl)taskResult;
         try
         {
            _dasDrsHelper.ConfigureVmDasAndDrs(vm.Id, vm.ParentClusterId, haRestartPriority, haIsolationResponse, drsAutomationLevel, allowInheritedSettings: true);
         }
         catch (VimException ex)
         {
            clientTask.NonTerminatingErrorList.Add(ex);
         }
         return new VirtualMachineImpl(vm.Uid);
      }
   }
}
