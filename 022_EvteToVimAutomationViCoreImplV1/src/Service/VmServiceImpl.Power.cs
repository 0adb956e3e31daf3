using System;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl
   {
      public TaskInterop StartVM(VirtualMachineInterop vm, bool isRequestedAsync)
      {
         return RunPowerOperation(vm, view => view.PowerOnVM_Task(null), "StartVM", isRequestedAsync);
      }

      public TaskInterop StopVM(VirtualMachineInterop vm, bool isRequestedAsync)
      {
         return RunPowerOperation(vm, view => view.PowerOffVM_Task(), "StopVM", isRequestedAsync);
      }

      public TaskInterop SuspendVM(VirtualMachineInterop vm, bool isRequestedAsync)
      {
         return RunPowerOperation(vm, view => view.SuspendVM_Task(), "SuspendVM", isRequestedAsync);
      }

      public TaskInterop RestartVM(VirtualMachineInterop vm, bool isRequestedAsync)
      {
         return RunPowerOperation(vm, view => view.ResetVM_Task(), "RestartVM", isRequestedAsync);
      }

      /// <summary>
      /// Reverts the machine of snapshot to that snapshot.
      /// </summary>
      public TaskInterop UpdateVm(SnapshotInterop snapshot, bool isRequestedAsync)
      {
         return _updateHelper.UpdateVm((SnapshotImpl)snapshot, isRequestedAsync);
      }

      /// <summary>
      /// Starts the power operation on vm and, unless the cmdlet runs asynchronously, waits for it
      /// while reporting the questions the machine asks (see <see cref="WatchForVmQuestions"/>).
      /// The result is the machine read again.
      /// </summary>
      private TaskInterop RunPowerOperation(VirtualMachineInterop vm, Func<EvteTo.Vim.VirtualMachine, ManagedObjectReference> operation, string taskName, bool isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();
         var taskInfo = new CmdletTaskInfoImpl(new CmdletTaskName(taskName), isRequestedAsync);
         TaskInterop task;
         try
         {
            ManagedObjectReference serverTask = operation(new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vm.Id)));
            task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(serverTask, "Task"), taskInfo);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_PowerOperation_ViError", ex);
         }
         WatchForVmQuestions(task, vm, taskInfo);
         return ClientSideTaskImpl.Run(null, task, null, (clientTask, taskResult) =>
         {
            _client.MoCacheService.InvalidateCacheByType(new[] { typeof(VirtualMachineInterop) });
            return _client.MoService.GetMoById<VirtualMachineInterop>(vm.Id);
         });
      }
   }
}
