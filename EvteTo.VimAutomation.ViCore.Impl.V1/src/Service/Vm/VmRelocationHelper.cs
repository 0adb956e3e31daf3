using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using Vim = EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
   /// <summary>
   /// Moves virtual machines on the connection of the client; one helper per move.
   /// </summary>
   internal class VmRelocationHelper
   {
      private readonly VimClient _client;

      public VmRelocationHelper(VimClient client)
      {
         _client = client;
      }

      /// <summary>
      /// Starts the server task of the move: a folder destination takes the machine into the
      /// folder; otherwise the machine is relocated to the host, pool (a resource pool or vApp
      /// destination, or pool) and datastore given, its disks in diskStorageFormat when given.
      /// </summary>
      public TaskInterop Move(VirtualMachineInterop vm, VIContainerInterop destination, VMHostInterop host,
         StorageResourceInterop datastore, ResourcePoolInterop pool, VirtualDiskStorageFormat? diskStorageFormat, bool isRequestedAsync)
      {
         Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         Vim.ManagedObjectReference vmRef = InteropHelper.ConvertToMoRef(vm.Id);
         Vim.ManagedObjectReference task;
         try
         {
            if (destination is FolderInterop)
            {
               task = new Vim.Folder(vimClient, InteropHelper.ConvertToMoRef(destination.Id)).MoveIntoFolder_Task(new[] { vmRef });
            }
            else
            {
               var spec = new Vim.VirtualMachineRelocateSpec();
               VIContainerInterop poolContainer = (VIContainerInterop)pool ?? (destination is ResourcePoolInterop || destination is VAppInterop ? destination : null);
               spec.Pool = poolContainer != null ? InteropHelper.ConvertToMoRef(poolContainer.Id) : null;
               VMHostInterop targetHost = host ?? destination as VMHostInterop;
               spec.Host = targetHost != null ? InteropHelper.ConvertToMoRef(targetHost.Id) : null;
               if (spec.Pool == null && destination != null && !(destination is VMHostInterop))
               {
                  // A cluster places the machine in its root resource pool.
                  spec.Pool = InteropHelper.ConvertToMoRef(_client.ComputeResourceService.GetRootResourcePool((ComputeResourceImpl)destination).Id);
               }
               if (datastore is Datastore)
               {
                  spec.Datastore = InteropHelper.ConvertToMoRef(datastore.Id);
               }
               var vimVm = new Vim.VirtualMachine(vimClient, vmRef);
               if (diskStorageFormat != null)
               {
                  vimVm.UpdateViewData("config.hardware.device");
                  spec.Disk = VirtualDeviceServiceImpl.GetDiskRelocateSpec(vimVm, spec.Datastore, diskStorageFormat.Value);
               }
               task = vimVm.RelocateVM_Task(spec);
            }
         }
         catch (System.Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmServiceImpl_MoveVM_ViError", ex);
         }
         return _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(task, "Task"),
            cmdletTaskInfoProvider: t => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.MOVE_VM, isRequestedAsync));
      }
   }
}
