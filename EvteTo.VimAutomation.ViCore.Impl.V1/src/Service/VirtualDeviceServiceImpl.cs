/*
 * Changes, moves and copies virtual hard disks through the server's virtual disk manager. Disks
 * attached to a VM are handled through VM-level helpers, while detached disks are handled as
 * datastore files. Each file-level helper follows the same steps: it resolves the disk's
 * datacenter and datastore, makes one disk manager call, converts any raw server fault, and then
 * builds a new hard disk object, either from the owning VM or from the file. That way each later
 * step works on the updated disk. Copying validates the format, the source file, the destination
 * datastore and the destination path before it starts a server task, and a chained client-side
 * task turns the copied path into a hard disk object.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Security;
   using System.Text.RegularExpressions;
   using System.Collections.Generic;
   using System.Linq;
   using System.IO;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Util10;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Util10.Task;
   using EvteTo.VimAutomation.Sdk.Util10;
   using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
   using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;

   public partial class VirtualDeviceServiceImpl : VirtualDeviceService
   {
      /// <summary>
      /// Runs all requested changes inside one client-side task, in a fixed order. Attached disks
      /// are moved first and then updated; detached disks have their file moved and then extended.
      /// Inflate and zero-fill come last for both kinds. Each step replaces result with the disk it
      /// returns, so the next step sees the changed disk. Parameters that are null, unset or false
      /// skip their step; if nothing is requested, the disk passed in is returned as it is.
      /// </summary>
      public TaskInterop SetVirtualHardDisk(HardDiskInterop hardDisk, long? sizeKB, PersistencePolicy? persistence, VirtualMachineInterop helperVM, string partition, string hostUserName, SecureString hostPassword, string guestUserName, SecureString guestPassword, int toolsWaitSeconds, bool inflate, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, ScsiControllerInterop scsiController, bool zeroOut, bool resizeGuestPartition, bool isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         return ClientSideTaskImpl.Run(
            null,
            null,
            (setHardDiskClientSideTask, taskResult) =>
            {
               var result = hardDisk;
               // The attached flag decides whether changes go through the owning VM or straight to
               // the disk file, and which parameters are accepted.
               if (((HardDiskImpl)result).IsAttachedToVM)
               {
                  EvteTo.Vim.VirtualMachine virtualMachine = null;
                  // The parent id is converted to a managed object reference only to read its
                  // type; a VM view is fetched only for a VM parent.
                  var parentId = ((EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice.VirtualDevice)hardDisk).ParentId;
                  var parentType = InteropHelper.ConvertToMoRef(parentId).Type;
                  if (parentType.Equals(VirtualMachineImpl.ClassInfo.TypeName))
                  {
                     // Only the config.template property is loaded. For a parent that is not a VM,
                     // virtualMachine stays null when it is passed to the validation below.
                     virtualMachine = _client.MoService.GetViNetView<EvteTo.Vim.VirtualMachine>(((EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice.VirtualDevice)hardDisk).ParentId, new string[] { "config.template" });
                  }
                  ValidateHardDiskUpdateSupport(virtualMachine);

                  if (datastore != null)
                  {
                     // The move runs before any resize or persistence change, so those changes
                     // apply to the disk at its new location.
                     result = MoveAttachedVirtualHardDisk(result, datastore, storageFormat, isRequestedAsync, setHardDiskClientSideTask);
                  }

                  // A controller change alone is enough to trigger the VM-level update here; the
                  // detached branch has no controller step.
                  if (sizeKB.HasValue || persistence.HasValue || scsiController != null)
                  {
                     result = UpdateAttachedVirtualHardDisk(result,
                        sizeKB,
                        persistence,
                        helperVM,
                        partition,
                        hostUserName,
                        hostPassword,
                        guestUserName,
                        guestPassword,
                        toolsWaitSeconds,
                        scsiController,
                        resizeGuestPartition);
                  }
               }
               else
               {
                  // deal with unattached drives
                  if (datastore != null)
                  {
                     // A detached disk is only relocated as a file, so asking for a storage format
                     // conversion while moving it is rejected before any file is touched.
                     if (storageFormat != null)
                     {
                        throw new InvalidArgument(
                           "Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_TransformNotSupported",
                           ErrorCategory.UserInput,
                           EvteTo.VimAutomation.ViCore.Impl.Resources.Strings.Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_TransformNotSupported,
                           VimExceptionSeverity.Terminating,
                           null,
                           null,
                           null,
                           _client.ConnectionId,
                           null,
                           null,
                           null);
                     }

                     result = MoveVirtualHardDiskFile(result, datastore, isRequestedAsync);
                  }

                  if (sizeKB.HasValue || persistence.HasValue)
                  {
                     // For a detached disk, the only accepted change is a size of at least 1 KB,
                     // with no persistence and no host user name. For example, sizeKB = 0 throws,
                     // and sizeKB = 10485760 with nothing else set extends the file to 10 GB.
                     if (persistence.HasValue || !sizeKB.HasValue || sizeKB.Value < 1 || !string.IsNullOrEmpty(hostUserName))
                     {
                        throw ExceptionHelper.CreateClientSideException(
                           "Client20_VirtualDeviceServiceImpl_SetVirtualHardDisk_NotSupported",
                           ErrorCategory.UserInput,
                           null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
                     }

                     // The extend runs after any file move above, so it targets the file at its
                     // new path.
                     result = ExtendVirtualHardDiskFile(result, sizeKB.Value);
                  }
               }

               // Inflate runs before zero-out, and both apply to attached and detached disks
               // alike.
               if (inflate)
               {
                  result = InflateVirtualHardDisk(result);
               }

               if (zeroOut)
               {
                  result = ZeroOutVirtualHardDisk(result);
               }

               return result;
            });
      }

      /// <summary>
      /// Picks the VM-level move for attached disks or the file move for detached ones, inside a
      /// client-side task.
      /// </summary>
      public TaskInterop MoveHardDisk(HardDiskInterop hardDisk, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, bool isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         return ClientSideTaskImpl.Run(
            null,
            null,
            (task, taskResult) =>
            {
               try
               {
                  if (((HardDiskImpl)hardDisk).IsAttachedToVM)
                  {
                     return ProcessMoveAttachedHardDisk(hardDisk, datastore, storageFormat, isRequestedAsync, task);
                  }
                  else
                  {
                     return ProcessMoveHardDiskFile(hardDisk, datastore, storageFormat, isRequestedAsync);
                  }
               }
               catch (InvalidArgument e)
               {
                  // Only errors whose invalid property mentions ".diskId" get a new message naming
                  // the disk's id and name, with "<???>" when the name is null. Every other field
                  // is carried over, and all other InvalidArgument errors are rethrown unchanged.
                  if (e.InvalidProperty.Contains(".diskId"))
                  {
                     string message = string.Format(EvteTo.VimAutomation.ViCore.Impl.Resources.Strings.ViCore_VirtualDeviceServiceImpl_MoveHardDisk_InvalidDiskId, hardDisk.Id, hardDisk.Name ?? "<???>", e.Message);
                     InvalidArgument exception = new InvalidArgument(e.ErrorId, e.ErrorCategory, message, e.Severity, e.TargetObject, e.InnerException,
                        e.RecommendedAction, e.ConnectionId, e.FaultCause, e.FaultMessage, e.InvalidProperty);
                     throw exception;
                  }
                  else throw;
               }
            });
      }

      /// <summary>
      /// Does all validation and preparation synchronously, then starts the server copy task. If
      /// the source datastore or file cannot be resolved, the error is reported through the error
      /// service and null is returned instead of a task.
      /// </summary>
      public TaskInterop CopyVirtualHardDisk(HardDiskInterop hardDisk, string destinationPath, VirtualDiskStorageFormat? destinationDiskFormat, bool force, bool isRequestedAsync)
      {
         // The format check runs first, so an obsolete format is rejected before any lookup or
         // server call.
         CheckForObsoleteThick2GbFormat(hardDisk, destinationDiskFormat);

         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         VirtualDiskManager diskManager = TryGetVirtualDiskManager(vimClient);

         bool isAttachedToVm = ((HardDiskImpl)hardDisk).IsAttachedToVM;
         if (isAttachedToVm)
         {
            VirtualMachineInterop vm = TryGetAssociatedVm(hardDisk);

            EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState powerState = ((EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine)vm).PowerState;
            // An attached disk can be copied only while its VM is powered off or suspended.
            SharedParameterHelper.VerifyVmPowerState(powerState, new[] { EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState.PoweredOff, EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState.Suspended });

            // The disk is reloaded from the VM, so the file name and file info below reflect the
            // VM's current configuration.
            hardDisk = RefreshVirtualHardDisk(vm.Uid, hardDisk);
         }

         string sourceDatacenter;
         string sourceDatastoreId;
         DatastoreVMDiskFileImpl hardDiskFileInfo;
         try
         {
            // The datacenter found for the source is also used for the destination datastore
            // lookup and for both datacenter references in the copy call.
            GetHardDiskDatastoreId(hardDisk, out sourceDatacenter, out sourceDatastoreId);
            List<DatastoreVMDiskFileImpl> hardDiskFileInfos =
               GetDatastoreVMDiskFile(sourceDatastoreId, hardDisk.Filename, true);
            if (hardDiskFileInfos == null || hardDiskFileInfos.Count == 0)
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_VirtualDiskNotExists",
                  ErrorCategory.NotFound,
                  hardDisk.Filename,
                  null, typeof(VimException), ResourceHelper.ResourceService, _client.ConnectionId, hardDisk.Filename);
            }
            else
            {
               // Only the first matching file entry is used; its controller type and thin flag
               // feed the copy spec.
               hardDiskFileInfo = hardDiskFileInfos[0];
            }
         }
         catch (VimException e)
         {
            // Lookup failures here are reported rather than thrown, and the method returns null.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            return null;
         }

         string destinationDatastore;
         string destinationDatastorePath;
         try
         {
            // This only checks that the destination parses as a datastore path; a parse failure
            // becomes an invalid destination path error with the original exception as its cause.
            DatastorePathHelper.ParseDatastorePath(destinationPath, out destinationDatastore, out destinationDatastorePath);
         }
         catch (VimException e)
         {
            throw ExceptionHelper.CreateClientSideException(
                  "Client20_VirtualDeviceServiceImpl_CopyVirtualHardDisk_InvalidDestinationPath",
                  ErrorCategory.UserInput,
                  destinationPath,
                  e, typeof(ViError), ResourceHelper.ResourceService, null, destinationPath);
         }

         var destinationDatastoreObject = TryGetCopyHardDiskDestinationDatastore(sourceDatacenter, destinationDatastore);
         // The destination path is normalized to a full .vmdk file path before the folder is
         // created and the force check runs.
         destinationPath = TryValidateCopyHardDiskDestinationPath(hardDisk.Filename, destinationPath, destinationDatastoreObject.Id);

         // The parent folder must exist before the server can write the copy.
         _client.DatastoreService.CreateParentFolder(sourceDatacenter, destinationDatastoreObject.Id, destinationPath);

         // With force, an existing item at the destination is deleted before copying; force is
         // also passed to the copy call itself.
         if (force)
         {
            var destinationPathHardDiskObject = _client.DatastoreService.GetDatastoreItem(destinationDatastoreObject.Id, destinationPath);
            if (destinationPathHardDiskObject != null)
            {
               // delete existing Target VMDK
               diskManager.DeleteVirtualDisk(destinationPath, InteropHelper.ConvertToMoRef(sourceDatacenter));
            }
         }

         ManagedObjectReference copyTask;
         VirtualDiskSpec copyDiskSpec;
         // Outside an ESX session no disk spec is sent, so a requested destination format cannot
         // be honoured and is rejected.
         if (!_client.ConnectivityService.IsEsxSession())
         {
            if (destinationDiskFormat != null)
            {
               // destinationDiskFormat is supported only for ESX hosts
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_VirtualDeviceServiceImpl_CopyVirtualHardDisk_StorageFormatNotSupported",
                  ErrorCategory.UserInput,
                  null,
                  null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }
            copyDiskSpec = null;
         }
         else
         {
            copyDiskSpec = GetCopyHardDiskSpec(hardDisk, destinationDiskFormat, hardDiskFileInfo);
         }

         copyTask = null;
         try
         {
            copyTask = diskManager.CopyVirtualDisk_Task(
               hardDisk.Filename,
               InteropHelper.ConvertToMoRef(sourceDatacenter),
               destinationPath,
               InteropHelper.ConvertToMoRef(sourceDatacenter),
               copyDiskSpec,
               force);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_CopyVirtualHardDisk_ViError", e);
         }

         // The server task reference is wrapped as a task id under this connection. The chained
         // client-side task receives the server task's result as the copied file's path.
         string taskId = DistinguishedName.AppendRdn(_client.ConnectionId, "Task", InteropHelper.ConvertToStringId(copyTask));
         var taskInfo = new EvteTo.VimAutomation.Sdk.Util10.Task.CmdletTaskInfoProvider(
            p => new EvteTo.VimAutomation.Sdk.Util10.Task.CmdletTaskInfoImpl(CmdletTaskNameListViCore.COPY_VIRTUALHARDDISK, isRequestedAsync));
         var taskInterop = _client.TaskService.GetTaskById(taskId, taskInfo);
         return ClientSideTaskImpl.Run(null, taskInterop, null, (task, taskResult) =>
         {
            string copiedDiskPath = (string)taskResult;
            return CreateHardDiskFromFile(destinationDatastoreObject.Id, copiedDiskPath);
         });
      }

      /// <summary>
      /// Applies only to ESX sessions that request thick2GB. When the API version string contains
      /// "4.1", the error is downgraded to non-terminating and reported, and the copy goes on;
      /// otherwise it is thrown.
      /// </summary>
      private void CheckForObsoleteThick2GbFormat(HardDiskInterop hardDisk, VirtualDiskStorageFormat? destinationDiskFormat)
      {
         if (_client.ConnectivityService.IsEsxSession()
            && destinationDiskFormat.HasValue
            && destinationDiskFormat.Value.Equals(VirtualDiskStorageFormat.thick2GB))
         {
            var exception = (ViError)ExceptionHelper.CreateClientSideException(
               "VirtualDeviceServiceImpl_CopyVirtualHardDisk_Thick2GbObsolete",
               ErrorCategory.UserInput,
               hardDisk,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService);

            var apiVersion = _client.ConnectivityService.ApiVersion;
            if (apiVersion.Contains("4.1"))
            {
               exception.Severity = VimExceptionSeverity.NonTerminating;
               CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
            }
            else
            {
               throw exception;
            }
         }
      }

      /// <summary>
      /// The adapter type is mapped from the source controller's type name, and any other
      /// controller type falls back to lsiLogic. Without an explicit format, the spec takes a flat
      /// disk's own storage format, then the file's thin flag (true gives thin, false gives thick),
      /// and finally thin.
      /// </summary>
      private static VirtualDiskSpec GetCopyHardDiskSpec(HardDisk hardDisk, VirtualDiskStorageFormat? destinationDiskFormat, DatastoreVMDiskFileImpl hardDiskFileInfo)
      {
         var copyDiskSpec = new VirtualDiskSpec();
         switch (hardDiskFileInfo.ControllerType)
         {
            case "VirtualLsiLogicController":
               copyDiskSpec.AdapterType = VirtualDiskAdapterType.lsiLogic.ToString();
               break;
            case "VirtualBusLogicController":
               copyDiskSpec.AdapterType = VirtualDiskAdapterType.busLogic.ToString();
               break;
            case "VirtualIDEController":
               copyDiskSpec.AdapterType = VirtualDiskAdapterType.ide.ToString();
               break;
            default:
               copyDiskSpec.AdapterType = VirtualDiskAdapterType.lsiLogic.ToString();
               break;
         }

         if (destinationDiskFormat == null)
         {
            FlatHardDisk flatHardDisk = hardDisk as FlatHardDisk;
            if (flatHardDisk != null)
            {
               destinationDiskFormat = flatHardDisk.StorageFormat;
            }
            else
            {
               if (hardDiskFileInfo.Thin != null)
               {
                  destinationDiskFormat = hardDiskFileInfo.Thin.Value
                     ? VirtualDiskStorageFormat.thin
                     : VirtualDiskStorageFormat.thick;
               }
               else
               {
                  destinationDiskFormat = VirtualDiskStorageFormat.thin;
               }
            }
         }

         // The format name is parsed case-insensitively into a VirtualDiskType and converted back
         // to text. A format name with no matching member makes Enum.Parse throw an
         // ArgumentException.
         copyDiskSpec.DiskType = Enum.Parse(typeof(VirtualDiskType), destinationDiskFormat.ToString(), true).ToString();
         return copyDiskSpec;
      }

      /// <summary>
      /// Turns a destination into a full file path. For a source "[ds1] vm/disk.vmdk": "[ds2]"
      /// becomes "[ds2] disk.vmdk", and "[ds2] copies/" becomes "[ds2] copies/disk.vmdk". "[ds2]
      /// copies" becomes "[ds2] copies/disk.vmdk" if it is an existing folder; otherwise it becomes
      /// "[ds2] copies.vmdk".
      /// </summary>
      private string TryValidateCopyHardDiskDestinationPath(string sourcePath, string destinationPath, string destinationDatastoreId)
      {
         string destinationDatastore;
         string destinationDatastorePath;

         DatastorePathHelper.ParseDatastorePath(destinationPath, out destinationDatastore, out destinationDatastorePath);

         string destinationSourceDatastore;
         string destinationSourcePath;
         DatastorePathHelper.ParseDatastorePath(sourcePath, out destinationSourceDatastore, out destinationSourcePath);
         string sourceFileName = Path.GetFileName(destinationSourcePath);

         // An empty path part, after trailing slashes and spaces are removed, means only a
         // datastore was given, so the source file name is placed at the datastore root.
         if (string.IsNullOrEmpty(destinationDatastorePath.TrimEnd('/').TrimEnd()))
         {
            destinationPath = destinationPath.TrimEnd('/').TrimEnd() + " " + Path.GetFileName(sourcePath);
         }
         else if (destinationPath.EndsWith("/") || destinationPath.EndsWith("\\"))
         {
            destinationPath = destinationPath + sourceFileName;
         }
         else
         {
            // Only a path without a trailing separator needs a server lookup, to tell an existing
            // folder apart from a new file name.
            var destinationDatastoreItem = _client.DatastoreService.GetDatastoreItem(destinationDatastoreId, destinationPath);
            if (destinationDatastoreItem is DatastoreFolder)
            {
               destinationPath = destinationPath + '/' + sourceFileName;
            }
            else if (Path.GetExtension(destinationPath) != ".vmdk")
            {
               destinationPath = destinationPath + ".vmdk";
            }
         }

         // The comparison ignores case and runs after normalization, so a destination that
         // resolves back to the source file is rejected.
         if (destinationPath.Equals(sourcePath, StringComparison.OrdinalIgnoreCase))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_CopyVirtualHardDisk_DestinationPathIsSource",
               ErrorCategory.UserInput,
               null,
               null, typeof(ViError), ResourceHelper.ResourceService);
         }

         return destinationPath;
      }

      /// <summary>
      /// The datastore name is searched within the source datacenter. Anything other than exactly
      /// one match, either none or several, is treated as an invalid destination.
      /// </summary>
      private EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore TryGetCopyHardDiskDestinationDatastore(string datacenterId, string destinationDatastoreName)
      {
         var destinationDatastores = _client.StorageService.GetDatastoreOfViObject(
            datacenterId,
            DatacenterImpl.ClassInfo.TypeName,
            datacenterId,
            destinationDatastoreName);

         if (destinationDatastores.Count != 1)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_CopyVirtualHardDisk_InvalidDestinationPath",
               ErrorCategory.UserInput,
               null,
               null, typeof(ViError), ResourceHelper.ResourceService, null, destinationDatastoreName);
         }

         EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore destinationDatastore = destinationDatastores[0];
         return destinationDatastore;
      }

      /// <summary>
      /// An attached disk needs its VM powered off; unlike copy, a suspended VM is not accepted.
      /// After inflating, an attached disk is reloaded from its VM, and a detached one is rebuilt
      /// from its file on the same datastore.
      /// </summary>
      private HardDiskInterop InflateVirtualHardDisk(HardDiskInterop hardDisk)
      {
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         VirtualDiskManager diskManager = TryGetVirtualDiskManager(vimClient);

         bool isAttachedToVm = ((HardDiskImpl)hardDisk).IsAttachedToVM;
         VirtualMachineInterop vm = null;
         if (isAttachedToVm)
         {
            vm = TryGetAssociatedVm(hardDisk);

            EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState powerState = ((EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine)vm).PowerState;
            SharedParameterHelper.VerifyVmPowerState(powerState, EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState.PoweredOff);
         }

         string datacenter;
         string datastore;
         GetHardDiskDatastoreId(hardDisk, out datacenter, out datastore);

         try
         {
            // Conversion of server faults into this error id covers only the inflate call itself,
            // not the lookups above.
            diskManager.InflateVirtualDisk(hardDisk.Filename, InteropHelper.ConvertToMoRef(datacenter));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_InflateVirtualHardDisk_ViError", e);
         }

         HardDiskInterop result;
         if (isAttachedToVm)
         {
            result = RefreshVirtualHardDisk(vm.Uid, hardDisk);
         }
         else
         {
            result = CreateHardDiskFromFile(datastore, hardDisk.Filename);
         }

         return result;
      }

      /// <summary>
      /// Follows the same checks and rebuild steps as inflate, but asks the disk manager to
      /// zero-fill the disk's file.
      /// </summary>
      private HardDiskInterop ZeroOutVirtualHardDisk(HardDiskInterop hardDisk)
      {
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         VirtualDiskManager diskManager = TryGetVirtualDiskManager(vimClient);

         bool isAttachedToVm = ((HardDiskImpl)hardDisk).IsAttachedToVM;
         VirtualMachineInterop vm = null;
         if (isAttachedToVm)
         {
            vm = TryGetAssociatedVm(hardDisk);

            EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState powerState = ((EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine)vm).PowerState;
            SharedParameterHelper.VerifyVmPowerState(powerState, EvteTo.VimAutomation.ViCore.Types.V1.Inventory.PowerState.PoweredOff);
         }

         string datacenter;
         string datastore;
         GetHardDiskDatastoreId(hardDisk, out datacenter, out datastore);

         try
         {
            diskManager.ZeroFillVirtualDisk(hardDisk.Filename, InteropHelper.ConvertToMoRef(datacenter));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_ZeroOutVirtualHardDisk_ViError", e);
         }

         HardDiskInterop hardDiskInterop;
         if (isAttachedToVm)
         {
            hardDiskInterop = RefreshVirtualHardDisk(vm.Uid, hardDisk);
         }
         else
         {
            hardDiskInterop = CreateHardDiskFromFile(datastore, hardDisk.Filename);
         }

         return hardDiskInterop;
      }

      /// <summary>
      /// Used only for detached disks. The size is passed in KB, and the disk is rebuilt from its
      /// file afterwards so the returned object shows the new capacity.
      /// </summary>
      private HardDiskInterop ExtendVirtualHardDiskFile(HardDiskInterop hardDisk, long sizeKB)
      {
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         VirtualDiskManager diskManager = TryGetVirtualDiskManager(vimClient);

         string datacenter;
         string datastore;
         GetHardDiskDatastoreId(hardDisk, out datacenter, out datastore);

         try
         {
            diskManager.ExtendVirtualDisk(hardDisk.Filename, InteropHelper.ConvertToMoRef(datacenter), sizeKB, null);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_ExtendVirtualHardDiskFile_ViError", e);
         }

         return CreateHardDiskFromFile(datastore, hardDisk.Filename);
      }

      /// <summary>
      /// Moves a detached disk's file to another datastore, keeping its relative path. The
      /// destination datacenter comes from the target datastore, so the source and destination
      /// datacenters can differ.
      /// </summary>
      private HardDiskInterop MoveVirtualHardDiskFile(HardDiskInterop hardDisk, DatastoreInterop datastore, bool isRequestedAsync)
      {
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         VirtualDiskManager diskManager = TryGetVirtualDiskManager(vimClient);

         string sourceDatacenter;
         string sourceDatastore;
         GetHardDiskDatastoreId(hardDisk, out sourceDatacenter, out sourceDatastore);

         // In spite of its name, sourceDatacenterId holds the datacenter of the target datastore
         // and is passed to the move call as the destination datacenter.
         var sourceDatacenterId = ((VIObject)_client.DatastoreService.GetDatacenter(datastore.Id)).Id;
         // Only the leading bracketed datastore name is swapped. For example, "[ds1] vm/disk.vmdk"
         // moved to ds2 becomes "[ds2] vm/disk.vmdk".
         string destination = Regex.Replace(hardDisk.Filename, @"^\[.+\]", $"[{datastore.Name}]");

         // The folder structure is created on the target datastore before the move, because the
         // relative path is kept.
         _client.DatastoreService.CreateParentFolder(sourceDatacenterId, datastore.Id, destination);

         try
         {
            diskManager.MoveVirtualDisk(
               hardDisk.Filename,
               InteropHelper.ConvertToMoRef(sourceDatacenter),
               destination,
               InteropHelper.ConvertToMoRef(sourceDatacenterId),
               true);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_MoveVirtualHardDiskFile_ViError", e);
         }

         // The destination path is resolved relative to the destination datacenter.
         var destinationDatastore = GetDatastoreFromDatastorePath(destination, sourceDatacenterId);

         // The returned disk is built from the moved file on the resolved destination datastore,
         // so later steps in SetVirtualHardDisk act on the new location.
         return CreateHardDiskFromFile(destinationDatastore.Id, destination);
      }
   }
}
