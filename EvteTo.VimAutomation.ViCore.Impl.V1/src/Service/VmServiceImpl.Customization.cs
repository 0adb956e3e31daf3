using System;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl
   {
      /// <summary>
      /// Waits for the server task that made or changed a virtual machine, then customizes that
      /// machine's guest with the specification and waits for the customization. The result is
      /// that of the waited task.
      /// </summary>
      public object VmCustomizationCallback(TaskInterop task, OSCustomizationSpecInterop customization, bool isRequestedAsync)
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         var taskView = new EvteTo.Vim.Task(viNetClient, InteropHelper.ConvertToMoRef(task.Id));
         try
         {
            viNetClient.WaitForTask(taskView.MoRef);
            taskView.UpdateViewData("info");
            var vmMoRef = taskView.Info.Result as ManagedObjectReference ?? taskView.Info.Entity;
            var vm = new EvteTo.Vim.VirtualMachine(viNetClient, vmMoRef);
            viNetClient.WaitForTask(vm.CustomizeVM_Task(GetSpecItem(customization).Spec));
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_CustomizeVM_ViError", ex);
         }
         _client.MoCacheService.InvalidateCacheByType(new[] { typeof(VirtualMachineInterop) });
         return CoreServiceFactory.CoreService.TaskService.ConvertResult(task, taskView.Info);
      }
   }
}
