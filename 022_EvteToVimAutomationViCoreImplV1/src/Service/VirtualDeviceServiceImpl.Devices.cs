namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Linq;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.Sdk.Util10.Task;
   using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
   using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
   using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

   public partial class VirtualDeviceServiceImpl
   {
      /// <summary>
      /// Adds a new hard disk of capacityKB to vm on its first SCSI controller; its file is made
      /// on datastore, else beside the files of the machine.
      /// </summary>
      public TaskInterop NewHardDisk(VirtualMachineInterop vm, long capacityKB, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, bool isRequestedAsync)
      {
         EvteTo.Vim.VirtualDevice[] devices = _client.MoService.GetViNetView<EvteTo.Vim.VirtualMachine>(vm.Id, new[] { "config.hardware.device" }).Config.Hardware.Device;
         VirtualSCSIController controller = devices.OfType<VirtualSCSIController>().FirstOrDefault();
         if (controller == null)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_VirtualDeviceServiceImpl_NewHardDisk_NoScsiController", ErrorCategory.InvalidOperation,
               vm, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, vm.Name);
         }
         // Unit 7 is the controller's own.
         int unit = Enumerable.Range(0, 16).First(u => u != 7 && !devices.Any(d => d.ControllerKey == controller.Key && d.UnitNumber == u));
         return ReconfigureDevices(vm, "NewHardDisk", isRequestedAsync, CreateDiskSpec(-1, controller.Key, unit, capacityKB, PersistencePolicy.Persistent,
            DiskType.Flat, datastore == null ? string.Empty : "[" + datastore.Name + "]", storageFormat, datastoreId: datastore == null ? null : datastore.Id));
      }

      /// <summary>
      /// Adds a network adapter of adapterType to vm, connected to the network networkName of the
      /// host of the machine.
      /// </summary>
      public TaskInterop NewNetworkAdapter(VirtualMachineInterop vm, string networkName, VirtualNetworkAdapterType adapterType, bool isRequestedAsync)
      {
         ConfigTarget configTarget = _client.ComputeResourceService.TryGetViNetHostConfigTarget(vm.VMHostId);
         return ReconfigureDevices(vm, "NewNetworkAdapter", isRequestedAsync,
            CreateNetworkSpecList(new[] { networkName }, null, vm.VMHostId, configTarget, adapterType).ToArray());
      }

      /// <summary>
      /// Removes device from its machine; the file of a hard disk is deleted too when
      /// deletePermanently is set.
      /// </summary>
      public TaskInterop RemoveVirtualDevice(VirtualDeviceInterop device, bool deletePermanently, bool isRequestedAsync)
      {
         var impl = (VirtualDeviceImpl)device;
         var change = new VirtualDeviceConfigSpec { Operation = VirtualDeviceConfigSpecOperation.remove, Device = impl.VimConfig };
         if (deletePermanently && device is HardDiskInterop)
         {
            change.FileOperation = VirtualDeviceConfigSpecFileOperation.destroy;
         }
         return ReconfigureDevices(_client.MoService.GetMoById<VirtualMachineInterop>(impl.ParentId), "RemoveVirtualDevice", isRequestedAsync, change);
      }

      private TaskInterop ReconfigureDevices(VirtualMachineInterop vm, string taskName, bool isRequestedAsync, params VirtualDeviceConfigSpec[] changes)
      {
         _client.ConnectivityService.TryVerifyIsConnected();
         ManagedObjectReference task;
         try
         {
            task = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vm.Id))
               .ReconfigVM_Task(new VirtualMachineConfigSpec { DeviceChange = changes });
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_ReconfigureDevices_ViError", e);
         }
         return _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(task, "Task"), new CmdletTaskInfoImpl(new CmdletTaskName(taskName), isRequestedAsync));
      }
   }
}
