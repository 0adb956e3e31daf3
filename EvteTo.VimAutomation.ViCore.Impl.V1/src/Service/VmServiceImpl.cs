/*
 * Implements the virtual machine service: it reads and answers pending VM questions, clones and
 * creates virtual machines, removes or unregisters VMs and templates, moves templates, and looks
 * up guest OS descriptors. Each operation turns interop ids into server object views through
 * InteropHelper and calls the matching server method. Server task references are wrapped into
 * TaskInterop objects by the task service, and follow-up work is chained as client side tasks. Raw
 * server errors are converted by the client's error service. The connected client, the validator
 * and the helpers are created once in the constructor and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management.Automation;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using ResourceHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper;
using LocalizableStrings = EvteTo.VimAutomation.ViCore.Impl.Resources.Strings;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using VimExceptionSeverity = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity;
using ManagedObjectNotFound = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound;
using NoPermission = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.NoPermission;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl : VmService
   {
      #region Private Members

      /// <summary>
      /// Connected VIM client.
      /// </summary>
      private readonly VimClient _client;

      /// <summary>
      /// Checks VM names, memory sizes and guest ids before any server call is made; the same
      /// instance is handed to the update helper.
      /// </summary>
      private VmValidator _validator;
      private VmUpdateHelper _updateHelper;
      private VmDasDrsHelper _dasDrsHelper;

      /// <summary>
      /// A new helper bound to _client is built on every read of this property, so nothing is
      /// cached between uses.
      /// </summary>
      private VmRelocationHelper VmRelocationHelper
      {
         [DebuggerStepThrough]
         get
         {
            var vmMoveHelper = new VmRelocationHelper(_client);
            return vmMoveHelper;
         }
      }
      
      #endregion

      #region Constructors

      /// <summary>
      /// The DAS/DRS helper and the validator must be created before the update helper, because it
      /// receives both as constructor arguments.
      /// </summary>
      public VmServiceImpl(VimClient client)
      {
         _client = client;
         _dasDrsHelper = new VmDasDrsHelper(client);
         _validator = new VmValidator(client);
         _updateHelper = new VmUpdateHelper(client, _validator, _dasDrsHelper);
      }

      #endregion

      #region VM Question related methods

      /// <summary>
      /// A null machine gives a null uid, which the overload below treats as a request for the
      /// questions of every VM.
      /// </summary>
      public VMQuestionInterop[] GetVMQuestion(VirtualMachineInterop machine, string questionText, string questionId)
      {
         string vmUid = (machine == null) ? null : machine.Uid;
         return GetVMQuestion(vmUid, questionText, questionId);
      }

      /// <summary>
      /// Fetches only the runtime question of one VM, or of all VMs when vmUid is null or empty. It
      /// wraps each pending question, then narrows the list by case-insensitive wildcard patterns
      /// on text and on id. A null filter is skipped; when both are given, a question must match
      /// both.
      /// </summary>
      public VMQuestionInterop[] GetVMQuestion(string vmUid, string questionText, string questionId)
      {
         EvteTo.Vim.VimClient connection = _client.ConnectivityService.ViNetClient;
         List<EvteTo.Vim.VirtualMachine> vmList = new List<EvteTo.Vim.VirtualMachine>();
         try
         {
            if (string.IsNullOrEmpty(vmUid))
            {
               // Means that we should return the question of every VM
               vmList = CommonUtil.DowncastList<EvteTo.Vim.EntityViewBase, EvteTo.Vim.VirtualMachine>(connection.FindEntityViews(typeof(EvteTo.Vim.VirtualMachine), null, null, new[] { "runtime.question" }));
            }
            else
            {
               // Retrieve only one specific VM whose machine.Uid has been passed as argument
               EvteTo.Vim.VirtualMachine vm = new EvteTo.Vim.VirtualMachine(connection, InteropHelper.ConvertUidToMoRef(vmUid));
               // Only the runtime.question property is loaded, which keeps the server round trip
               // small.
               vm.UpdateViewData(new string[] { "runtime.question" });
               vmList.Add(vm);
            }
         }
         catch (Exception ex)
         {
            // Any failure while listing or loading, including a uid that cannot be turned into a
            // reference, is reported under this one error id.
            throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_GetVMQuestion_ViError", ex);
         }
         // VMs with no runtime data or no pending question contribute nothing, so an empty array
         // is a normal result.
         List<VMQuestionInterop> resultQuestionList = new List<VMQuestionInterop>();
         // Process the retrieved VM list
         foreach (EvteTo.Vim.VirtualMachine vm in vmList)
         {
            // Filter the results
            if (vm.Runtime != null && vm.Runtime.Question != null)
            {
               // The question keeps the string id of its VM, which SetVMQuestion later uses to
               // find the VM again.
               resultQuestionList.Add(new VMQuestionImpl(_client, InteropHelper.ConvertToStringId(vm.MoRef), vm.Runtime.Question));
            }
         }

         if (questionText != null)
         {
            // For example, the pattern "*disk*" keeps a question whose text is "The Disk is full",
            // because case is ignored.
            WildcardPattern textPattern = new WildcardPattern(questionText, WildcardOptions.Compiled | WildcardOptions.IgnoreCase);
            // Walking backwards means RemoveAt never shifts an item that has not been checked yet.
            // With three items, removing index 2 and then index 1 leaves index 0 untouched.
            for (int i = resultQuestionList.Count - 1; i >= 0; i--)
            {
               if (!textPattern.IsMatch(resultQuestionList[i].Text))
               {
                  resultQuestionList.RemoveAt(i);
               }
            }
         }
         if (questionId != null)
         {
            // Runs on whatever the text filter left behind, so a question survives only if both
            // patterns match.
            WildcardPattern idPattern = new WildcardPattern(questionId, WildcardOptions.Compiled | WildcardOptions.IgnoreCase);
            for (int i = resultQuestionList.Count - 1; i >= 0; i--)
            {
               if (!idPattern.IsMatch(resultQuestionList[i].QuestionId))
               {
                  resultQuestionList.RemoveAt(i);
               }
            }
         }

         return resultQuestionList.ToArray();
      }
      /// <summary>
      /// Answers a pending question on its VM. Both arguments are required; the VM must still exist
      /// and the question must still be pending before the answer is sent.
      /// </summary>
      public void SetVMQuestion(VMQuestionInterop question, VMQuestionOptionInterop option)
      {
         if (question == null)
         {
            throw new ArgumentNullException("question");
         }

         if (option == null)
         {
            throw new ArgumentNullException("option");
         }

         // The VM is resolved from the id stored in the question, and a missing VM is reported as
         // not found before any server call.
         VirtualMachineInterop vm = _client.MoService.GetMoById<VirtualMachineInterop>(question.VMId);
         if (vm == null)
         {
            throw new ManagedObjectNotFound("Client20_VmServiceImpl_SetVMQuestion_Vm_Not_Found", ErrorCategory.ObjectNotFound, LocalizableStrings.Client20_VmServiceImpl_SetVMQuestion_Vm_Not_Found, VimExceptionSeverity.Persistent, null, null, null, _client.ConnectionId, null, null, question.VMId);
         }

         VMQuestion[] questions = null;
         try
         {
            // Re-reading the question confirms it is still pending; its text and id are escaped so
            // they are matched literally rather than as wildcard patterns. A null text matches any.
            questions = GetVMQuestion(vm, question.Text == null ? null : WildcardPattern.Escape(question.Text), WildcardPattern.Escape(question.QuestionId));
            // An empty result means the question is no longer pending on that VM, for example
            // because it has already been answered.
            if (questions.Length < 1)
            {
               throw new ManagedObjectNotFound("Client20_VmServiceImpl_SetVMQuestion_Question_Not_Found",
                  ErrorCategory.ObjectNotFound, LocalizableStrings.Client20_VmServiceImpl_SetVMQuestion_Question_Not_Found,
                  VimExceptionSeverity.Persistent, null, null, null, _client.ConnectionId, null, null, question.QuestionId);
            }
            var vimVirtualMachine = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vm.Id));
            // The server takes the chosen option as a string, so the numeric option id is
            // converted with ToString.
            vimVirtualMachine.AnswerVM(question.QuestionId, option.OptionId.ToString());
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_SetVMQuestion_AnswerVM_Error", ex);
         }
      }

      #endregion

      #region VM Private methods

      /// <summary>
      /// Clones vm into the given folder and resource container. It validates the customization,
      /// container, host and name, then resolves the compute resource, the target pool and the
      /// config target. It checks that a plain datastore is reachable, builds the clone spec, and
      /// clones either directly or through a Storage DRS recommendation when the storage is a
      /// datastore cluster. The server task is returned wrapped as a TaskInterop.
      /// </summary>
      public TaskInterop CloneVm(string name, string description, VMHostInterop vmHost,
         VIContainerInterop resourceContainer, FolderInterop location, StorageResourceInterop storage,
         VirtualDiskStorageFormat? diskStorageFormat, EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization.OSCustomizationSpecInterop spec,
         bool runAsync, VirtualMachineInterop vm, AdvancedOption[] options, bool linkedClone,
         EvteTo.VimAutomation.ViCore.Types.V1.VM.Snapshot referenceSnapshot)
      {
         // The customization spec is checked against the source VM first, so a bad spec fails
         // before any container lookup.
         TryValidateCustomization(vm.Id, spec);

         if (resourceContainer == null)
         {
            throw new ArgumentNullException("resourceContainer");
         }
         // The container is re-read by id so that it is the full inventory object; the casts to
         // InventoryItemImpl below depend on this.
         resourceContainer = (VIContainerInterop) _client.MoService.GetMoById(resourceContainer.Id);
         // A host given both as vmHost and as the container is rejected, since the code could not
         // tell which one to use.
         if (vmHost != null && resourceContainer is VMHostInterop )
         {
            throw ExceptionHelper.NewInvalidArgument(
               "ViCore_VmServiceImpl_CloneVm_TwoHostsPassedAsArguments", "vmHost");
         }
         // Get the VMHost based on the resourceContainer.
         var host = vmHost ?? resourceContainer as VMHostInterop;

         // Passed by ref because AdjustLocation may replace the folder based on the container.
         AdjustLocation(ref location, (InventoryItemImpl) resourceContainer);

         // The unique-name check runs only when a name is given, and it is scoped to the possibly
         // adjusted location.
         if (!string.IsNullOrEmpty(name))
         {
             _validator.TryValidateUniqieVmName(name, location);
         }

         var computeResource = ResolveToComputeResource(resourceContainer);

         // A resource pool or vApp is used directly as the target. A host or cluster is replaced
         // by the root resource pool of its compute resource.
         string containerId;
         if (resourceContainer is ResourcePoolInterop || resourceContainer is VAppInterop)
         {
            containerId = resourceContainer.Id;
         }
         else
         {
             var rootResourcePool = _client.ComputeResourceService.GetRootResourcePool(computeResource);
            containerId = rootResourcePool.Id;
         }

         // The config target describes what the compute resource, or the specific host when one is
         // known, can reach; it feeds both the datastore check and the clone spec.
         var configTarget = _client.ComputeResourceService.TryGetConfigTarget(computeResource, host);
         var specItem = GetSpecItem(spec);

         // validate that the datastore is accessible.
         if (storage != null && storage is EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore)
         {
             // When no host is known, the error message names the container instead.
             var parentResourceContainer = host ?? resourceContainer;
             var parentName = GetTargetContainerFriendlyName(parentResourceContainer);
             AssertDatastoreIsAccessibleFromConfigTarget(storage.Id, configTarget, parentName, _client);
         }

         EvteTo.Vim.VirtualMachine vimVm = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient,
                                                          InteropHelper.ConvertToMoRef(vm.Id));
         // The source VM's Config is loaded here because the clone spec is built from it.
         vimVm.UpdateViewData(new string[] { "Config" });

         VirtualMachineCloneSpec cloneSpec = GetCloneSpec(vimVm, host, containerId, specItem, diskStorageFormat,
            storage, configTarget, description, linkedClone, referenceSnapshot);

         // Perform the clone operation.
         ManagedObjectReference moRef;

         try
         {
            // A datastore cluster must have Storage DRS enabled; placement then comes from an
            // applied recommendation instead of a direct clone call.
            var storageCluster = storage as DatastoreCluster;
            if (storageCluster != null)
            {
               AssertStorageDrsEnabled(storageCluster);
               moRef = GenerateAndApplySdrsRecommendation(location, name, cloneSpec, storage, vm.Id, vimVm, options, diskStorageFormat);
            }
            else
            {
               moRef = vimVm.CloneVM_Task(InteropHelper.ConvertToMoRef(location.Id), name, cloneSpec);
            }
         }
         catch (global::EvteTo.Vim.VimException ex)
         {
            // The match is done on the lower-cased message, so any casing of "changesid" maps to a
            // client-side customization error that carries the guest OS full name.
            if (ex.Message.ToLower().Contains("changesid"))
            {
                   throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("Client20_VmHostServiceImpl_CustomizeVM_ChangeSid", ErrorCategory.InvalidArgument, null, null, typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException), ResourceHelper.ResourceService, _client.ConnectionId, vm.Guest.OSFullName);
            }

             throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_CloneVm_ViError", ex);
         }
         // The returned reference is either the clone task or the task produced by applying the
         // recommendation.
         TaskInterop task = GetCloneVmResult(moRef);
         return task;
      }

      /// <summary>
      /// Maps a container to the compute resource that owns it. A pool, vApp or host walks up to
      /// its nearest parent of compute resource or cluster type; a cluster is returned as it is;
      /// any other type is rejected as an invalid argument.
      /// </summary>
      private ComputeResourceImpl ResolveToComputeResource(VIContainerInterop container)
      {
         ComputeResourceImpl result;
         if (container is ResourcePoolInterop || container is VAppInterop || container is VMHostInterop)
         {
            result = ((InventoryItemImpl) container).GetNearestParentOfType<ComputeResourceImpl>(
               ComputeResourceImpl.ClassInfo.TypeName, ClusterImpl.ClassInfo.TypeName);
         }
         else if (container is ClusterImpl)
         {
            result = container as ClusterImpl;
         }
         else
         {
            throw ExceptionHelper.NewInvalidArgument("VICore_VmServiceImpl_ResolveToComputeResource", "container");
         }
         return result;
      }

      /// <summary>
      /// Creates a new VM. It validates the container, host, memory, name, CPU count and guest id,
      /// then builds the device list and config spec. Creation goes through Storage DRS, the vApp,
      /// or the folder. The server task is then wrapped in optional customization and in a final
      /// client task that applies HA and DRS settings.
      /// </summary>
      internal TaskInterop NewVM(VMHostInterop vmHost, string name, VIContainerInterop resourceContainer,
         FolderInterop location, StorageResourceInterop datastore, long[] diskSizes, string[] diskPaths,
         VirtualDiskStorageFormat? diskStorageFormat, long memorySize, int cpuCount, bool hasFloppy, bool hasCD, string guestId,
         string alternateGuestName, string[] networks, EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization.OSCustomizationSpecInterop customization,
         bool allowNested, bool isRequestedAsync, string description, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, DrsAutomationLevel? drsAutomationLevel, VMSwapfilePolicy? vmSwapfilePolicy, VMVersion? vmVersion, AdvancedOption[] options, IList<VirtualPortGroupBaseInterop> portgroups)
      {
         #region Client Side Validation
         
         if (resourceContainer == null)
         {
            throw new ArgumentNullException("resourceContainer");
         }
         resourceContainer = (VIContainerInterop)_client.MoService.GetMoById(resourceContainer.Id);

         if (vmHost != null && resourceContainer is VMHostInterop)
         {
            throw ExceptionHelper.NewInvalidArgument(
               "ViCore_VmServiceImpl_CloneVm_TwoHostsPassedAsArguments", "vmHost");
         }

         // Connectivity and memory size are checked before any further server lookups.
         _client.ConnectivityService.TryVerifyIsConnected();
         _validator.TryValidateVmMemorySize(memorySize);

         ComputeResourceImpl computeResource = ResolveToComputeResource(resourceContainer);

         string containerId;
         if (resourceContainer is ResourcePoolInterop || resourceContainer is VAppInterop)
         {
            containerId = resourceContainer.Id;
         }
         else
         {
            ResourcePoolInterop rootResourcePool = _client.ComputeResourceService.GetRootResourcePool(computeResource);
            containerId = rootResourcePool.Id;
         }

         var host = vmHost ?? resourceContainer as VMHostInterop; // Get the VMHost based on the resourceContainer.

         ValidateStorageDrsParameters(options, datastore);

         AdjustLocation(ref location, (InventoryItemImpl)resourceContainer);

         if (!string.IsNullOrEmpty(name))
         {
             _validator.TryValidateUniqieVmName(name, location);
         }

         var configTarget = _client.ComputeResourceService.TryGetConfigTarget(computeResource, host);

         // The requested CPU count is checked against the number of CPUs reported by the config
         // target.
         SharedParameterHelper.TryValidateVmCpuCount(cpuCount, configTarget.NumCpus);

         // The volume name becomes the VM's path on the datastore and is also passed on for
         // placing the disk files.
         var datastoreVolumeName = GetDatastoreVolumeName(configTarget, datastore);
         VirtualMachineConfigOption configOption =
            _client.ComputeResourceService.TryGetVirtualMachineConfigOption(computeResource, host);
         EvteTo.Vim.VirtualDevice controllerPrototype = null;

         // Pick the first IDE controller that has fewer than two devices attached.
         if (configOption != null)
         {
            foreach (EvteTo.Vim.VirtualDevice device in configOption.DefaultDevice)
            {
               if (device is VirtualIDEController)
               {
                  VirtualIDEController controller = (VirtualIDEController)device;
                  // A null device list means the controller has nothing attached yet, so it
                  // qualifies.
                  if (controller.Device == null || controller.Device.Length < 2)
                  {
                     controllerPrototype = device;
                     break;
                  }
               }
            }
         }

         GuestOsDescriptor guestOsDescriptor = null;
         _validator.TryValidateGuestId(guestId, alternateGuestName, configOption.GuestOSDescriptor);
         // The default guest id is applied only after validation has seen the caller's original,
         // possibly empty, value.
         guestId = string.IsNullOrEmpty(guestId)
                      ? VirtualMachineGuestOsIdentifier.winXPProGuest.ToString()
                      : guestId;
         // The match ignores case; the descriptor stays null when no id matches.
         foreach (GuestOsDescriptor guestOsType in configOption.GuestOSDescriptor)
         {
            if (guestOsType.Id.Equals(guestId, StringComparison.OrdinalIgnoreCase))
            {
               guestOsDescriptor = guestOsType;
               break;
            }
         }
         const int SCSI_BUS = 1;
         #endregion

         string datastoreBrowser = TryGetDatastoreBrowser(computeResource);
         List<VirtualDeviceConfigSpec> deviceChanges = GenerateDeviceConfigSpecs(host != null ? host.Id : null, configTarget, datastoreBrowser, 
            datastoreVolumeName, guestOsDescriptor, SCSI_BUS, hasFloppy, hasCD, 
            controllerPrototype, diskSizes, diskStorageFormat, diskPaths, networks, portgroups);

         VirtualMachineFileInfo virtualMachineFileInfo = new VirtualMachineFileInfo();
         virtualMachineFileInfo.VmPathName = datastoreVolumeName;

         VirtualMachineConfigSpec configSpec = new VirtualMachineConfigSpec();
         // The name is encoded with EncodeViName before it is sent to the server.
         configSpec.Name = MoServiceImpl.EncodeViName(name);
         configSpec.Annotation = description;
         configSpec.MemoryMB = memorySize;
         configSpec.NumCPUs = cpuCount;
         configSpec.GuestId = guestId;
         configSpec.AlternateGuestName = alternateGuestName;
         configSpec.Files = virtualMachineFileInfo;
         configSpec.DeviceChange = deviceChanges.ToArray();

         if (vmVersion != null)
         {
            configSpec.Version = VMVersionToApiType(vmVersion.Value);
         }

         // Nested support is written as a single extra config entry, which replaces any
         // ExtraConfig already set on the spec.
         if (allowNested)
         {
            configSpec.ExtraConfig = new OptionValue[1];
            configSpec.ExtraConfig[0] = new OptionValue();
            configSpec.ExtraConfig[0].Key = "vmx.allowNested";
            configSpec.ExtraConfig[0].Value = "true";
         }

         if (vmSwapfilePolicy != null)
         {
            configSpec.SwapPlacement = ComputeResourceServiceImpl.VMSwapfilePolicyToApiType(vmSwapfilePolicy.Value);
         }

         var connection = _client.ConnectivityService.ViNetClient;
         // A vApp creates its children itself, so no folder is needed then. The variable holding
         // the host reference is null when no host is known.
         var folder = resourceContainer is VAppInterop ? null : new EvteTo.Vim.Folder(connection, InteropHelper.ConvertToMoRef(location.Id));
         var parentResourcePool = host != null ? InteropHelper.ConvertToMoRef(host.Id) : null;

         ManagedObjectReference moRef;
         try
         {
            // There are three creation paths: a datastore cluster goes through a Storage DRS
            // recommendation, a vApp container creates a child VM, and anything else is created in
            // the folder under the resolved pool.
            if (datastore is DatastoreCluster)
            {
               moRef = GenerateAndApplySdrsRecommendation(options, datastore, host, name, configSpec, connection, 
                  folder, containerId, diskStorageFormat); 
            }
            else if (resourceContainer is VAppInterop)
            {
               var vApp = resourceContainer as VAppInterop;
               var vimVapp = new global::EvteTo.Vim.VirtualApp(connection, InteropHelper.ConvertToMoRef(vApp.Id));
               moRef = vimVapp.CreateChildVM_Task(configSpec, parentResourcePool);
            }
            else
            {
               moRef = folder.CreateVM_Task(configSpec, InteropHelper.ConvertToMoRef(containerId), parentResourcePool);
            }
         }
         catch (Exception e)
         {
            // A datastore permission failure while no single datastore was chosen, that is none or
            // a cluster, is reported as a need for an explicit datastore. The server error is kept
            // as the inner exception.
            var ex = _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_NewVM_ViError", e);
            var noPermission = ex as NoPermission;
            if (noPermission != null && IsDatastorePermissionError(noPermission))
            {
               if (datastore == null || datastore is DatastoreCluster)
               {
                  ex = ExceptionHelper.NewInvalidArgument("ViCore_VmServiceImpl_NewVM_ExplicitDatastoreRequired",
                                                          "Datastore", ex);
               }
            }
            throw ex;
         }
         // The task uid is built as a distinguished name: the connection id, followed by a Task
         // element holding the server task id.
         var taskId = DistinguishedName.AppendRdn(_client.ConnectionId, "Task", InteropHelper.ConvertToStringId(moRef));

         TaskInterop task;
         // Without customization the caller's task is the server task. With customization, a
         // client side task runs VmCustomizationCallback with the server task instead.
         if (customization == null)
         {
            CmdletTaskInfoProvider cmdletTaskInfoProvider =
               delegate
               {
                  return new CmdletTaskInfoImpl(Interop.V1.Task.CmdletTaskNameListViCore.NEW_VM, isRequestedAsync);
               };
            task = _client.TaskService.GetTaskById(taskId, cmdletTaskInfoProvider);
         }
         else
         {
            CmdletTaskInfoProvider cmdletTaskInfoProvider =
               delegate
                  {
                     return new CmdletTaskInfoImpl(Interop.V1.Task.CmdletTaskNameListViCore.NEW_VM_CUSTOMIZATION, isRequestedAsync);
                  };
            TaskInterop vmTask = _client.TaskService.GetTaskById(taskId, cmdletTaskInfoProvider);
            task =
               ClientSideTaskImpl.Run(null, null,
                  (clientTask, taskResult) => VmCustomizationCallback(vmTask, customization, isRequestedAsync));
         }

         // Apply the HA and DRS settings if necessary.
         TaskInterop resultTask = ClientSideTaskImpl.Run(null, task, null,
                                                         (clientTask, taskResult) =>
                                                         NewVmPostCustomize(taskResult, haRestartPriority,
                                                                            haIsolationResponse, drsAutomationLevel,
                                                                            clientTask));
         // The caller always receives the chained client task, whose result comes from
         // NewVmPostCustomize once the creation, or the customization, task is done.
         return resultTask;
      }
      
      #endregion

      #region Remove and move

      /// <summary>
      /// The guest OS descriptor with the id guestOsId (case-insensitive) among those the host of
      /// vm supports, or null when the host does not know the id.
      /// </summary>
      public GuestOsDescriptor GetVmGuestOsDescriptor(VirtualMachineInterop vm, string guestOsId)
      {
         // Descriptors come from the config option of the VM's current host; a missing option or
         // an empty descriptor list yields null.
         VirtualMachineConfigOption configOption = _client.ComputeResourceService.TryGetHostConfigOption(vm.VMHostId);
         if (configOption == null || configOption.GuestOSDescriptor == null)
         {
            return null;
         }
         foreach (GuestOsDescriptor descriptor in configOption.GuestOSDescriptor)
         {
            if (string.Equals(descriptor.Id, guestOsId, StringComparison.OrdinalIgnoreCase))
            {
               return descriptor;
            }
         }
         return null;
      }

      /// <summary>
      /// Differs from RemoveTemplate only in the task name reported to the cmdlet layer.
      /// </summary>
      public TaskInterop RemoveVM(VirtualMachineInterop vm, bool deletePermanently, bool isRequestedAsync)
      {
         return RemoveVmOrTemplate(vm, deletePermanently, CmdletTaskNameListViCore.REMOVE_VM, isRequestedAsync);
      }

      public TaskInterop RemoveTemplate(TemplateInterop template, bool deletePermanently, bool isRequestedAsync)
      {
         return RemoveVmOrTemplate(template, deletePermanently, CmdletTaskNameListViCore.REMOVE_TEMPLATE, isRequestedAsync);
      }

      /// <summary>
      /// Deleting permanently destroys the machine with its files on the server; otherwise the
      /// machine is only unregistered from the inventory and its files stay on the datastore.
      /// </summary>
      private TaskInterop RemoveVmOrTemplate(EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop item, bool deletePermanently, EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskName taskName, bool isRequestedAsync)
      {
         // Connectivity is checked once, before either removal path runs.
         _client.ConnectivityService.TryVerifyIsConnected();
         if (deletePermanently)
         {
            // Permanent removal is delegated to the generic object removal, tagged with the
            // caller's task name and async flag.
            return _client.MoService.Remove(item,
               cmdletTaskInfoProvider: task => new CmdletTaskInfoImpl(taskName, isRequestedAsync));
         }

         // Templates are handled through the same virtual machine view, using the item's id.
         var view = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(item.Id));
         // Unregistering is synchronous on the server, so it runs inside a client side task.
         return ClientSideTaskImpl.Run(taskName.ToString(), null,
            (clientTask, taskResult) =>
            {
               try
               {
                  view.UnregisterVM();
               }
               catch (Exception ex)
               {
                  throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_RemoveVM_ViError", ex);
               }
               // After unregistering, cached objects of the item's type are dropped so later
               // lookups reflect the removal; the task has no result object.
               _client.MoCacheService.InvalidateCacheByType(new Type[] { item.GetType() });
               return null;
            });
      }

      public TaskInterop MoveTemplate(TemplateInterop template, VIContainerInterop destination, bool isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         // Templates live in the virtual machine folder of a datacenter, so a datacenter
         // destination stands for that folder.
         if (destination is EvteTo.VimAutomation.ViCore.Types.V1.Inventory.Datacenter)
         {
            // Restricts the lookup to folder objects; the "vm" child name selects the datacenter's
            // virtual machine folder, and the first result is used.
            var moveType = new Dictionary<Type, ManagedClassInfo>();
            moveType.Add(FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo);

            destination = new ContainerGetter<FolderInterop>()
               .Get(_client, new List<EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop>(new EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop[] { destination }), false, null, new[] { "vm" }, moveType)
               .CollectStreamToList()[0];
         }

         var folder = new EvteTo.Vim.Folder(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(destination.Id));
         TaskInterop task;
         try
         {
            // The folder move takes an array of references; here it holds just the one template.
            ManagedObjectReference moveTask = folder.MoveIntoFolder_Task(new[] { InteropHelper.ConvertToMoRef(template.Id) });
            // The server task reference is turned into a task uid, and the task is reported under
            // the move-template name.
            task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moveTask, "Task"),
               cmdletTaskInfoProvider: t => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.MOVE_TEMPLATE, isRequestedAsync));
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_MoveTemplate_ViError", ex);
         }

         // Once the move completes, the result is the template re-read at its new place.
         return ClientSideTaskImpl.Run(null, task, null,
            (clientTask, taskResult) => _client.MoService.GetMoById<TemplateInterop>(template.Id));
      }

      #endregion

   }
}
