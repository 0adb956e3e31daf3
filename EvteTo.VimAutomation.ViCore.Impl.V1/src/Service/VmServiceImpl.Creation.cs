using System.IO;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using MoRef = EvteTo.Vim.ManagedObjectReference;
using VIServiceParameters = EvteTo.VimAutomation.ViCore.Interop.V1.Service.Parameters;
using ExceptionHelper = EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper;
using SdkExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;
using Datastore = EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore;
using System;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl : VmService
   {
      [Obsolete("Use the overload that takes a NewVmParameters parameter.")]
      public TaskInterop NewVM(VMHostInterop vmHost, string name, VIContainerInterop resourceContainer, FolderInterop location, StorageResourceInterop datastore, long[] diskSizes, string[] diskPaths, VirtualDiskStorageFormat? diskStorageFormat, long memorySize, int cpuCount, bool hasFloppy, bool hasCD, string guestId, string alternateGuestName, string[] networks, OSCustomizationSpecInterop customization, bool allowNested, bool isRequestedAsync, string description, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, DrsAutomationLevel? drsAutomationLevel, VMSwapfilePolicy? vmSwapfilePolicy, VMVersion? vmVersion, AdvancedOption[] options)
      {
         // This overload passes no port group, so the last argument is always null.
         return NewVM(vmHost, name, resourceContainer, location, datastore, diskSizes, diskPaths, diskStorageFormat, memorySize, cpuCount, hasFloppy, hasCD, guestId, alternateGuestName, networks, customization, allowNested, isRequestedAsync, description, haRestartPriority, haIsolationResponse, drsAutomationLevel, vmSwapfilePolicy, vmVersion, options, null);
      }

      public TaskInterop NewVM(VIServiceParameters.NewVmParameters parameters)
      {
         return NewVM(
            parameters.Host,
            parameters.Name,
            parameters.ResourceContainer,
            parameters.Location,
            parameters.Datastore,
            parameters.DiskSizes,
            parameters.DiskPaths,
            parameters.DiskStorageFormat,
            parameters.MemorySize,
            parameters.CpuCount,
            parameters.HasFloppy,
            parameters.HasCD,
            parameters.GuestId,
            parameters.AlternateGuestName,
            parameters.Networks,
            parameters.Customization,
            parameters.AllowNested,
            parameters.IsRequestedAsync,
            parameters.Description,
            parameters.HaRestartPriority,
            parameters.HaIsolationResponse,
            parameters.DrsAutomationLevel,
            parameters.VMSwapfilePolicy,
            parameters.VMVersion,
            parameters.Options,
            parameters.Portgroup == null ? null : new[] { parameters.Portgroup });
      }

      string TryGetDatastoreBrowser(ComputeResourceImpl targetComputeResource)
      {
         var    environmentBrowser  = new EnvironmentBrowser(_client.ConnectivityService.ViNetClient, targetComputeResource.EnvironmentBrowserMoRef);
         environmentBrowser.UpdateViewData("datastoreBrowser");
         string datastoreBrowserMoId = InteropHelper.ConvertToStringId(environmentBrowser.DatastoreBrowser);
         // A compute resource without a datastore browser cannot browse files, so this fails with
         // ResourceUnavailable instead of returning an empty id.
         if (string.IsNullOrEmpty(datastoreBrowserMoId))
         {
            throw SdkExceptionHelper.CreateClientSideException(
               "viCore_ServiceImpl_TryGetDatastoreBrowser_DatastoreBrowserNotPresent",
               ErrorCategory.ResourceUnavailable,
               targetComputeResource.Id,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               targetComputeResource.Name);
         }

         return datastoreBrowserMoId;
      }

      string GetDatastoreVolumeName(ConfigTarget configTarget, StorageResourceInterop datastore)
      {
         string ret = string.Empty;

         if (datastore != null)
         {
            // Storage that is not a Datastore, such as a datastore cluster, yields an empty volume
            // name.
            if (datastore is Datastore)
            {
               // Array.Find returns null when no config-target entry matches the datastore id, and
               // that case is reported as an invalid argument.
               VirtualMachineDatastoreInfo info = Array.Find(
                  configTarget.Datastore,
                  info1 => InteropHelper.ConvertToStringId(info1.Datastore.Datastore) == datastore.Id);
               if (info == null)
               {
                  throw ExceptionHelper.NewInvalidArgument(
                     "ViCore_VmServiceImpl_GetDatastoreVolumeName_InvalidDatastore",
                     "datastore",
                     ((VIObject)datastore).Name);
               }

               // The datastore must be writable before its name is used.
               SharedParameterHelper.AssertDatastoreIsWritable(info, _client);
               ret = StorageServiceImpl.EncodeDatastoreName(((VIObject)datastore).Name);
            }
         }
         else
         {
            DatastoreSummary defaultDatastore = GetAccessibleDatastoreFromConfigTarget(configTarget);
            if (defaultDatastore != null)
            {
               ret = defaultDatastore.Name;
            }
         }

         // The volume-name formatting is applied only to a non-empty name, so an empty result
         // stays empty.
         if (!string.IsNullOrEmpty(ret))
         {
            ret = FormattingHelper.GetVolumeName(ret);
         }

         return ret;
      }

      public TaskInterop NewVM(TemplateInterop template, VMHostInterop vmHost, string name,
         VIContainerInterop resourceContainer, FolderInterop location, StorageResourceInterop datastore,
         VirtualDiskStorageFormat? diskStorageFormat, OSCustomizationSpecInterop customization, bool allowNested, bool isRequestedAsync, string description,
         HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, DrsAutomationLevel? drsAutomationLevel,
         AdvancedOption[] options)
      {
         // Customization is validated first, so a bad spec fails before the container is refreshed
         // or any connectivity check is made.
         TryValidateCustomization(template.Id, customization);

         if (resourceContainer == null)
         {
            throw new ArgumentNullException("resourceContainer");
         }

         // Ensure that the resource container is up to date (only guaranteed to have id and name)
         resourceContainer = (VIContainerInterop)_client.MoService.GetMoById(resourceContainer.Id);
         
         // A host cannot be given both as vmHost and as the resource container.
         if (vmHost != null && resourceContainer is VMHostInterop)
         {
            throw ExceptionHelper.NewInvalidArgument(
               "ViCore_VmServiceImpl_CloneVm_TwoHostsPassedAsArguments",
               "vmHost");
         }

         _client.ConnectivityService.TryVerifyIsConnected();

         // The Storage DRS options are validated against the storage choice before any placement
         // is resolved.
         ValidateStorageDrsParameters(options, datastore);

         ComputeResourceImpl computeResource = ResolveToComputeResource(resourceContainer);

         // Resource pools and vApps are used directly as the target container. A cluster or host
         // is replaced by its root resource pool.
         string containerMoId;
         if (resourceContainer is ResourcePoolInterop ||
             resourceContainer is VAppInterop)
         {
            containerMoId = resourceContainer.Id;
         }
         else
         {
            // In this overload of the method, the resource container can only be a compute resource or host. 
            // The vm will be created in the resource pool of the compute resource (or host).
            var rootResourcePool = _client.ComputeResourceService.GetRootResourcePool(computeResource);
            containerMoId = rootResourcePool.Id;
         }

         // An explicit vmHost takes precedence. Otherwise the container is used only if it is
         // itself a host, so host may stay null for clusters, pools and vApps.
         VMHostInterop host = vmHost ?? resourceContainer as VMHostInterop;

         // location is passed by ref and may be replaced based on the container, so it must not be
         // cached before this call.
         AdjustLocation(
            ref location,
            (InventoryItemImpl)resourceContainer);

         ConfigTarget configTarget = _client.ComputeResourceService.TryGetConfigTarget(computeResource, host);

         // When storage is neither null nor a Datastore (a datastore cluster), datastoreMoId stays
         // null. The placement then comes from the Storage DRS recommendation below.
         string datastoreMoId = null;
         if (datastore == null)
         {
            // With no datastore given, the first accessible datastore of the config target is
            // used. If none exists, the clone spec carries no datastore.
            DatastoreSummary defaultDatastore = GetAccessibleDatastoreFromConfigTarget(configTarget);
            if (defaultDatastore != null)
            {
               datastoreMoId = InteropHelper.ConvertToStringId(defaultDatastore.Datastore);
            }
         }
         else if (datastore is Datastore)
         {
            string containerName = GetTargetContainerFriendlyName(host ?? resourceContainer);
            AssertDatastoreIsAccessibleFromConfigTarget(
               datastore.Id,
               configTarget,
               containerName,
               _client);

            datastoreMoId = datastore.Id;
         }

         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         var templateMoId = InteropHelper.ConvertToMoRef(template.Id);
         var templateVM = new VirtualMachine(vimClient, templateMoId);
         // Config is loaded here because both GenerateCloneSpec and the ChangeSid error path read
         // templateVM.Config.
         templateVM.UpdateViewData("Config");

         VirtualMachineCloneSpec cloneSpec = GenerateCloneSpec(
            templateVM,
            containerMoId,
            host,
            customization,
            datastoreMoId,
            diskStorageFormat,
            description,
            allowNested);

         // If the specified datastore is a datastore cluster, a Storage DRS recommendation is applied for the clone.
         ManagedObjectReference clonedVmMoRef;
         try
         {
            if (datastore is DatastoreCluster)
            {
               clonedVmMoRef = GenerateAndApplySdrsRecommendation(location, name, cloneSpec, datastore,
                  template.Id, templateVM, options, diskStorageFormat);
            }
            else
            {
               // The name is encoded before it is sent to the server.
               clonedVmMoRef = templateVM.CloneVM_Task(InteropHelper.ConvertToMoRef(location.Id), MoServiceImpl.EncodeViName(name), cloneSpec);
            }
         }
         catch (Exception ex)
         {
            // A customization spec with ChangeSID=false was passed
            if (ex.Message.ToLower().Contains("changesid"))
            {
               string osName = templateVM.Config.GuestFullName;
               throw SdkExceptionHelper.CreateClientSideException(
                  "Client20_VmHostServiceImpl_CustomizeVM_ChangeSid",
                  ErrorCategory.InvalidArgument,
                  null,
                  null,
                  typeof(VimException),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId,
                  osName);
            }

            throw _client.ErrorService.ConvertRawServerException(
               "Client20_VMServiceImpl_NewVM_ViError",
               ex);
         }            

         // Get the Task ID from the MoRef.
         string taskId = _client.MoService.MoRefToUid(clonedVmMoRef, "Task");
         TaskInterop task = _client.TaskService.GetTaskById(taskId, (CmdletTaskInfo)null);

         // The clone task is wrapped only when at least one HA or DRS setting is given. Otherwise
         // the raw server task is returned as is.
         if (haRestartPriority.HasValue ||
            haIsolationResponse.HasValue ||
            drsAutomationLevel.HasValue)
         {
            TaskInterop currentTask = task;

            TaskCompletedCallback taskCompletedCallback = (taskObject, taskResult) =>
                             {
                                var vm = (VirtualMachineImpl)taskResult;
                                try
                                {
                                   _dasDrsHelper.ConfigureVmDasAndDrs(vm.Id,
                                      vm.ParentClusterId,
                                      haRestartPriority,
                                      haIsolationResponse,
                                      drsAutomationLevel,
                                      allowInheritedSettings: true);
                                }
                                catch (VimException ex)
                                {
                                   // A failure to apply HA or DRS settings is recorded as a
                                   // non-terminating error, so the cloned machine is still
                                   // returned.
                                   taskObject.NonTerminatingErrorList.Add(ex);
                                }

                                // The result is rebuilt from the Uid rather than returning the
                                // task's object.
                                return new VirtualMachineImpl(vm.Uid);
                             };

            task = ClientSideTaskImpl.Run(
               null, // No description so it will be automatically generated.
               currentTask, // Wait for the CloneVM task to complete.
               null, // No explicit timeout, so the client default timeout is used.
               taskCompletedCallback
            );
         }

         return task;
      }

      /// <summary>
      /// Rejects a customization spec with ChangeSid set to false before any server work starts.
      /// The same condition is caught again after the clone call by matching the error message
      /// text.
      /// </summary>
      private void TryValidateCustomization(string vmId, OSCustomizationSpec osCustomizationSpec)
      {
         // There is a well known user error if the OSCustomizationSpec selected has ChangeSid=false.        
         if (osCustomizationSpec == null)
         {
            return;
         }

         ViCoreServiceInterop viCoreService = ViCoreServiceFactory.ViCoreService;
         // Brackets in the spec id are escaped with the PowerShell backtick so the lookup matches
         // them literally instead of as a character set. For example, "spec[1]" becomes
         // "spec`[1`]".
         string[] escapedOSCustomizationSpecIds = 
         { 
            osCustomizationSpec.Id.Replace("[", "`[").Replace("]", "`]")
         };
         // Index 0 assumes the lookup returns at least one spec for the escaped id.
         OSCustomizationSpecInterop osCustomizationSpecCopy = viCoreService.GetOSCustomizationSpec(
            escapedOSCustomizationSpecIds, null, null, _client)[0];

         var virtualMachine = new VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vmId));
         virtualMachine.UpdateViewData("Config.GuestId","Config.GuestFullName");
         string osFamily = virtualMachine.Config.GuestId;
         string osName = virtualMachine.Config.GuestFullName;
         // The ChangeSid check applies only to guest ids that do not start with "winNet" or
         // "winXP". A null guest id skips it, so a machine with no reported guest is never
         // rejected here.
         if (osFamily != null
            && !osFamily.StartsWith("winNet")
            && !osFamily.StartsWith("winXP"))
         {
            // A null ChangeSid counts as acceptable. Only an explicit false raises the error.
            if (osCustomizationSpecCopy.ChangeSid != null && !osCustomizationSpecCopy.ChangeSid.Value)
            {
               throw ExceptionHelper.NewInvalidArgument(
                  "ViCore_VmServiceImpl_TryValidateCustomization",
                  "OSCustomizationSpec",
                  osName);
            }
         }
      }

      public TaskInterop RegisterVM(string vmFilePath, string name, string description,
        FolderInterop location, VIContainerInterop resourceContainer, VMHostInterop vmHost,
        HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse,
        DrsAutomationLevel? drsAutomationLevel, bool isRequestedAsync)
      {
         if (resourceContainer == null)
         {
            throw new ArgumentNullException("resourceContainer");
         }

         // Ensure that the resource container is up to date (only guaranteed to have id and name)
         resourceContainer = (VIContainerInterop)_client.MoService.GetMoById(resourceContainer.Id);

         if (vmHost != null && resourceContainer is VMHostInterop)
         {
            throw ExceptionHelper.NewInvalidArgument(
               "ViCore_VmServiceImpl_CloneVm_TwoHostsPassedAsArguments",
               "vmHost");
         }

         _client.ConnectivityService.TryVerifyIsConnected();
               
         AdjustLocation(ref location, (InventoryItemImpl)resourceContainer);
         // Name uniqueness is checked only when a name is given, and only against the adjusted
         // location.
         if (!string.IsNullOrEmpty(name))
         {
            _validator.TryValidateUniqieVmName(name, location);
         }

         // The vmx file is sufficient to register a VM. No further
         // validation needs to be done for the query params.

         ComputeResourceImpl computeResource = ResolveToComputeResource(resourceContainer);


         // A resource-pool container is used directly. Any other container falls back to the root
         // pool of its compute resource.
         ResourcePoolInterop resourcePool = resourceContainer as ResourcePoolInterop ??
                                         _client.ComputeResourceService.GetRootResourcePool(computeResource);

         // host can be null
         VMHostInterop host = vmHost ?? resourceContainer as VMHostInterop;

         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         var locationfolder = new Folder(vimClient, InteropHelper.ConvertToMoRef(location.Id));
         var resourcepool = InteropHelper.ConvertToMoRef(resourcePool.Id);
         MoRef registerTask;
         // Inside this scope a VimException is terminating, so the path check below stops the
         // cmdlet.
         using (var ignoreEx = new ErrorCallbackScope(new StandardErrorCallback()
            .SetTerminatingType(typeof(VimException))))
         {
            string vmxFileName = DatastorePathHelper.GetFilename(vmFilePath);
            // The extension comparison is case-sensitive. "[ds1] vm/vm.vmx" passes, while "vm.VMX"
            // or a path that ends in a folder is rejected.
            if (string.IsNullOrEmpty(vmxFileName) || Path.GetExtension(vmxFileName) != ".vmx")
            {
               throw ExceptionHelper.NewInvalidArgument("Client20_VMServiceImpl_RegisterVM_InvalidVmFilePath", "VMFilePath", vmFilePath);
            }
         }

         try
         {
            // the 'name' arg contains "slug" name (non encoded) if no new name is requested
            // or the actual new name that will be assigned to the registerd VM. The point is
            // that the last but one arg is not the VMX path but rather just the name (not encoded)
            // that should be part of the VMX path. The VC will encode it which is not what we want.
            registerTask = locationfolder.RegisterVM_Task(
               vmFilePath, // name of file
               name,// name of entity
               false,        // no template conversion param
               resourcepool, // where to run
               host == null ? null :
                  InteropHelper.ConvertToMoRef(host.Id));   // default host
         }
         catch (Exception ex)
         {
            // vm files are located in a non-existing or non-accessible directory
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_VmServiceImpl_RegisterVM_ViError", ex);
         }

         // Get the Task ID from the MoRef.
         var taskProvider = new CmdletTaskInfoProvider(
             param0 =>
             new CmdletTaskInfoImpl(CmdletTaskNameListViCore.REGISTER_VM,
                isRequestedAsync));
         // The task id is the connection id with a "Task" RDN appended from the server task
         // reference. This ties the task to the connection that started it.
         string taskId =  DistinguishedName.AppendRdn(
            _client.ConnectionId,
            "Task",
            InteropHelper.ConvertToStringId(registerTask));
         TaskInterop listTask = _client.TaskService.GetTaskById(taskId, taskProvider);

         // Create a client-side task, which waits for the result of the Register VM task from the VC side and 
         // then executes update VM task, if more info is set.
         TaskInterop updateTask = ClientSideTaskImpl.Run(
            null, // No description so it will be automatically generated.
            listTask, // Wait for the RegisterVM task to complete.
            null, // No explicit timeout, so the client default timeout is used.
            (taskObject, taskResult) =>
            {
               var newVm = (VirtualMachineImpl)taskResult;
               // Create a re-register task in case of local VMs or update description for both
               // re-register task on local and shared VMs. As description is not populated in VMX on
               // the server, we need to send update task on shared VMs as well.
               TaskInterop reconfigTask;
               // Any exception is terminating while the update task is created.
               using (var ignoreEx = new ErrorCallbackScope(new StandardErrorCallback()
                  .SetTerminatingType(typeof(Exception))))
               {
                  reconfigTask = _updateHelper.UpdateVmAsync(newVm,
                     null,
                     description,
                     null,
                     null,
                     null,
                     null, // no need to validate guestId, because it is already set
                     null,
                     false,
                     isRequestedAsync, null, null, null, false, null, null);
               }

               // Wait until the reconfigTask completes. If the register failed, this
               // will propogate the registration exception to the user.
               using (ErrorCallbackScope.CreateTerminatingScope())
               {
                  // Waiting here makes the HA/DRS configuration and cache invalidation run only
                  // after the reconfigure (and so the registration) has completed.
                  _client.TaskService.WaitForTask(reconfigTask, ExceptionHelper.ErrorReportingProgressCallback);
               }
               _dasDrsHelper.ConfigureVmDasAndDrs(newVm.Id, newVm.ParentClusterId,
                  haRestartPriority, haIsolationResponse, drsAutomationLevel, allowInheritedSettings: true);

               // Invalidate the cache to get a precize view - in case the action is changing
               // properties of built-in PropertyCollectors, like the parent folder
               _client.MoCacheService.InvalidateCacheByType(
                  new[] { typeof(VirtualMachineInterop) });

               return new VirtualMachineImpl(newVm.Uid);
            });

         return updateTask;
      }

      public TaskInterop CloneVm(string name, string description,
        VMHostInterop host, ResourcePoolInterop resourcePool, VAppInterop vApp, FolderInterop location,
        StorageResourceInterop storage, VirtualDiskStorageFormat? diskStorageFormat, OSCustomizationSpecInterop spec,
        bool runAsync, VirtualMachineInterop vm, AdvancedOption[] options)
      {
         // A resource pool and a vApp are mutually exclusive.
         if ((resourcePool != null) && (vApp != null))
         {
            throw new InvalidArgument(
               "Client20_VMServiceImpl_RegisterVM_BothRPAndVAppSpecified",
               ErrorCategory.InvalidArgument,
               Resources.Strings.Client20_VMServiceImpl_NewVM_BothRPAndVAppSpecified,
               VimExceptionSeverity.Error,
               null,
               null,
               null,
               _client.ConnectionId,
               null,
               null,
               null);
         }

         // If we have either a vApp or a resourcepool, the container is this,
         // and the vmhost is null
         VIContainerInterop container = null;
         if (resourcePool != null)
         {
            container = resourcePool;
         }
         else if (vApp != null)
         {
            container = vApp;
         }
         // With a pool or vApp, that becomes the container and host is kept as vmHost. With only a
         // host, the host becomes the container and vmHost is null. With none of them, both are
         // null.
         var vmHost = (container != null) ? host : null;
         container = (container != null) ? container : host;
         
         return CloneVm(name, description, vmHost, container, location, storage, diskStorageFormat, spec, runAsync, vm, options, false, null);
      }

      private TaskInterop GetCloneVmResult(MoRef taskMoRef)
      {
         // Built the same way as the RegisterVM task id: connection id plus a "Task" RDN.
         string taskId = DistinguishedName.AppendRdn(_client.ConnectionId,
            "Task",
            InteropHelper.ConvertToStringId(taskMoRef));

         // Determine if the task is requested as async
         var taskProvider = new CmdletTaskInfoProvider(
               param0 =>
                               new CmdletTaskInfoImpl(CmdletTaskNameListViCore.NEW_VM, false));
         TaskInterop task = _client.TaskService.GetTaskById(taskId, taskProvider);

         return task;
      }

      private VirtualMachineCloneSpec GetCloneSpec(VirtualMachine sourceVM, VMHostInterop host, string resourcePoolId,
        CustomizationSpecItem specItem, VirtualDiskStorageFormat? diskStorageFormat,
        StorageResourceInterop storage, ConfigTarget configTarget, string description,
        bool linkedClone, Snapshot referenceSnapshot)
      {
         var cloneSpec = new VirtualMachineCloneSpec();

         if (specItem != null)
         {
            cloneSpec.Customization = specItem.Spec;
         }

         cloneSpec.Location = new VirtualMachineRelocateSpec();

         if (host != null)
         {
            cloneSpec.Location.Host = InteropHelper.ConvertToMoRef(host.Id);
         }

         // The pool is always set, while the host is set only when one is given.
         cloneSpec.Location.Pool = InteropHelper.ConvertToMoRef(resourcePoolId);

         // Storage that is not a Datastore leaves Location.Datastore unset.
         if (storage == null)
         {
 DatastoreSummary defaultDatastore = GetAccessibleDatastoreFromConfigTarget(configTarget);
            if (defaultDatastore != null)
            {
               cloneSpec.Location.Datastore = defaultDatastore.Datastore;
            }
         }
         else if (storage is Datastore)
         {
            cloneSpec.Location.Datastore = InteropHelper.ConvertToMoRef(storage.Id);
         }

         if (diskStorageFormat != null)
         {
            // The target datastore passed here may be null when no default datastore was found.
            InitDiskStorageFormat(
               sourceVM,
               (VirtualDiskStorageFormat)diskStorageFormat,
               cloneSpec.Location.Datastore,
               cloneSpec);
         }

         if (linkedClone)
         {
            // if we are doing a linked clone set the flags appropriately and specify the snapshot to use
            cloneSpec.Snapshot = InteropHelper.ConvertToMoRef(referenceSnapshot.Id);
            cloneSpec.Location.DiskMoveType =
               (VirtualMachineRelocateDiskMoveOptions.createNewChildDiskBacking).ToString();
         }

         // Create a clone configuration spec that sets the description of the new VM.
         // By default the Description of the template is passed for the clone.
         cloneSpec.Config = new VirtualMachineConfigSpec();
         // The annotation is set to the given description as is, including when it is null.
         cloneSpec.Config.Annotation = description;

         return cloneSpec;
      }
   }
}
