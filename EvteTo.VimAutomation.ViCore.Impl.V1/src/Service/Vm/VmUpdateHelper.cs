/*
 * Validates and applies changes to an existing virtual machine, or reverts it to a snapshot, and
 * returns the resulting task or inventory item. The main UpdateVm overload validates the
 * arguments, builds one VirtualMachineConfigSpec from those that are set and submits it as a
 * reconfigure task. It then optionally sets cluster HA/DRS overrides, then either upgrades the
 * hardware version or starts guest customization, and optionally marks the VM as a template.
 * UpdateVmAsync runs that same overload inside a client-side task. VmValidator does the argument
 * checks and VmDasDrsHelper does the HA/DRS configuration; all three collaborators are shared
 * through the constructor.
 */
using System;
using System.Web.Services.Protocols;

using EvteTo.VimAutomation.Sdk.Types.V1;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Task;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
   internal class VmUpdateHelper
   {
      private readonly VimClient _client;
      private readonly VmValidator _validator;
      private readonly VmDasDrsHelper _dasDrsHelper;

      public VmUpdateHelper(VimClient client, VmValidator validator, VmDasDrsHelper dasDrsHelper)
      {
         _client = client;
         _validator = validator;
         _dasDrsHelper = dasDrsHelper;
      }

      /// <summary>
      /// Reverts the VM to the given snapshot, passing null for both optional revert arguments. The
      /// returned server task reference is turned into a "Task" UID and wrapped with UPDATE_VM task
      /// info. Only SoapException is converted into a client error here.
      /// </summary>
      public TaskInterop UpdateVm(SnapshotImpl snapshot, Boolean isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();
         try
         {
            var viSnapshot = new VirtualMachineSnapshot(_client.ConnectivityService.ViNetClient, snapshot.MoRef);
            ManagedObjectReference vimTask = viSnapshot.RevertToSnapshot_Task(null, null);
            return _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(vimTask, "Task"), new CmdletTaskInfoImpl(CmdletTaskNameListViCore.UPDATE_VM, isRequestedAsync));
         }
         catch (SoapException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_UpdateVm_Snapshot_ViError", ex);
         }
      }

      public InventoryItemInterop UpdateVm(VirtualMachineImpl vm, String name, String description, Int64? memorySize,
         Int32? cpuCount, String guestId, String alternateGuestName, OSCustomizationSpecImpl customization,
         Boolean allowNested, Boolean isRequestedAsync, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse,
         DrsAutomationLevel? drsAutomationLevel, Boolean toTemplate, VMSwapfilePolicy? vmSwapfilePolicy, VMVersion? version)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         // Memory is validated before anything is sent to the server, so an out-of-range size
         // aborts the whole update.
         if (memorySize != null)
         {
            _validator.TryValidateVmMemorySize(memorySize.Value);
         }

         if (cpuCount != null)
         {
            // CPU count is checked against the host's NumCpus, but any exception from the host
            // lookup or from the check is discarded, so the requested count is still placed in the
            // spec.
            try
            {
               var hostConfigTarget = _client.ComputeResourceService.TryGetViNetHostConfigTarget(vm.VMHostId);
               SharedParameterHelper.TryValidateVmCpuCount(cpuCount.Value, hostConfigTarget.NumCpus);
            }
            catch
            {
            }
         }

         var spec = new VirtualMachineConfigSpec();
         // A null or empty name leaves the VM name unchanged; a non-empty name is encoded before
         // it is sent.
         if (!String.IsNullOrEmpty(name))
         {
            spec.Name = MoServiceImpl.EncodeViName(name);
         }
         if (description != null)
         {
            spec.Annotation = description;
         }
         // Zero or negative memory and CPU values are not placed in the spec, so they leave the
         // current values unchanged.
         if (memorySize != null && memorySize > 0)
         {
            spec.MemoryMB = memorySize.Value;
         }
         if (cpuCount != null && cpuCount > 0)
         {
            spec.NumCPUs = cpuCount.Value;
         }
         // Either guest field alone triggers the host config option lookup and validation. Both
         // fields are then assigned, even if one of them is empty.
         if(!String.IsNullOrEmpty(guestId) || !String.IsNullOrEmpty(alternateGuestName))
         {
            VirtualMachineConfigOption cfg = _client.ComputeResourceService.TryGetHostConfigOption(vm.VMHostId);
            _validator.TryValidateGuestId(guestId, alternateGuestName, cfg.GuestOSDescriptor);
            spec.GuestId = guestId;
            spec.AlternateGuestName = alternateGuestName;
         }
         // When allowNested is false, no ExtraConfig entry is sent at all.
         if (allowNested)
         {
            spec.ExtraConfig = new OptionValue[1];
            spec.ExtraConfig[0] = new OptionValue();
            spec.ExtraConfig[0].Key = "vmx.allowNested";
            spec.ExtraConfig[0].Value = "true";
         }
         if (vmSwapfilePolicy != null)
         {
            spec.SwapPlacement = ComputeResourceServiceImpl.VMSwapfilePolicyToApiType((VMSwapfilePolicy)vmSwapfilePolicy);
         }

         var viNetClient = _client.ConnectivityService.ViNetClient;
         var viNetObject = new EvteTo.Vim.VirtualMachine(viNetClient, vm.MoRef);

         // The connection state is refreshed and checked only after the spec is built, just before
         // the reconfigure task is submitted.
         _validator.TryValidateVmConnectionState(viNetObject);

         ManagedObjectReference vimTask;
         try
         {
            vimTask = viNetObject.ReconfigVM_Task(spec);
         }
         catch (Exception ex)
         {
            // Every exception from submitting the reconfigure task, not only SOAP faults, is
            // converted into a client error.
            throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_NewVM_ViError", ex);
         }

         var taskInfo = new CmdletTaskInfoImpl(CmdletTaskNameListViCore.UPDATE_VM, isRequestedAsync);
         // The task id is a distinguished name under this connection, built from the server task
         // reference.
         var taskId = DistinguishedName.AppendRdn(_client.ConnectionId, "Task", InteropHelper.ConvertToStringId(vimTask));
         var task = _client.TaskService.GetTaskById(taskId, taskInfo);
         _client.VmService.WatchForVmQuestions(task, vm, taskInfo);

         // HA/DRS settings are applied only if at least one of the three is given, using the VM's
         // parent cluster reference.
         if (haRestartPriority != null || haIsolationResponse != null || drsAutomationLevel != null)
         {
            var vmParentClusterMoRef = InteropHelper.ConvertToStringId(GetVmParentClusterMoRef(vm));
            _dasDrsHelper.ConfigureVmDasAndDrs(vm.Id, vmParentClusterMoRef, haRestartPriority, haIsolationResponse, drsAutomationLevel, false);
         }

         // The hardware version upgrade runs only when there is no customization spec. When a spec
         // is given, the version argument is ignored.
         if (null == customization)
         {
            if (version != null)
            {
               //only if no customization
               try
               {
                  // The upgrade task reuses the same taskInfo as the reconfigure task and is also
                  // watched for VM questions.
                  var vimTaskUpgradeVM = viNetObject.UpgradeVM_Task(VmServiceImpl.VMVersionToApiType((VMVersion)version));
                  var upgradeTaskId = DistinguishedName.AppendRdn(_client.ConnectionId, "Task", InteropHelper.ConvertToStringId(vimTaskUpgradeVM));
                  var upgradeTask = _client.TaskService.GetTaskById(upgradeTaskId, taskInfo);
                  _client.VmService.WatchForVmQuestions(upgradeTask, vm, taskInfo);
               }
               catch (Exception ex)
               {
                  throw _client.ErrorService.ConvertRawServerException("Client20_VMServiceImpl_UpdateVM_UpgradeVM_ViError", ex);
               }
               // Cached VirtualMachine objects are dropped after the upgrade is submitted, so
               // later reads fetch fresh data.
               _client.MoCacheService.InvalidateCacheByType(new[] { typeof(EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine) });
            }
         }
         else
         {
            // Customization requires one NIC mapping per network adapter. For example, a VM with
            // two adapters and a spec with one mapping throws InvalidArgument. This check happens
            // after the reconfigure task has already been submitted.
            if (vm.NetworkAdapters.Length != customization.NicMapping.Length)
            {
               throw new EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument("Client20_VmHostServiceImpl_CustomizeVM_NetworkAdapterCountMismatch", VimException.ErrorCategory.InvalidArgument, Resources.Strings.Client20_VmHostServiceImpl_CustomizeVM_NetworkAdapterCountMismatch, VimException.VimExceptionSeverity.Major, vm, null, null, _client.ConnectionId, null, null, null);
            }
            _client.VmService.VmCustomizationCallback(task, customization, isRequestedAsync);
         }

         InventoryItemInterop result;
         // The returned item is a TemplateImpl or a VirtualMachineImpl built from the same Uid, so
         // callers get the type that matches the object's new kind.
         if (toTemplate)
         {
            viNetObject.MarkAsTemplate();
            // We don't keep the items in the cache by type, so we are forced to invalidate the all cache when converting a VM to template.
            // This is not very good as we may invalidate objects that don't actually need it (as the datastore that the VM is on)
            _client.MoCacheService.ClearCache();
            result = new TemplateImpl(vm.Uid);
         }
         else
         {
            result = new VirtualMachineImpl(vm.Uid);
         }
         return result;
      }

      public TaskInterop UpdateVmAsync(VirtualMachineImpl vm, String name, String description, Int64? memorySize,
                                 Int32? cpuCount, string guestId, string alternateGuestName, OSCustomizationSpecImpl customization,
                                 Boolean allowNested, Boolean isRequestedAsync, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse,
                                 DrsAutomationLevel? drsAutomationLevel, Boolean toTemplate, VMSwapfilePolicy? vmSwapfilePolicy, VMVersion? version)
      {
         // Wraps the synchronous overload in a client-side task; the inventory item returned by
         // UpdateVm becomes the task result.
         return ClientSideTaskImpl.Run("UpgradeVM_Task", null, (task, result) =>
         {
           return UpdateVm(vm, name, description, memorySize, cpuCount, guestId, alternateGuestName, customization,
                            allowNested, isRequestedAsync, haRestartPriority, haIsolationResponse, drsAutomationLevel,
                            toTemplate, vmSwapfilePolicy, version);
         });
      }

      /// <summary>
      /// Reads the first property of the first returned object content as a managed object
      /// reference. It returns it only when its type is "ClusterComputeResource"; otherwise, or
      /// when either array is empty, it returns null.
      /// </summary>
      private ManagedObjectReference GetVmParentClusterMoRef(VirtualMachineInterop vmInterop)
      {
         ManagedObjectReference clusterMoRef = null;
         ObjectContent[] vmClusters = _client.InventoryService.GetClusterByVm(vmInterop);
         if (vmClusters.Length > 0) 
         {
            if (vmClusters[0].PropSet.Length > 0)
            {
               var objRef = (ManagedObjectReference)vmClusters[0].PropSet[0].Val;
               if (objRef.Type == "ClusterComputeResource")
               {
                  clusterMoRef = objRef;
               }
            }
         }

         return clusterMoRef;
      }
   }
}
