/*
 * Builds the device specs used to add network adapters and disks, and the disk locators used to
 * relocate a machine. It also runs disk moves and disk edits as server tasks and waits for each
 * one. After a move or an edit, the disk is read again from its machine by its device key, so the
 * caller gets the server's current state. Lookups for datastores, datacenters and disk files go
 * through the shared client and read views from the server one at a time.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Security;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
   using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
   using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

   public partial class VirtualDeviceServiceImpl
   {
      /// <summary>
      /// One network adapter of adapterType per network name (found among the networks of
      /// configTarget) and per port group.
      /// </summary>
      public IEnumerable<VirtualDeviceConfigSpec> CreateNetworkSpecList(string[] networks, IList<VirtualPortGroupBaseInterop> portgroups, string hostId, ConfigTarget configTarget, VirtualNetworkAdapterType adapterType)
      {
         // Backings from network names come first, then those from port groups, and the adapters
         // are created in that same order.
         var backings = new List<VirtualDeviceBackingInfo>();
         foreach (string network in networks ?? new string[0])
         {
            // Matches the network name ignoring case and takes the first match. A name with no
            // match stops the whole call before any spec is built.
            VirtualMachineNetworkInfo info = (configTarget.Network ?? new VirtualMachineNetworkInfo[0])
               .FirstOrDefault(n => string.Equals(n.Network.Name, network, StringComparison.OrdinalIgnoreCase));
            if (info == null)
            {
               throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
                  "Client20_VirtualDeviceServiceImpl_CreateNetworkSpecList_NetworkNotFound", "networks", network, hostId);
            }
            backings.Add(new VirtualEthernetCardNetworkBackingInfo { DeviceName = info.Network.Name, Network = info.Network.Network });
         }
         // A null port group list counts as empty.
         foreach (VirtualPortGroupBaseInterop portgroup in portgroups ?? new VirtualPortGroupBaseInterop[0])
         {
            backings.Add(GetPortgroupBacking(portgroup));
         }
         // The keys count down: -1000, -1001, -1002 and so on, so the new adapters in one spec
         // never share a key. ToList runs the Select exactly once. Enumerating it lazily more than
         // once would keep lowering the keys.
         int key = -1000;
         return backings.Select(backing =>
         {
            // Only an explicit Vmxnet3 request gives a Vmxnet3 card. Every other adapter type
            // produces an E1000 card.
            VirtualEthernetCard card = adapterType == VirtualNetworkAdapterType.Vmxnet3 ? (VirtualEthernetCard)new VirtualVmxnet3() : new VirtualE1000();
            card.Key = key--;
            // Asks the server to generate the MAC address instead of taking one from the spec.
            card.AddressType = "generated";
            card.Backing = backing;
            // Every new card connects at power-on and lets the guest connect or disconnect it.
            card.Connectable = new VirtualDeviceConnectInfo { StartConnected = true, AllowGuestControl = true };
            return new VirtualDeviceConfigSpec { Operation = VirtualDeviceConfigSpecOperation.add, Device = card };
         }).ToList();
      }

      private VirtualDeviceBackingInfo GetPortgroupBacking(VirtualPortGroupBaseInterop portgroup)
      {
         // A standard port group is backed by its name alone. A distributed port group needs its
         // key and the uuid of its switch instead.
         if (!(portgroup is DistributedPortGroupInterop))
         {
            return new VirtualEthernetCardNetworkBackingInfo { DeviceName = portgroup.Name };
         }
         var vimClient = _client.ConnectivityService.ViNetClient;
         var portgroupView = new DistributedVirtualPortgroup(vimClient, InteropHelper.ConvertToMoRef(portgroup.Id));
         // Reads the port group key together with the reference to its switch, which the next read
         // needs.
         portgroupView.UpdateViewData("key", "config.distributedVirtualSwitch");
         var switchView = new DistributedVirtualSwitch(vimClient, portgroupView.Config.DistributedVirtualSwitch);
         switchView.UpdateViewData("uuid");
         return new VirtualEthernetCardDistributedVirtualPortBackingInfo
         {
            Port = new DistributedVirtualSwitchPortConnection { PortgroupKey = portgroupView.Key, SwitchUuid = switchView.Uuid }
         };
      }

      /// <summary>
      /// The adapter the guest OS works best with; e1000 when the descriptor names none or an
      /// unknown one.
      /// </summary>
      internal static VirtualNetworkAdapterType TryGetNetworkAdapterType(GuestOsDescriptor guestOsInfo)
      {
         // Compares the recommendation with the type name "VirtualVmxnet3". A null descriptor or
         // any other recommendation gives e1000.
         return guestOsInfo != null && guestOsInfo.RecommendedEthernetCard == typeof(VirtualVmxnet3).Name
            ? VirtualNetworkAdapterType.Vmxnet3
            : VirtualNetworkAdapterType.e1000;
      }

      /// <summary>
      /// The spec that adds a disk with key and unitNumber to the controller controllerKey. A
      /// positive capacityKB creates a new file in fileName (a datastore or folder path);
      /// otherwise fileName is an existing disk file that is attached.
      /// </summary>
      internal static VirtualDeviceConfigSpec CreateDiskSpec(int key, int controllerKey, int unitNumber, long capacityKB,
         PersistencePolicy persistence, DiskType diskType, string fileName, VirtualDiskStorageFormat? storageFormat,
         bool thinProvisioned = false, string datastoreId = null, string uuid = null, string deviceName = null,
         string label = null, bool eagerlyScrub = false, bool startConnected = false)
      {
         // Only flat disks are accepted. Any other disk type stops the call before a device is
         // built.
         if (diskType != DiskType.Flat)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
               "Client20_VirtualDeviceServiceImpl_CreateDiskSpec_DiskTypeNotSupported", "diskType", diskType);
         }
         // With only deviceName given, for example "Hard disk 2", both the label and the summary
         // become "Hard disk 2". With neither label nor deviceName given, the device has no
         // description.
         var disk = new VirtualDisk
         {
            Key = key,
            ControllerKey = controllerKey,
            UnitNumber = unitNumber,
            CapacityInKB = capacityKB,
            DeviceInfo = label != null || deviceName != null ? new Description { Label = label ?? deviceName, Summary = deviceName } : null,
            Backing = CreateDiskBacking(fileName, persistence, storageFormat, thinProvisioned, eagerlyScrub),
            Connectable = startConnected ? new VirtualDeviceConnectInfo { StartConnected = true, Connected = true } : null
         };
         // The cast always succeeds because CreateDiskBacking returns this backing type. Datastore
         // and uuid are set here because that method does not take them.
         var backing = (VirtualDiskFlatVer2BackingInfo)disk.Backing;
         backing.Datastore = datastoreId != null ? InteropHelper.ConvertToMoRef(datastoreId) : null;
         backing.Uuid = uuid;
         var spec = new VirtualDeviceConfigSpec { Operation = VirtualDeviceConfigSpecOperation.add, Device = disk };
         // For example, 10485760 KB asks the server to create a 10 GB file. Zero or a negative
         // value adds no file operation, so fileName must name an existing disk.
         if (capacityKB > 0)
         {
            spec.FileOperation = VirtualDeviceConfigSpecFileOperation.create;
         }
         return spec;
      }

      private static VirtualDiskFlatVer2BackingInfo CreateDiskBacking(string fileName, PersistencePolicy persistence,
         VirtualDiskStorageFormat? storageFormat, bool thin, bool eagerlyScrub)
      {
         // The disk is thin when the flag is set or the format is Thin or Thin2GB. It is eagerly
         // zeroed when the flag is set or the format is EagerZeroedThick. Any other format leaves
         // both off unless the flags are set.
         return new VirtualDiskFlatVer2BackingInfo
         {
            FileName = fileName,
            DiskMode = PersistenceToDiskMode(persistence),
            ThinProvisioned = thin || storageFormat == VirtualDiskStorageFormat.Thin || storageFormat == VirtualDiskStorageFormat.Thin2GB,
            EagerlyScrub = eagerlyScrub || storageFormat == VirtualDiskStorageFormat.EagerZeroedThick
         };
      }

      private static string PersistenceToDiskMode(PersistencePolicy persistence)
      {
         // Any policy other than NonPersistent or Undoable maps to "persistent".
         return persistence == PersistencePolicy.NonPersistent ? "nonpersistent"
            : persistence == PersistencePolicy.Undoable ? "undoable" : "persistent";
      }

      /// <summary>
      /// One locator per disk of sourceVM that puts the disk on datastoreRef (or leaves it on its
      /// own datastore when datastoreRef is null) in the given storage format.
      /// </summary>
      internal static VirtualMachineRelocateSpecDiskLocator[] GetDiskRelocateSpec(EvteTo.Vim.VirtualMachine sourceVM,
         ManagedObjectReference datastoreRef, VirtualDiskStorageFormat diskStorageFormat)
      {
         // A machine with a null device list yields an empty array. Devices that are not disks get
         // no locator.
         return (sourceVM.Config.Hardware.Device ?? new EvteTo.Vim.VirtualDevice[0]).OfType<VirtualDisk>()
            .Select(disk => GetDiskLocator(disk, datastoreRef, diskStorageFormat)).ToArray();
      }

      private static VirtualMachineRelocateSpecDiskLocator GetDiskLocator(VirtualDisk disk, ManagedObjectReference datastoreRef, VirtualDiskStorageFormat? storageFormat)
      {
         // A disk whose backing is not flat version 2 keeps no datastore of its own. A new format
         // then gets the mode "persistent".
         var backing = disk.Backing as VirtualDiskFlatVer2BackingInfo;
         return new VirtualMachineRelocateSpecDiskLocator
         {
            DiskId = disk.Key,
            Datastore = datastoreRef ?? (backing != null ? backing.Datastore : null),
            DiskBackingInfo = storageFormat == null ? null : new VirtualDiskFlatVer2BackingInfo
            {
               FileName = string.Empty,
               DiskMode = backing != null ? backing.DiskMode : "persistent",
               ThinProvisioned = storageFormat == VirtualDiskStorageFormat.Thin || storageFormat == VirtualDiskStorageFormat.Thin2GB,
               EagerlyScrub = storageFormat == VirtualDiskStorageFormat.EagerZeroedThick
            }
         };
      }

      /// <summary>
      /// Returns 2 for the IDE controller class and any subclass of it, and 4 for every other type.
      /// </summary>
      private static int GetMaxControllersOfTypePerVm(Type controllerType)
      {
         // A machine has four SCSI buses and two IDE channels.
         return typeof(VirtualIDEController).IsAssignableFrom(controllerType) ? 2 : 4;
      }

      private VirtualDiskManager TryGetVirtualDiskManager(EvteTo.Vim.VimClient vimClient)
      {
         // Throws a NotImplemented client error when the server's service content names no virtual
         // disk manager.
         ManagedObjectReference moRef = vimClient.ServiceContent.VirtualDiskManager;
         if (moRef == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_TryGetVirtualDiskManager_NotAvailable", ErrorCategory.NotImplemented,
               null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
         }
         return new VirtualDiskManager(vimClient, moRef);
      }

      private VirtualMachineInterop TryGetAssociatedVm(HardDiskInterop hardDisk)
      {
         // hardDisk must be a HardDiskImpl, or the cast throws. Its ParentId is the id of the
         // machine that is looked up.
         string vmId = ((HardDiskImpl)hardDisk).ParentId;
         try
         {
            return _client.MoService.GetMoById<VirtualMachineInterop>(vmId);
         }
         catch (Exception e)
         {
            // Any lookup failure becomes a not-found error for a VirtualMachine with that id. The
            // original error is kept inside it.
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewManagedObjectNotFound(
               "Client20_VirtualDeviceServiceImpl_TryGetAssociatedVm_VmNotFound", vmId, null, "VirtualMachine", e);
         }
      }

      /// <summary>
      /// The disk with the key of hardDisk as the machine vmUid has it now.
      /// </summary>
      private HardDiskInterop RefreshVirtualHardDisk(string vmUid, HardDiskInterop hardDisk)
      {
         int key = ((HardDiskImpl)hardDisk).Key;
         // Reads every disk of the machine again and picks the one with the same device key,
         // because the key is unique only within one machine.
         HardDiskInterop result = GetVirtualDevice<HardDiskInterop>(new[] { vmUid }).FirstOrDefault(d => ((HardDiskImpl)d).Key == key);
         if (result == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_ValidateDisks_HardDiskDoesntExist", ErrorCategory.ObjectNotFound,
               hardDisk, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, hardDisk.Name);
         }
         return result;
      }

      /// <summary>
      /// The datastore that holds the file of hardDisk and the datacenter of that datastore.
      /// </summary>
      private void GetHardDiskDatastoreId(HardDiskInterop hardDisk, out string datacenterId, out string datastoreId)
      {
         // The datastore comes from the file backing when the backing names one. Otherwise it
         // comes from the bracketed name at the start of the disk's file name.
         var backing = ((HardDiskImpl)hardDisk).VimConfig.Backing as VirtualDeviceFileBackingInfo;
         datastoreId = backing != null && backing.Datastore != null
            ? InteropHelper.ConvertToStringId(backing.Datastore)
            : GetDatastoreFromDatastorePath(hardDisk.Filename, null).Id;
         var entity = new ManagedEntity(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(datastoreId));
         // Walks up the parents, one server read per level, until it reaches a Datacenter.
         // Datastore to folder to datacenter takes two reads. The do-while reads at least once, so
         // the datastore itself is never taken as the datacenter.
         do
         {
            entity.UpdateViewData("parent");
            entity = new ManagedEntity(_client.ConnectivityService.ViNetClient, entity.Parent);
         }
         while (entity.MoRef.Type != "Datacenter");
         datacenterId = InteropHelper.ConvertToStringId(entity.MoRef);
      }

      /// <summary>
      /// The datastore named in the "[name] path" datastorePath, in the datacenter datacenterId
      /// when it is given.
      /// </summary>
      private EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore GetDatastoreFromDatastorePath(string datastorePath, string datacenterId)
      {
         // For "[ds1] vm/disk.vmdk", IndexOf(']') is 4, so Substring(1, 3) gives "ds1". The path
         // must start with "[" and contain "]".
         string name = datastorePath.Substring(1, datastorePath.IndexOf(']') - 1);
         // Takes the first datastore with that name. When a datacenter is given, each candidate's
         // datacenter is looked up until one matches.
         var datastore = _client.StorageService.GetDatastore(null, new[] { name }, null, false)
            .FirstOrDefault(d => datacenterId == null || _client.DatastoreService.GetDatacenter(d.Id).Id == datacenterId);
         if (datastore == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_GetDatastoreFromDatastorePath_NotFound", ErrorCategory.ObjectNotFound,
               datastorePath, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, name);
         }
         return datastore;
      }

      /// <summary>
      /// The disk files at datastorePath on the datastore datastoreId, found with its browser; with
      /// exactMatch only the file of that name, else every disk file of its folder.
      /// </summary>
      private List<DatastoreVMDiskFileImpl> GetDatastoreVMDiskFile(string datastoreId, string datastorePath, bool exactMatch)
      {
         var vimClient = _client.ConnectivityService.ViNetClient;
         var datastore = new EvteTo.Vim.Datastore(vimClient, InteropHelper.ConvertToMoRef(datastoreId));
         datastore.UpdateViewData("browser");
         // For "[ds1] vm/disk.vmdk" the last slash is at 8, so the folder is "[ds1] vm". For
         // "[ds1] disk.vmdk" there is no slash, so the folder is "[ds1]".
         int slash = datastorePath.LastIndexOf('/');
         string folder = slash < 0 ? datastorePath.Substring(0, datastorePath.IndexOf(']') + 1) : datastorePath.Substring(0, slash);
         // With an exact match, the pattern is the text after the later of the last slash and "]",
         // trimmed. Both examples above give "disk.vmdk".
         var spec = new HostDatastoreBrowserSearchSpec
         {
            Query = new FileQuery[] { new VmDiskFileQuery() },
            MatchPattern = new[] { exactMatch ? datastorePath.Substring(Math.Max(slash, datastorePath.IndexOf(']')) + 1).Trim() : "*.vmdk" }
         };
         try
         {
            // Blocks until the search task ends. Only disk file entries are kept, each paired with
            // the folder path the server returned.
            var results = (HostDatastoreBrowserSearchResults)vimClient.WaitForTask(new HostDatastoreBrowser(vimClient, datastore.Browser).SearchDatastore_Task(folder, spec));
            return (results.File ?? new EvteTo.Vim.FileInfo[0]).OfType<VmDiskFileInfo>()
               .Select(f => new DatastoreVMDiskFileImpl(datastoreId, results.FolderPath, f)).ToList();
         }
         catch (EvteTo.Vim.VimException e)
         {
            // A missing folder or file yields an empty list instead of an error. Any other server
            // fault is rethrown as a converted error.
            if (e.MethodFault is FileNotFound)
            {
               return new List<DatastoreVMDiskFileImpl>();
            }
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_GetDatastoreVMDiskFile_ViError", e);
         }
      }

      /// <summary>
      /// A hard disk object for the disk file at datastorePath on the datastore datastoreId.
      /// </summary>
      private HardDiskInterop CreateHardDiskFromFile(string datastoreId, string datastorePath)
      {
         // Uses the exact-match search and takes the first result. No match throws a NotFound
         // error.
         DatastoreVMDiskFileImpl file = GetDatastoreVMDiskFile(datastoreId, datastorePath, true).FirstOrDefault();
         if (file == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_VirtualDiskNotExists", ErrorCategory.NotFound,
               datastorePath, null, typeof(VimException), ResourceHelper.ResourceService, _client.ConnectionId, datastorePath);
         }
         var disk = new VirtualDisk
         {
            Key = Math.Abs(file.Path.GetHashCode()),
            CapacityInKB = file.CapacityKB,
            DeviceInfo = new Description { Label = file.Path, Summary = file.Path },
            Backing = new VirtualDiskFlatVer2BackingInfo { FileName = file.Path, Datastore = InteropHelper.ConvertToMoRef(datastoreId), ThinProvisioned = file.Thin, DiskMode = "persistent" }
         };
         // The parent id is the datastore id, so this disk's Uid nests under the datastore rather
         // than under a machine.
         return new HardDiskImpl(disk, datastoreId, _client);
      }

      /// <summary>
      /// Templates cannot have their disks changed.
      /// </summary>
      private void ValidateHardDiskUpdateSupport(EvteTo.Vim.VirtualMachine virtualMachine)
      {
         // A null machine, or one without a config, passes the check.
         if (virtualMachine != null && virtualMachine.Config != null && virtualMachine.Config.Template)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VirtualDeviceServiceImpl_ValidateHardDiskUpdateSupport_Template", ErrorCategory.InvalidOperation,
               virtualMachine.Name, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
         }
      }

      private object ProcessMoveAttachedHardDisk(HardDiskInterop hardDisk, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, bool isRequestedAsync, ClientSideTask task)
      {
         return MoveAttachedVirtualHardDisk(hardDisk, datastore, storageFormat, isRequestedAsync, task);
      }

      private object ProcessMoveHardDiskFile(HardDiskInterop hardDisk, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, bool isRequestedAsync)
      {
         // Moving a disk file that is not attached cannot change its format, so any storage format
         // is refused.
         if (storageFormat != null)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
               "Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_TransformNotSupported", "StorageFormat");
         }
         return MoveVirtualHardDiskFile(hardDisk, datastore, isRequestedAsync);
      }

      /// <summary>
      /// Moves the file of an attached disk to datastore by relocating only that disk of its
      /// machine, in storageFormat when it is given.
      /// </summary>
      private HardDiskInterop MoveAttachedVirtualHardDisk(HardDiskInterop hardDisk, DatastoreInterop datastore, VirtualDiskStorageFormat? storageFormat, bool isRequestedAsync, ClientSideTask task)
      {
         var impl = (HardDiskImpl)hardDisk;
         // Lists only this disk, with the target datastore set. The machine's other disks are left
         // out of the spec, so they stay where they are.
         var spec = new VirtualMachineRelocateSpec
         {
            Disk = new[] { GetDiskLocator((VirtualDisk)impl.VimConfig, InteropHelper.ConvertToMoRef(datastore.Id), storageFormat) }
         };
         var vimClient = _client.ConnectivityService.ViNetClient;
         try
         {
            // Blocks until the relocation task ends. A failure is rethrown as a converted server
            // error.
            vimClient.WaitForTask(new EvteTo.Vim.VirtualMachine(vimClient, InteropHelper.ConvertToMoRef(impl.ParentId)).RelocateVM_Task(spec));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_MoveHardDisk_ViError", e);
         }
         // Reads the disk again, because the move changes its backing file and datastore.
         return RefreshVirtualHardDisk(impl.ParentId, hardDisk);
      }

      /// <summary>
      /// Grows the disk, changes its persistence or moves it to scsiController through one
      /// reconfiguration of its machine. Growing the guest partition as well needs guest
      /// operations through a helper machine and is refused.
      /// </summary>
      private HardDiskInterop UpdateAttachedVirtualHardDisk(HardDiskInterop hardDisk, long? sizeKB, PersistencePolicy? persistence,
         VirtualMachineInterop helperVM, string partition, string hostUserName, SecureString hostPassword, string guestUserName,
         SecureString guestPassword, int toolsWaitSeconds, ScsiControllerInterop scsiController, bool resizeGuestPartition)
      {
         // Refuses any request to grow the guest partition, or any call that passes a helper
         // machine, before anything is changed.
         if (resizeGuestPartition || helperVM != null)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
               "Client20_VirtualDeviceServiceImpl_SetVirtualHardDisk_GuestPartitionNotSupported", "ResizeGuestPartition");
         }
         var impl = (HardDiskImpl)hardDisk;
         // The edits below change the VimConfig object of hardDisk itself, before the
         // reconfiguration task runs.
         var disk = (VirtualDisk)impl.VimConfig;
         if (sizeKB.HasValue)
         {
            // Shrinking is refused, while an equal size is accepted. For example, 2097152 over
            // 1048576 grows the disk from 1 GB to 2 GB.
            if (sizeKB.Value < disk.CapacityInKB)
            {
               throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
                  "Client20_VirtualDeviceServiceImpl_SetVirtualHardDisk_CannotShrink", "CapacityKB", sizeKB.Value, disk.CapacityInKB);
            }
            disk.CapacityInKB = sizeKB.Value;
            // The byte capacity is cleared so that only the new KB value is sent.
            disk.CapacityInBytes = null;
         }
         var backing = disk.Backing as VirtualDiskFlatVer2BackingInfo;
         // A persistence change is skipped for a disk whose backing is not flat version 2.
         if (persistence.HasValue && backing != null)
         {
            backing.DiskMode = PersistenceToDiskMode(persistence.Value);
         }
         if (scsiController != null)
         {
            disk.ControllerKey = ((ScsiControllerImpl)scsiController).Key;
            // The unit number is cleared so the old one is not carried over to the new controller.
            disk.UnitNumber = null;
         }
         // One edit operation that carries the changed disk object.
         var spec = new VirtualMachineConfigSpec
         {
            DeviceChange = new[] { new VirtualDeviceConfigSpec { Operation = VirtualDeviceConfigSpecOperation.edit, Device = disk } }
         };
         var vimClient = _client.ConnectivityService.ViNetClient;
         try
         {
            vimClient.WaitForTask(new EvteTo.Vim.VirtualMachine(vimClient, InteropHelper.ConvertToMoRef(impl.ParentId)).ReconfigVM_Task(spec));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_SetVirtualHardDisk_ViError", e);
         }
         // Reads the disk again so the caller sees the size, mode and controller the server now
         // reports.
         return RefreshVirtualHardDisk(impl.ParentId, hardDisk);
      }
   }
}
