/*
 * Builds the server-side specs for creating and cloning virtual machines. It covers disk
 * relocation settings for clones, device specs for new VMs, a default target folder, and Storage
 * DRS placement when the target storage is a datastore cluster. The NewVM overloads shown fold the
 * resource pool, vApp and host arguments into a single container and forward to other overloads.
 * Both GenerateAndApplySdrsRecommendation methods follow one sequence: refresh the storage pod's
 * view data, build a pod selection spec and a placement spec, ask the storage resource manager for
 * recommendations, then apply the first one and return its task reference. GetDevices,
 * GetNewDiskKeys and ThrowStorageDrsException are the helpers used inside that sequence.
 */
using System;
using System.Collections.Generic;

using EvteTo.Vim;

using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm;
using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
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
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using VirtualMachine = EvteTo.Vim.VirtualMachine;
using VirtualDevice = EvteTo.Vim.VirtualDevice;
using Folder = EvteTo.Vim.Folder;
using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    /// <summary>
    /// Class that implements the ViCore's VmService.
    /// </summary>
    public partial class VmServiceImpl : VmService
    {
        /// <summary>
        /// Initializes the storage format of the cloned VM's disks.
        /// </summary>
        /// <param name="sourceVM">The VM whose properties are cloned.</param>
        /// <param name="diskStorageFormat">The policy for the VM's disks.</param>
        /// <param name="datastoreRef">The target datastore hosting the
        /// clone's disks.
        /// If null then the clone will be placed on the same datastore as
        /// the source VM.</param>
        /// <param name="cloneSpec">The clone spec whose storage format to set.</param>
        private static void InitDiskStorageFormat(VirtualMachine sourceVM,
            VirtualDiskStorageFormat diskStorageFormat,
            ManagedObjectReference datastoreRef, VirtualMachineCloneSpec cloneSpec)
        {
            // Per-disk locators are computed first, for the target datastore or for the source
            // VM's datastore when datastoreRef is null, and stored on the clone spec's location
            // before the whole-VM transform is chosen.
            var diskLocators = VirtualDeviceServiceImpl.GetDiskRelocateSpec(sourceVM, datastoreRef, diskStorageFormat);
            cloneSpec.Location.Disk = diskLocators;

            // Maps the requested format onto the clone-wide transform: both thin variants become
            // sparse and the three thick variants become flat. Any other value leaves
            // Location.Transform as it already was.
            switch (diskStorageFormat)
            {
                case VirtualDiskStorageFormat.Thin:
                case VirtualDiskStorageFormat.Thin2GB:
                    cloneSpec.Location.Transform = VirtualMachineRelocateTransformation.sparse;
                    break;

                case VirtualDiskStorageFormat.Thick:
                case VirtualDiskStorageFormat.Thick2GB:
                case VirtualDiskStorageFormat.EagerZeroedThick:
                    cloneSpec.Location.Transform = VirtualMachineRelocateTransformation.flat;
                    break;
            }
        }

        /// <summary>
        /// Clone path for Storage DRS: asks the server where to put a copy of vmId inside the
        /// datastore cluster given by storage, then starts applying the first recommendation and
        /// returns that task's reference. Host and pool are read from cloneSpec.Location, so the
        /// location must be filled before the call.
        /// </summary>
        private ManagedObjectReference GenerateAndApplySdrsRecommendation(
            FolderInterop location,
            string name,
            VirtualMachineCloneSpec cloneSpec,
            StorageResourceInterop storage,
            string vmId,
            VirtualMachine vimVM,
            AdvancedOption[] options,
            VirtualDiskStorageFormat? diskStorageFormat)
        {
            ManagedObjectReference task;
            // storage.Id is turned into a managed object reference and wrapped as a storage pod,
            // so storage is expected to be a datastore cluster.
            var datastoreCluster = new StoragePod(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(storage.Id));

            // Get alert info, storage drs config alert info information
            datastoreCluster.UpdateViewData();
            StorageDrsPodSelectionSpec podSelectionSpec = new StorageDrsPodSelectionSpec();
            podSelectionSpec.StoragePod = InteropHelper.ConvertToMoRef(storage.Id);
            // The pod reference is passed as storageDrsVm. Devices come from the source VM's
            // current hardware, which GetDevices(VirtualMachineConfigInfo) returns in full, and no
            // new disk keys are given. Intra-VM affinity uses the cluster's
            // DefaultIntraVmAffinity, falling back to true when unset. That property path is read
            // only after UpdateViewData above has loaded it.
            podSelectionSpec.InitialVmConfig = ExtractVmPodConfigForPlacement(
                storageDrsVm: InteropHelper.ConvertToMoRef(storage.Id),
                additionalOptions: CommonUtil.ConvertToList(options),
                newVmName: name,
                newVmDevices: GetDevices(vimVM.Config),
                newVmDiskKeys: null,
                useExistingVmSettings: false,
                useExistingIntraAffinity: datastoreCluster.PodStorageDrsEntry.StorageDrsConfig.PodConfig.DefaultIntraVmAffinity ?? true,
                diskStorageFormat: diskStorageFormat);

            StoragePlacementSpec storagePlacementSpec = new StoragePlacementSpec();
            // With the "clone" type the server places a copy of the VM named by Vm under
            // CloneName. ConfigSpec reuses cloneSpec.Config as it is, which may be null.
            storagePlacementSpec.Type = "clone";
            storagePlacementSpec.Vm = InteropHelper.ConvertToMoRef(vmId);
            storagePlacementSpec.CloneName = name;
            storagePlacementSpec.CloneSpec = cloneSpec;
            storagePlacementSpec.ConfigSpec = cloneSpec.Config;
            storagePlacementSpec.Folder = InteropHelper.ConvertToMoRef(location.Id);
            storagePlacementSpec.Host = cloneSpec.Location.Host;
            storagePlacementSpec.ResourcePool = cloneSpec.Location.Pool;
            storagePlacementSpec.PodSelectionSpec = podSelectionSpec;

            // The manager is bound to the connection's client and to the StorageResourceManager
            // reference from that client's service content.
            StorageResourceManager viClientSrm = new StorageResourceManager(_client.ConnectivityService.ViNetClient, _client.ConnectivityService.ViNetClient.ServiceContent.StorageResourceManager);

            try
            {
                // An empty recommendation list makes ThrowStorageDrsException raise an
                // InsufficientResourcesFault. Because that happens inside the try, the fault is
                // caught below and converted like any server error.
                StoragePlacementResult result = viClientSrm.RecommendDatastores(storagePlacementSpec);

                if (CommonUtil.IsEmpty(result.Recommendations))
                {
                    ThrowStorageDrsException(result);
                }
                // Only the first recommendation's key is applied; any further recommendations are
                // ignored.
                task = viClientSrm.ApplyStorageDrsRecommendation_Task(new String[] { result.Recommendations[0].Key });
            }
            catch (Exception ex)
            {
                // Every failure in the block, whether raised by the server or thrown locally, is
                // rewrapped under one error id.
                throw _client.ErrorService.ConvertRawServerException(
                                "Client20_VmServiceImpl_ApplySdrsRecommendation_ViError", ex);
            }

            return task;
        }

        /// <summary>
        /// Turns an OS customization spec into a server CustomizationSpecItem. A null spec gives
        /// null. A named persistent spec is fetched from the server by name. Any other spec is
        /// looked up again by Id through the core service, and the first match is converted with
        /// InitCustomizationSpecItem.
        /// </summary>
        private CustomizationSpecItem GetSpecItem(OSCustomizationSpecInterop spec)
        {
            CustomizationSpecItem result = null;
            if (spec == null)
            {
                return result;
            }
            if (!string.IsNullOrEmpty(spec.Name) && spec.Type == OSCustomizationSpecType.Persistent)
            {
                result = _client.VmGuestService.GetCustomizationSpecItem(spec.Name);
            }
            else
            {
                var correctedSpecId = spec.Id;
                // Each square bracket in the Id gets a backtick in front, the PowerShell escape
                // for wildcard brackets, so "Spec[1]" becomes "Spec`[1`]" before it is used as a
                // lookup name.
                correctedSpecId = correctedSpecId.Replace("[", "`[");
                correctedSpecId = correctedSpecId.Replace("]", "`]");
                var specs = ViCoreServiceFactory.ViCoreService.GetOSCustomizationSpec(new[] { correctedSpecId }, null, null, _client);
                // specs[0] assumes the lookup returned at least one match.
                result = _client.VmGuestService.InitCustomizationSpecItem(specs[0]);
            }
            return result;
        }

        /// <inheritdoc />
        [Obsolete("Use the overload that takes as parameteres NewVmParameters.")]
        public TaskInterop NewVM(VMHostInterop host, string name, ResourcePoolInterop resourcePool, VAppInterop vApp,
            FolderInterop location, StorageResourceInterop datastore, long[] diskSizes, string[] diskPaths, VirtualDiskStorageFormat? diskStorageFormat, long memorySize, int cpuCount,
            bool hasFloppy, bool hasCD, string guestId, string alternateGuestName, string[] networks,
            OSCustomizationSpecInterop customization, bool allowNested, bool isRequestedAsync, string description,
            HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse,
            DrsAutomationLevel? drsAutomationLevel,
            VMSwapfilePolicy? vmSwapfilePolicy,
            VMVersion? vmVersion,
            AdvancedOption[] options)
        {
            // A resource pool and a vApp together are rejected; at most one of them may name the
            // container.
            if (resourcePool != null && vApp != null)
            {
                throw new InvalidArgument("Client20_VMServiceImpl_RegisterVM_BothRPAndVAppSpecified",
                                          ErrorCategory.InvalidArgument,
                                          Strings.Client20_VMServiceImpl_NewVM_BothRPAndVAppSpecified, VimExceptionSeverity.Error,
                                          null, null, null, _client.ConnectionId);
            }

            // The pool wins over the vApp. If neither is given, the host itself becomes the
            // container and hostParam is null, so the host is not passed twice. For example, host
            // H with pool P gives container P and host H, while host H alone gives container H and
            // host null.
            VIContainerInterop viContainer = null;
            if (resourcePool != null)
            {
                viContainer = resourcePool;
            }
            else if (vApp != null)
            {
                viContainer = vApp;
            }
            VMHostInterop hostParam;
            if (viContainer != null)
            {
                hostParam = host;
            }
            else
            {
                viContainer = host;
                hostParam = null;
            }
            // Forwards every argument unchanged to the container-based overload, with no
            // portgroups.
            return NewVM(hostParam, name, viContainer, location, datastore, diskSizes, diskPaths, diskStorageFormat, memorySize, cpuCount,
                hasFloppy, hasCD, guestId, alternateGuestName, networks, customization, allowNested, isRequestedAsync, description,
                haRestartPriority, haIsolationResponse, drsAutomationLevel, vmSwapfilePolicy, vmVersion, options: options,
                portgroups: null);
        }

        /// <inheritdoc />
        public TaskInterop NewVM(TemplateInterop template,
                                  VMHostInterop host,
                                  string name,
                                  ResourcePoolInterop resourcePool,
                                  VAppInterop vApp,
                                  FolderInterop location,
                                  StorageResourceInterop datastore,
                                  VirtualDiskStorageFormat? diskStorageFormat,
                                  OSCustomizationSpecInterop customization,
                                  bool allowNested,
                                  bool isRequestedAsync,
                                  string description,
                                  HARestartPriority? haRestartPriority,
                                  HAIsolationResponse? haIsolationResponse, DrsAutomationLevel? drsAutomationLevel,
                                  AdvancedOption[] options)
        {
            // Same rule as the other overload: a resource pool and a vApp cannot both be given.
            if (resourcePool != null && vApp != null)
            {
                throw new InvalidArgument("Client20_VMServiceImpl_RegisterVM_BothRPAndVAppSpecified",
                                          ErrorCategory.InvalidArgument,
                                          Strings.Client20_VMServiceImpl_NewVM_BothRPAndVAppSpecified, VimExceptionSeverity.Error,
                                          null, null, null, _client.ConnectionId);
            }

            // Same selection as above: pool, then vApp, otherwise the host becomes the container
            // and hostParam becomes null.
            VIContainerInterop viContainer = null;
            if (resourcePool != null)
            {
                viContainer = resourcePool;
            }
            else if (vApp != null)
            {
                viContainer = vApp;
            }
            VMHostInterop hostParam;
            if (viContainer != null)
            {
                hostParam = host;
            }
            else
            {
                viContainer = host;
                hostParam = null;
            }

            // Forwards to the template overload that takes a single container.
            return NewVM(template, hostParam, name, viContainer, location, datastore, diskStorageFormat, customization, allowNested, isRequestedAsync, description,
                haRestartPriority, haIsolationResponse, drsAutomationLevel, options);
        }

        /// <summary>
        /// Generate the configuration specifications for the devices for a new VM.
        /// </summary>
        /// <param name="hostId">The ID of the host.</param>
        /// <param name="configTarget">The configuration target.</param>
        /// <param name="datastoreBrowserId">The ID of the datastore browser.</param>
        /// <param name="datastoreVolumeName">The name of the datastore volume.</param>
        /// <param name="guestOsInfo">The guest OS information.</param>
        /// <param name="diskControllerKey">The key of the disk controller.</param>
        /// <param name="hasFloppy">True to use a floppy drive.</param>
        /// <param name="hasCD">True to use a CD drive.</param>
        /// <param name="ideController">The ide controller.</param>
        /// <param name="diskSizes">The disk sizes.</param>
        /// <param name="diskStorageFormat">The storage format of the disks.</param>
        /// <param name="diskPaths">The disk paths.</param>
        /// <param name="networks">The networks.</param>
        /// <param name="portgroups">Virtual Portgroups to connect the network adapter to.</param>
        /// <returns>The list of device configuration specifications.</returns>
        private List<VirtualDeviceConfigSpec> GenerateDeviceConfigSpecs(string hostId, ConfigTarget configTarget, string datastoreBrowserId, string datastoreVolumeName, GuestOsDescriptor guestOsInfo, int diskControllerKey, bool hasFloppy, bool hasCD, VirtualDevice ideController, long[] diskSizes, VirtualDiskStorageFormat? diskStorageFormat, string[] diskPaths, string[] networks, IList<VirtualPortGroupBaseInterop> portgroups)
        {
            // Specs are added in this order: SCSI controller, optional floppy, optional CD, disks
            // from sizes, disks from paths, then network adapters. Every entry uses the add
            // operation.
            List<VirtualDeviceConfigSpec> specs = new List<VirtualDeviceConfigSpec>();

            // Create a new controller based on the VM's guestOS.
            VirtualSCSIController newController = VirtualDeviceServiceImpl.CreateScsiControllerByGuestOs(guestOsInfo);
            // The controller sits on bus 0 with the caller's key, and every disk below passes
            // diskControllerKey, so all new disks attach to this controller. Bus sharing is off.
            newController.BusNumber = 0;
            newController.Key = diskControllerKey;
            newController.SharedBus = VirtualSCSISharing.noSharing;

            VirtualDeviceConfigSpec controllerSpec = new VirtualDeviceConfigSpec();
            controllerSpec.Operation = VirtualDeviceConfigSpecOperation.add;
            controllerSpec.Device = newController;

            specs.Add(controllerSpec);

            if (hasFloppy)
            {
                VirtualFloppyRemoteDeviceBackingInfo backingInfo = new VirtualFloppyRemoteDeviceBackingInfo();
                // The floppy gets a remote backing with an empty device name, so no host device is
                // bound to it.
                backingInfo.DeviceName = String.Empty;

                VirtualFloppy floppy = new VirtualFloppy();
                floppy.Backing = backingInfo;
                // A negative key marks a device being added; in the vSphere API the server assigns
                // the real key.
                floppy.Key = -1;

                VirtualDeviceConfigSpec floppySpec = new VirtualDeviceConfigSpec();
                floppySpec.Operation = VirtualDeviceConfigSpecOperation.add;
                floppySpec.Device = floppy;

                specs.Add(floppySpec);
            }

            // The CD drive is added only when an IDE controller exists. If hasCD is true but
            // ideController is null, no CD spec is produced.
            if (hasCD && (ideController != null))
            {
                VirtualCdromRemoteAtapiBackingInfo backingInfo = new VirtualCdromRemoteAtapiBackingInfo();
                backingInfo.DeviceName = String.Empty;

                VirtualCdrom cd = new VirtualCdrom();
                cd.Backing = backingInfo;
                cd.Key = -1;
                cd.ControllerKey = ideController.Key;

                // The CD starts disconnected and does not connect at power-on, but the guest may
                // connect it.
                VirtualDeviceConnectInfo connectInfo = new VirtualDeviceConnectInfo();
                connectInfo.AllowGuestControl = true;
                connectInfo.Connected = false;
                connectInfo.StartConnected = false;

                cd.Connectable = connectInfo;

                VirtualDeviceConfigSpec cdSpec = new VirtualDeviceConfigSpec();
                cdSpec.Operation = VirtualDeviceConfigSpecOperation.add;
                cdSpec.Device = cd;

                specs.Add(cdSpec);
            }

            // busEntry counts disks across both loops, and unitNumber starts at -100 and drops by
            // one per disk. For example, sizes [10, 20] plus one path give the pairs (-100, 0),
            // (-101, 1) and (-102, 2).
            int busEntry = 0;
            int unitNumber = -100;
            if (diskSizes != null && diskSizes.Length > 0)
            {
                foreach (long diskSize in diskSizes)
                {
                    // Each size is multiplied by 1024 before it is passed, so 10 becomes 10240.
                    // New disks go on datastoreVolumeName with the requested storage format.
                    specs.Add(VirtualDeviceServiceImpl.CreateDiskSpec(unitNumber, diskControllerKey, busEntry, diskSize * 1024,
                                                     PersistencePolicy.Persistent, DiskType.Flat,
                                                     datastoreVolumeName, diskStorageFormat,
                                                     false, null, null, null, null, false, false));
                    busEntry++;
                    unitNumber--;
                }
            }
            if (diskPaths != null && diskPaths.Length > 0)
            {
                foreach (string diskPath in diskPaths)
                {
                    // Check Datastore Access.
                    _validator.TryValidateVmDiskPath(datastoreBrowserId, diskPath);
                    // Existing disk files are attached with size 0, after each path has been
                    // validated through the datastore browser.
                    specs.Add(VirtualDeviceServiceImpl.CreateDiskSpec(unitNumber, diskControllerKey, busEntry, 0,
                                                     PersistencePolicy.Persistent,
                                                     DiskType.Flat, diskPath, diskStorageFormat));
                    busEntry++;
                    unitNumber--;
                }
            }

            // The adapter type comes from the guest OS descriptor. Network specs for the given
            // networks or portgroups are appended last.
            VirtualNetworkAdapterType adapterType = VirtualDeviceServiceImpl.TryGetNetworkAdapterType(guestOsInfo);

            specs.AddRange(_client.VirtualDeviceService.CreateNetworkSpecList(networks, portgroups,
                                                                         hostId,
                                                                         configTarget, adapterType));

            return specs;
        }

        /// <summary>
        /// Fills in a missing folder only. When location is null it becomes the VM folder of the
        /// nearest parent datacenter of inventoryItem. If no such datacenter exists, a client-side
        /// ResourceUnavailable error is thrown. A non-null location is left as it is.
        /// </summary>
        private void AdjustLocation(ref FolderInterop location, InventoryItemImpl inventoryItem)
        {
            if (location == null)
            {
                DatacenterInterop parentDatacenter = inventoryItem.GetNearestParentOfType<DatacenterInterop>
                    (DatacenterImpl.ClassInfo.TypeName);
                if (parentDatacenter != null)
                {
                    location = parentDatacenter.GetVmFolder();
                }
                else
                {
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_VmHostServiceImpl_NewVm_HostDataCenterNotFound",
                        ErrorCategory.ResourceUnavailable, inventoryItem, null, typeof(ViError),
                        ResourceHelper.ResourceService, _client.ConnectionId);
                }
            }
        }

        private void ValidateStorageDrsParameters(AdvancedOption[] options,
            StorageResourceInterop storage)
        {
            // Advanced options or a datastore-cluster target require server API version 5.0 or
            // later.
            if (!CommonUtil.IsEmpty(options) || storage is DatastoreCluster)
            {
                _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);
            }

            // A datastore-cluster target must also have Storage DRS enabled, which
            // AssertStorageDrsEnabled enforces.
            if (storage is DatastoreCluster)
            {
                AssertStorageDrsEnabled((DatastoreCluster)storage);
            }
        }

        /// <summary>
        /// Creation path for Storage DRS, the counterpart of the clone overload. It uses the
        /// "create" type, takes the devices and new disk keys from the config spec's added disks,
        /// and treats folder and host as optional. The storage resource manager runs on the client
        /// argument, while its reference is read from the connection's service content.
        /// </summary>
        private ManagedObjectReference GenerateAndApplySdrsRecommendation(
            AdvancedOption[] options,
            StorageResourceInterop storage,
            VMHostInterop host,
            string name,
            VirtualMachineConfigSpec config,
			EvteTo.Vim.VimClient client,
            Folder vmFolder,
            string resourcePoolId,
            VirtualDiskStorageFormat? diskStorageFormat)
        {
            ManagedObjectReference task;
            var datastoreCluster = new StoragePod(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(storage.Id));

            // Get alert info, storage drs config alert info information
            datastoreCluster.UpdateViewData();
            StorageDrsPodSelectionSpec podSelectionSpec = new StorageDrsPodSelectionSpec();
            podSelectionSpec.StoragePod = InteropHelper.ConvertToMoRef(storage.Id);
            // Unlike the clone path, only the disks being added are passed, along with their keys.
            // GetNewDiskKeys requires config.DeviceChange to be non-null.
            podSelectionSpec.InitialVmConfig = ExtractVmPodConfigForPlacement(
                storageDrsVm: InteropHelper.ConvertToMoRef(storage.Id),
                additionalOptions: CommonUtil.ConvertToList(options),
                newVmName: name,
                newVmDevices: GetDevices(config),
                newVmDiskKeys: GetNewDiskKeys(config),
                useExistingVmSettings: false,
                useExistingIntraAffinity: datastoreCluster.PodStorageDrsEntry.StorageDrsConfig.PodConfig.DefaultIntraVmAffinity ?? true,
                diskStorageFormat: diskStorageFormat);


            StoragePlacementSpec storagePlacementSpec = new StoragePlacementSpec();
            // "create" placement sends no source VM or clone spec, only the new VM's config,
            // folder, optional host and resource pool.
            storagePlacementSpec.Type = "create";
            storagePlacementSpec.ConfigSpec = config;
            storagePlacementSpec.Folder = vmFolder != null ? vmFolder.MoRef : null;
            storagePlacementSpec.Host = host != null ? InteropHelper.ConvertToMoRef(host.Id) : null;
            storagePlacementSpec.ResourcePool = InteropHelper.ConvertToMoRef(resourcePoolId);
            storagePlacementSpec.PodSelectionSpec = podSelectionSpec;


            StorageResourceManager viClientSrm = new StorageResourceManager(client, _client.ConnectivityService.ViNetClient.ServiceContent.StorageResourceManager);

            try
            {
                StoragePlacementResult result = viClientSrm.RecommendDatastores(storagePlacementSpec);

                // Same handling as the clone path: an empty result throws inside the try, and the
                // exception is then converted below.
                if (CommonUtil.IsEmpty(result.Recommendations))
                {
                    ThrowStorageDrsException(result);
                }
                // Only the first recommendation is applied.
                task = viClientSrm.ApplyStorageDrsRecommendation_Task(new String[] { result.Recommendations[0].Key });
            }
            catch (Exception ex)
            {
                throw _client.ErrorService.ConvertRawServerException(
                                "Client20_VmServiceImpl_ApplySdrsRecommendation_ViError", ex);
            }

            return task;
        }

        /// <summary>
        /// Collects only the VirtualDisk devices marked for addition. Returns null, not an empty
        /// array, when DeviceChange is null or contains no added disks.
        /// </summary>
        internal static VirtualDevice[] GetDevices(VirtualMachineConfigSpec config)
        {
            List<VirtualDevice> deviceList = new List<VirtualDevice>();

            if (config.DeviceChange != null)
            {
                foreach (VirtualDeviceConfigSpec deviceConfig in config.DeviceChange)
                {

                    if (deviceConfig.Operation == VirtualDeviceConfigSpecOperation.add && deviceConfig.Device is VirtualDisk)
                    {
                        deviceList.Add(deviceConfig.Device);
                    }
                }
            }
            return deviceList.Count > 0 ? deviceList.ToArray() : null;
        }

        /// <summary>
        /// Returns every hardware device of an existing VM, not only disks; config.Hardware must be
        /// non-null.
        /// </summary>
        internal static VirtualDevice[] GetDevices(VirtualMachineConfigInfo config)
        {
            return config.Hardware.Device;
        }

        /// <summary>
        /// Builds the message from the base resource text. The DRS fault's reason is appended when
        /// present, and then the localized message of the first fault on the first per-VM entry,
        /// when both lists are non-empty. The method always throws InsufficientResourcesFault.
        /// </summary>
        internal static void ThrowStorageDrsException(StoragePlacementResult placementResult)
        {
            string issue = EvteTo.VimAutomation.ViCore.Impl.Resources.Strings.Client20_VmServiceImpl_NewVM_CannotCreateVM;
            if (placementResult.DrsFault != null)
            {
                issue += " " + placementResult.DrsFault.Reason;
            }
            if (placementResult.DrsFault != null
                && !CommonUtil.IsEmpty(placementResult.DrsFault.FaultsByVm)
                && !CommonUtil.IsEmpty(placementResult.DrsFault.FaultsByVm[0].Fault))
            {
                issue += " " + placementResult.DrsFault.FaultsByVm[0].Fault[0].LocalizedMessage;
            }
            throw new InsufficientResourcesFault("Client20_VmServiceImpl_ProcessSdrsErrors_CannotCreateVM", ErrorCategory.ResourceUnavailable, issue, VimExceptionSeverity.Error, 
                null, null, null, null, null);
        }

        /// <summary>
        /// Returns the keys of the VirtualDisk devices marked for addition, in spec order. The
        /// result is an empty array when there are none, which differs from GetDevices.
        /// DeviceChange must be non-null here, because it is iterated without a check.
        /// </summary>
        internal static int[] GetNewDiskKeys(VirtualMachineConfigSpec config)
        {
            List<int> keyList = new List<int>();

            foreach (VirtualDeviceConfigSpec deviceConfig in config.DeviceChange)
            {
                if (deviceConfig.Operation == VirtualDeviceConfigSpecOperation.add && deviceConfig.Device is VirtualDisk)
                {
                    keyList.Add(deviceConfig.Device.Key);
                }
            }
            return keyList.ToArray();
        }

    }
}
