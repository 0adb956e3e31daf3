/*
 * Builds and submits virtual machine reconfiguration requests that point a network adapter at a
 * port group, add a SCSI controller, or change one. Each public method checks the connection
 * through the shared _client and reads the machine's view (device list, power state, guest id). It
 * then checks preconditions, gathers device edit, remove and add specs into one
 * VirtualMachineConfigSpec, and sends them in a single ReconfigVM_Task call. The returned task
 * reference becomes a TaskInterop through TaskService. A new controller gets the temporary key
 * -100, and disk edits in the same spec refer to that key, so the add and those edits must travel
 * together.
 */
using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    #region org directives

    using ViCore.Interop.V1.DatastoreManagement;
    using ViCore.Interop.V1.Host;
    using ViCore.Interop.V1.Inventory;
    using ViCore.Interop.V1.Service;
    using ViCore.Interop.V1.Task;
    using ViCore.Interop.V1.VirtualDevice;
    using ViCore.Impl.V1.DatastoreManagement;
    using ViCore.Impl.V1.Host;
    using ViCore.Impl.V1.Inventory;
    using ViCore.Impl.V1.Task;
    using ViCore.Types.V1;
    using ViCore.Types.V1.Inventory;
    using ViCore.Types.V1.VirtualDevice;
    using ViCore.Util10;
    using VimType = Vim;
    using VimTypes25 = Vim;
    using Sdk.Types.V1;
    using Sdk.Types.V1.ErrorHandling.VimException;
    using Sdk.Util10;
    using Sdk.Util10.ErrorHandling;
    using Sdk.Util10.Task;
    using Sdk.Util10Ps.BaseCmdlet;
    using ViCore.Impl.Resources;
    using VirtualSCSISharing = Vim.VirtualSCSISharing;
    using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

    #endregion org directives

    public partial class VirtualDeviceServiceImpl : VirtualDeviceService
    {
        #region Device ids

        /// <summary>
        /// The Uid of the device with key deviceKey of the virtual machine vmId: the device key is
        /// unique within its machine only, so the device Uid nests under the machine Uid.
        /// </summary>
        public string GetDeviceId(string vmId, string deviceKey)
        {
            // The Uid is built in two steps: a VirtualMachine name carrying vmId is appended under
            // the connection id, and the device name carrying deviceKey is then appended under
            // that machine Uid.
            string vmUid = DistinguishedName.AppendRdn(_client.ConnectionId, "VirtualMachine", vmId);
            return DistinguishedName.AppendRdn(vmUid, "VirtualDevice", deviceKey);
        }

        /// <summary>
        /// Reconnects the network adapter to the port group: a distributed port group backs the
        /// adapter with a port of its switch, a standard port group with the network of its name.
        /// The machine of the adapter is reconfigured with this one device edit.
        /// </summary>
        public TaskInterop AttachNetworkAdapter(ViCore.Interop.V1.Host.Networking.VirtualPortGroupBaseInterop portgroup, NetworkAdapterInterop adapter)
        {
            // Runs before any view is built, so a dropped connection fails here rather than
            // partway through the port group lookups.
            _client.ConnectivityService.TryVerifyIsConnected();
            var viNetClient = _client.ConnectivityService.ViNetClient;
            // The adapter's own device object is changed in place: its Backing is replaced below
            // and the same object is then sent as the edited device, so the caller's ExtensionData
            // carries the new backing even if the reconfigure fails.
            var card = (VimType.VirtualEthernetCard)adapter.ExtensionData;

            try
            {
                if (portgroup is ViCore.Interop.V1.Host.Networking.DistributedPortGroupInterop)
                {
                    // Only the key and the switch reference are fetched for the port group,
                    // because a distributed port connection needs just the port group key and the
                    // owning switch's uuid.
                    var portgroupView = new VimType.DistributedVirtualPortgroup(viNetClient, InteropHelper.ConvertToMoRef(portgroup.Id));
                    portgroupView.UpdateViewData("key", "config.distributedVirtualSwitch");
                    // The switch is reached through the moref held in the port group's config, and
                    // only its uuid is fetched.
                    var switchView = new VimType.DistributedVirtualSwitch(viNetClient, portgroupView.Config.DistributedVirtualSwitch);
                    switchView.UpdateViewData("uuid");
                    card.Backing = new VimType.VirtualEthernetCardDistributedVirtualPortBackingInfo
                    {
                        Port = new VimType.DistributedVirtualSwitchPortConnection
                        {
                            PortgroupKey = portgroupView.Key,
                            SwitchUuid = switchView.Uuid
                        }
                    };
                }
                else
                {
                    // A port group that is not distributed is matched by name, so the backing
                    // refers to the network whose name equals portgroup.Name.
                    card.Backing = new VimType.VirtualEthernetCardNetworkBackingInfo { DeviceName = portgroup.Name };
                }
            }
            catch (Exception e)
            {
                // Failures while reading the port group or switch views are turned into the
                // client's error type under the same resource key as a failed reconfigure.
                throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_AttachNetworkAdapter_ViError", e);
            }

            // A single edit spec holds the adapter with its new backing; the other devices of the
            // machine are not listed and so stay unchanged.
            var deviceChange = new VimType.VirtualDeviceConfigSpec();
            deviceChange.Operation = VimType.VirtualDeviceConfigSpecOperation.edit;
            deviceChange.Device = card;
            var vmConfigSpec = new VimType.VirtualMachineConfigSpec();
            vmConfigSpec.DeviceChange = new[] { deviceChange };

            // The adapter's ParentId is taken as the machine to reconfigure.
            var vmView = new VimType.VirtualMachine(viNetClient, InteropHelper.ConvertToMoRef(adapter.ParentId));
            VimTypes25.ManagedObjectReference taskMoRef;
            try
            {
                taskMoRef = vmView.ReconfigVM_Task(vmConfigSpec);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_AttachNetworkAdapter_ViError", e);
            }

            // The task id nests a "Task" name built from the moref string under the connection id;
            // no task info provider is passed for this operation.
            return _client.TaskService.GetTaskById(DistinguishedName.AppendRdn(_client.ConnectionId,
                "Task",
                InteropHelper.ConvertToStringId(taskMoRef)), (CmdletTaskInfoProvider)null);
        }

        #endregion

        #region SCSI Controller

        /// <summary> Add SCSI controller to the virtual machine. </summary>
        /// <param name="vm">Virtual machine instance.</param>
        /// <param name="hardDiskList">List of HardDisk instances to be attached to the SCSI controller.</param>
        /// <param name="type">Type of SCSI controller.</param>
        /// <param name="busSharingMode">Specifies how attached disks can be shared.</param>
        /// <param name="isRequestedAsync">Indicates whether the call is asynchronous.</param>
        /// <param name="messageHelper">Helper used to report non-terminating errors.</param>
        /// <returns>Task instance. Null if none of the hard disks exist.</returns>
        /// <exception cref="VimException">Thrown when the SCSI controller cannot be added to the VM.</exception>
        public TaskInterop NewScsiController(VirtualMachineInterop vm, List<HardDiskInterop> hardDiskList, ScsiControllerType type, ScsiBusSharingMode busSharingMode, bool isRequestedAsync, MessageHelper messageHelper)
        {
            _client.ConnectivityService.TryVerifyIsConnected();

            // An empty or null list is rejected before any server call, since a controller is only
            // created to carry disks.
            if (hardDiskList == null || hardDiskList.Count < 1)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VirtualDeviceServiceImpl_NewScsiController_NoHardDisks",
                    ErrorCategory.InvalidArgument, null, null, typeof(ViError),
                    ResourceHelper.ResourceService, _client.ConnectionId);
            }

            // get the VM view
            var vmView = _client.MoService.GetViNetView<VimType.VirtualMachine>(vm.Id,
                new[] {
                      "config.hardware.device",
                      "config.template",
                      "runtime.powerState",
                      "guest.guestId"
                });

            // A machine that cannot be read leads to an invalid operation error rather than a null
            // reference later on.
            if (vmView == null)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VirtualDeviceServiceImpl_NewScsiController_InvalidOperation",
                    ErrorCategory.InvalidOperation, null, null, typeof(ViError),
                    ResourceHelper.ResourceService, _client.ConnectionId);
            }

            // The machine must be powered off; the check runs before disks are filtered, so a
            // powered-on machine fails even when all disks are invalid.
            SharedParameterHelper.VerifyVmPowerState(vmView.Runtime.PowerState, PowerState.PoweredOff);

            // Changes the caller's list: disks whose key is not among the machine's devices are
            // reported and removed from it.
            FilterNonexistingDisksAndReportErrorForEach(hardDiskList, messageHelper, vmView);

            // When every requested disk was filtered out, the method returns null and does not
            // reconfigure anything, which callers must handle.
            if (hardDiskList.Count < 1)
            {
                // There are no disks to attach with this controller - do not try to create one.
                return null;
            }

            // Guest id stays null when the guest info is absent; it is only used to choose the
            // controller type when Default is requested.
            string guestOsId = null;
            if (vmView.Guest != null && vmView.Guest.GuestId != null)
            {
                guestOsId = vmView.Guest.GuestId;
            }

            VirtualSCSISharing? sharingMode = ScsiControllerImpl.ConvertScsiBusSharingModeToApi(busSharingMode);

            // Default picks the controller class from the guest OS descriptor; any other value
            // maps directly to a controller class.
            VimType.VirtualSCSIController scsiController = type == ScsiControllerType.Default ? this.CreateScsiControllerOfDefaultType(vm, guestOsId) : this.CreateScsiControllerOfType(type);
            // A negative key marks a device being added in this spec; the disk edits below use the
            // same -100 so they attach to the new controller once it exists.
            scsiController.Key = -100;
            scsiController.ControllerKey = 100;
            scsiController.SharedBus = sharingMode.Value;

            List<VimType.VirtualDeviceConfigSpec> configSpecList = new List<VimType.VirtualDeviceConfigSpec>();

            // Edit the SCSI controller of each hard disk.
            foreach (HardDiskInterop disk in hardDiskList)
            {
                VimType.VirtualDeviceConfigSpec diskDeviceConfigSpec = new VimType.VirtualDeviceConfigSpec();
                diskDeviceConfigSpec.Operation = VimType.VirtualDeviceConfigSpecOperation.edit;
                // The disk's own device object is changed, so the caller's HardDiskInterop now
                // points at the temporary controller key even if the reconfigure fails.
                diskDeviceConfigSpec.Device = ((VirtualDeviceImpl)disk).VimConfig;
                diskDeviceConfigSpec.Device.ControllerKey = scsiController.Key;
                configSpecList.Add(diskDeviceConfigSpec);
            }

            int existingScsiControllersCount = 0;
            List<int> availableBusNumers = new List<int>();
            List<int> takenPortNumbers = new List<int>();
            List<string> existingControllerIds = new List<string>();

            // Walks every existing SCSI controller to decide whether it is removed or kept, and to
            // collect the bus and unit numbers the kept ones use.
            foreach (VimType.VirtualDevice device in vmView.Config.Hardware.Device)
            {
                if (device is VimType.VirtualSCSIController)
                {
                    VimType.VirtualSCSIController existingController = (VimType.VirtualSCSIController)device;

                    bool isControllerInUse = false;
                    int attachmentsCount = 0;
                    foreach (var disk in hardDiskList)
                    {
                        // Counts how many of the moving disks sit on this controller. Example: a
                        // controller with devices [2000, 2001] and a list holding disks 2000 and
                        // 2001 gives a count of 2.
                        if (CommonUtil.HasValue(existingController.Device) &&
                            Array.Exists(existingController.Device, key => key == disk.Key))
                        {
                            attachmentsCount++;
                        }
                    }

                    // A controller is removed when IsEmpty reports its device list empty or when
                    // every device on it is a moving disk. In the example, 2 == Length 2, so it is
                    // removed; with only disk 2000 in the list, the count is 1 and it is kept.
                    isControllerInUse = CommonUtil.IsEmpty(existingController.Device) ||
                                        attachmentsCount == existingController.Device.Length;

                    if (isControllerInUse)
                    {
                        // remove the controller if no other hard disks remain attached to it
                        var removeControllerConfigSpec = new VimType.VirtualDeviceConfigSpec();
                        removeControllerConfigSpec.Operation = VimType.VirtualDeviceConfigSpecOperation.remove;
                        removeControllerConfigSpec.Device = device;
                        // Removed controllers do not count toward the maximum, and their bus and
                        // unit numbers are free for the new controller.
                        configSpecList.Add(removeControllerConfigSpec);
                    }
                    else
                    {
                        // The wrapper is built only to get the kept controller's Id for the task
                        // info.
                        ScsiControllerImpl scsiControllerImpl = new ScsiControllerImpl(existingController, vm.Id, _client);

                        existingScsiControllersCount++;
                        availableBusNumers.Add(existingController.BusNumber);
                        existingControllerIds.Add(scsiControllerImpl.Id);

                        // Unit numbers are nullable here, so a kept controller without one
                        // reserves no unit.
                        if (existingController.UnitNumber != null)
                        {
                            takenPortNumbers.Add(existingController.UnitNumber.Value);
                        }
                    }
                }
            }

            // ensure not more than the maximum number of controllers are allowed.
            int maxControllerCount = GetMaxControllersOfTypePerVm(typeof(VimType.VirtualSCSIController));
            // Only kept controllers are counted. Example: with a maximum of 4 and 4 kept
            // controllers this throws, while 3 kept and 1 removed lets the add go on.
            if (existingScsiControllersCount >= maxControllerCount)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VirtualDeviceServiceImpl_NewScsiController_MaxControllerCountReached",
                    ErrorCategory.ResourceUnavailable, null, null, typeof(ViError),
                    ResourceHelper.ResourceService, null, vm.Name, maxControllerCount);
            }

            // configure SCSI controller unit number and bus number
            for (int i = 0; i < maxControllerCount; i++)
            {
                // Takes the lowest bus number from 0 up that no kept controller uses. Example:
                // kept buses 0 and 2 give bus 1.
                if (!availableBusNumers.Contains(i))
                {
                    scsiController.BusNumber = i;
                    break;
                }
            }

            // Unit numbers are searched from 1, not 0. Example: taken units {1, 2} give unit 3; if
            // no free value is found, UnitNumber keeps whatever the new object had.
            for (int i = 1; i <= maxControllerCount; i++)
            {
                if (!takenPortNumbers.Contains(i))
                {
                    scsiController.UnitNumber = i;
                    break;
                }
            }

            // add the new SCSI controller 
            VimType.VirtualDeviceConfigSpec scsiConfig = new VimType.VirtualDeviceConfigSpec();
            // The add spec is appended after the disk edits and controller removals, so the whole
            // change goes to the server as one request.
            scsiConfig.Operation = VimType.VirtualDeviceConfigSpecOperation.add;
            scsiConfig.Device = scsiController;
            configSpecList.Add(scsiConfig);

            VimType.VirtualMachineConfigSpec vmConfigSpec = new VimType.VirtualMachineConfigSpec();
            vmConfigSpec.DeviceChange = configSpecList.ToArray();

            VimTypes25.ManagedObjectReference taskMoRef = null;
            try
            {
                // A server error while starting the task is rethrown as the client's error type,
                // under the same resource key that SetScsiController uses.
                taskMoRef = vmView.ReconfigVM_Task(vmConfigSpec);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_SetScsiController_ViError", e);
            }

            // The task info is given the Ids of the kept controllers, along with the task name and
            // async flag, when the task is resolved.
            TaskInterop task = _client.TaskService.GetTaskById(DistinguishedName.AppendRdn(_client.ConnectionId,
                "Task",
                InteropHelper.ConvertToStringId(taskMoRef)), taskObject =>
                    new VirtualDeviceCreatorTaskInfoImpl(CmdletTaskNameListViCore.NEW_SCSI_CONTROLLER,
                        isRequestedAsync, existingControllerIds,
                        typeof(ScsiControllerInterop)));
            return task;
        }

        private void FilterNonexistingDisksAndReportErrorForEach(List<HardDiskInterop> hardDiskList, MessageHelper messageHelper, VimType.VirtualMachine vmView)
        {
            // With no message helper, nothing is filtered or reported, and the list is returned to
            // the caller unchanged.
            if (hardDiskList == null || messageHelper == null)
            {
                return;
            }

            // Walks backwards so that RemoveAt does not shift the indices of entries not yet
            // visited.
            for (int i = hardDiskList.Count - 1; i >= 0; i--)
            {
                HardDiskInterop hardDisk = hardDiskList[i];
                // If the view lacks device data, no disk is judged missing and all stay in the
                // list.
                if (vmView != null && vmView.Config != null && vmView.Config.Hardware != null &&
                    vmView.Config.Hardware.Device != null)
                {
                    // The disk's key comes from its device config and is compared with every
                    // device key of the machine, not only with disks.
                    int diskKey = ((HardDiskImpl)hardDisk).VimConfig.Key;

                    bool diskExists = Array.Exists(vmView.Config.Hardware.Device,
                        device => device.Key == diskKey);

                    if (!diskExists)
                    {
                        VimException e = new VimException("Client20_VirtualDeviceServiceImpl_FilterUexistingDisksAndReportErrors_HardDiskDoesntExist",
                            ErrorCategory.ObjectNotFound,
                            String.Format(Strings.Client20_VirtualDeviceServiceImpl_ValidateDisks_HardDiskDoesntExist, hardDisk.Uid, hardDisk.CapacityKB),
                            VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
                        // Written as a non-terminating error, so the rest of the disks are still
                        // checked and the command can go on with those that exist.
                        messageHelper.WriteNonTerminatingError(e);

                        hardDiskList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary> Sets configuration parameters of a SCSI controller. </summary>
        /// <param name="scsiController">SCSI Controller instance.</param>
        /// <param name="type">Type of SCSI controller.</param>
        /// <param name="busSharingMode">Specifies how attached disks can be shared.</param>
        /// <param name="isRequestedAsync">Specifies whether the task is called asynchronously.</param>
        /// <returns>Task instance.</returns>
        /// <exception cref="VimException">Thrown when the parent VM is missing or a template, or the controller no longer exists.</exception>
        public TaskInterop SetScsiController(ScsiControllerInterop scsiController, ScsiControllerType? type, ScsiBusSharingMode? busSharingMode, bool isRequestedAsync)
        {
            _client.ConnectivityService.TryVerifyIsConnected();

            // get virtual device's VM view
            VimType.VirtualMachine vmView = null;

            // We don't support updating the controller of a template or of a running VM.
            string moRefType = InteropHelper.ConvertToMoRef(scsiController.ParentId).Type;

            // Only a parent whose moref type is VirtualMachine gets a view; any other parent
            // leaves vmView null and fails the check below.
            if (moRefType.Equals(VirtualMachineImpl.ClassInfo.TypeName))
            {
                vmView = _client.MoService.GetViNetView<VimType.VirtualMachine>(scsiController.ParentId,
                    new[] { "config.hardware.device",
                        "config.template",
                        "runtime.powerState",
                        "guest.guestId" });
            }
            // Templates are rejected together with missing machines, under the same invalid
            // operation error.
            if (vmView == null || vmView.Config.Template)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VirtualDeviceServiceImpl_SetScsiController_InvalidOperation",
                    ErrorCategory.InvalidOperation, null, null,
                    typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);
            }

            // Runs before the power state check, so a controller removed in the meantime is
            // reported as not found even on a running machine.
            AssertControllerStillExists(scsiController, vmView);

            SharedParameterHelper.VerifyVmPowerState(vmView.Runtime.PowerState, PowerState.PoweredOff);

            List<VimType.VirtualDeviceConfigSpec> configSpecList = new List<VimType.VirtualDeviceConfigSpec>();

            // The controller's own device object is changed in place, so the new sharing mode
            // shows on the caller's instance whether or not the task succeeds.
            VimType.VirtualSCSIController scsiControllerVim = (VimType.VirtualSCSIController)((VirtualDeviceImpl)scsiController).VimConfig;


            // A null busSharingMode leaves SharedBus as it is; the conversion result is applied
            // only when it is not null.
            var sharingMode = busSharingMode != null ? ScsiControllerImpl.ConvertScsiBusSharingModeToApi(busSharingMode.Value) : null;
            if (sharingMode != null)
                scsiControllerVim.SharedBus = (VirtualSCSISharing)sharingMode;


            // Changing the type means a different device class, so the old controller is removed
            // and a new one of the chosen class is added in its place.
            if (type != null)
            {
                string guestOsId = null;
                if (vmView.Guest != null && vmView.Guest.GuestId != null)
                {
                    guestOsId = vmView.Guest.GuestId;
                }

                // For Default, the parent is cast to a machine to look up the guest OS descriptor;
                // for other values the class follows the type directly.
                VimType.VirtualSCSIController newScsiController = type == ScsiControllerType.Default ? this.CreateScsiControllerOfDefaultType((VirtualMachineInterop)scsiController.Parent, guestOsId) : this.CreateScsiControllerOfType(type.Value);

                // with regards to the rest of the properties we will rely on VC
                newScsiController.Key = -100;
                // Copying these properties keeps the bus number, unit number and sharing mode
                // (including one just set above) on the replacement; only the class and key
                // differ.
                newScsiController.Backing = scsiControllerVim.Backing;
                newScsiController.BusNumber = scsiControllerVim.BusNumber;
                newScsiController.Connectable = scsiControllerVim.Connectable;
                newScsiController.ControllerKey = scsiControllerVim.ControllerKey;
                newScsiController.DeviceInfo = scsiControllerVim.DeviceInfo;
                newScsiController.HotAddRemove = scsiControllerVim.HotAddRemove;
                newScsiController.SharedBus = scsiControllerVim.SharedBus;
                newScsiController.UnitNumber = scsiControllerVim.UnitNumber;

                // remove the old controller
                VimType.VirtualDeviceConfigSpec controllerDeviceConfigSpec = new VimType.VirtualDeviceConfigSpec();
                controllerDeviceConfigSpec.Operation = VimType.VirtualDeviceConfigSpecOperation.remove;
                controllerDeviceConfigSpec.Device = scsiControllerVim;
                configSpecList.Add(controllerDeviceConfigSpec);

                //update all hard disks and configure them to use the new controller
                foreach (int attachedDiskKey in scsiControllerVim.Device ?? new int[0])
                {
                    VimType.VirtualDevice disk = Array.Find(vmView.Config.Hardware.Device,
                        virtualDevice => virtualDevice.Key == attachedDiskKey);

                    // Keys listed on the controller but missing from the machine's device list are
                    // skipped.
                    if (disk != null)
                    {
                        VimType.VirtualDeviceConfigSpec diskDeviceConfigSpec = new VimType.VirtualDeviceConfigSpec();
                        diskDeviceConfigSpec.Operation = VimType.VirtualDeviceConfigSpecOperation.edit;
                        diskDeviceConfigSpec.Device = disk;
                        // The disk object from the view is edited to point at the temporary key
                        // -100, so it lands on the new controller when the add is applied.
                        diskDeviceConfigSpec.Device.ControllerKey = newScsiController.Key;
                        configSpecList.Add(diskDeviceConfigSpec);
                    }
                }

                // add the new controller
                VimType.VirtualDeviceConfigSpec scsiConfig = new VimType.VirtualDeviceConfigSpec();
                scsiConfig.Operation = VimType.VirtualDeviceConfigSpecOperation.add;
                scsiConfig.Device = newScsiController;
                // The order is removal of the old controller, disk edits, then the add, all inside
                // one spec.
                configSpecList.Add(scsiConfig);
            }
            else
            {
                // update the actual Scsi controller
                VimType.VirtualDeviceConfigSpec controllerDeviceConfigSpec = new VimType.VirtualDeviceConfigSpec();
                // Without a type change, a single edit sends the controller with any new sharing
                // mode; its other properties are sent as they were read.
                controllerDeviceConfigSpec.Operation = VimType.VirtualDeviceConfigSpecOperation.edit;
                controllerDeviceConfigSpec.Device = scsiControllerVim;
                configSpecList.Add(controllerDeviceConfigSpec);
            }

            // compose the spec that will change the VM's SCSI controller configuration
            VimType.VirtualMachineConfigSpec vmConfigSpec = new VimType.VirtualMachineConfigSpec();
            vmConfigSpec.DeviceChange = configSpecList.ToArray();

            // Replace the virtual device in the VM - update its hardware config
            VimTypes25.ManagedObjectReference taskMoRef = null;
            try
            {
                taskMoRef = vmView.ReconfigVM_Task(vmConfigSpec);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_SetScsiController_ViError", e);
            }

            // The task info is given the controller's Id, so the result refers to the controller
            // being set.
            TaskInterop task = _client.TaskService.GetTaskById(DistinguishedName.AppendRdn(_client.ConnectionId,
                "Task",
                InteropHelper.ConvertToStringId(taskMoRef)), taskObject =>
                    new VirtualDeviceSetterTaskInfoImpl(CmdletTaskNameListViCore.SET_SCSI_CONTROLLER,
                        isRequestedAsync, scsiController.Id,
                        typeof(ScsiControllerInterop)));
            return task;
        }

        /// <summary>Verify that the controller has not been removed by another client's actions in the meanwhile.</summary>
        /// <param name="controller">SCSI controller instance.</param>
        /// <param name="vmView">Virtual machine view.</param>
        /// <exception cref="VimException">Thrown when the controller has been already removed from its parent VM.</exception>
        private void AssertControllerStillExists(ScsiControllerInterop controller, VimType.VirtualMachine vmView)
        {
            // If the view lacks device data, the check is skipped and no error is raised.
            if (vmView != null && vmView.Config != null && vmView.Config.Hardware != null &&
                vmView.Config.Hardware.Device != null)
            {
                // Holds the controller's key; a match on the key of any device on the machine
                // counts as the controller still being present.
                int diskKey = controller.Key;

                bool controllerExists = Array.Exists(vmView.Config.Hardware.Device,
                    device => device.Key == diskKey);

                if (!controllerExists)
                {
                    throw new VimException("Client20_VirtualDeviceServiceImpl_AssertControllerStillExists_ScsiControllerDoesntExist",
                        ErrorCategory.ObjectNotFound,
                        String.Format(Strings.Client20_VirtualDeviceServiceImpl_AssertControllerStillExists_ScsiControllerDoesntExist, controller.Uid),
                        VimExceptionSeverity.Error, null, null, null, _client.ConnectionId);
                }
            }
        }

        /// <summary>
        /// Create an SCSI controller based on guest OS type.
        /// </summary>
        /// <param name="vm">Virtual machine instance.</param>
        /// <param name="guestOsId">Id of the guest OS.</param>
        /// <returns>SCSI Controller.</returns>
        private VimType.VirtualSCSIController CreateScsiControllerOfDefaultType(VirtualMachineInterop vm, string guestOsId)
        {
            // The descriptor comes from VmService for this machine and guest id, and the class is
            // then chosen from its recommendation.
            return CreateScsiControllerByGuestOs(_client.VmService.GetVmGuestOsDescriptor(vm, guestOsId));
        }

        private VimType.VirtualSCSIController CreateScsiControllerOfType(ScsiControllerType type)
        {
            VimType.VirtualSCSIController scsiController = null;

            // Only the four explicit types map to a class; any other value, Default included,
            // throws, so callers resolve Default first.
            switch (type)
            {
                case ScsiControllerType.ParaVirtual:
                    scsiController = new VimType.ParaVirtualSCSIController();
                    break;
                case ScsiControllerType.VirtualBusLogic:
                    scsiController = new VimType.VirtualBusLogicController();
                    break;
                case ScsiControllerType.VirtualLsiLogic:
                    scsiController = new VimType.VirtualLsiLogicController();
                    break;
                case ScsiControllerType.VirtualLsiLogicSAS:
                    scsiController = new VimType.VirtualLsiLogicSASController();
                    break;
                default:
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_VirtualDeviceServiceImpl_CreateScsiControllerOfType_UnsupportedType",
                        ErrorCategory.InvalidArgument, null, null, typeof(ViError),
                        ResourceHelper.ResourceService, _client.ConnectionId, type);
            }

            return scsiController;
        }

        internal static VimType.VirtualSCSIController CreateScsiControllerByGuestOs(VimType.GuestOsDescriptor guestOsInfo)
        {
            VimType.VirtualSCSIController scsiController = null;
            // The descriptor's recommended controller wins when it is set.
            string recomendedControllerId = guestOsInfo.RecommendedSCSIController;

            // Without a recommendation, the first entry in list order that matches one of the four
            // known SCSI names is used. Example: a list with an unknown id, then
            // ParaVirtualSCSIController, then VirtualLsiLogicController gives ParaVirtual.
            if (String.IsNullOrEmpty(recomendedControllerId) && guestOsInfo.SupportedDiskControllerList != null)
            {
                foreach (string controllerId in guestOsInfo.SupportedDiskControllerList)
                {
                    if (controllerId == "VirtualBusLogicController"
                        || controllerId == "ParaVirtualSCSIController"
                        || controllerId == "VirtualLsiLogicController"
                        || controllerId == "VirtualLsiLogicSASController")
                    {
                        recomendedControllerId = controllerId;
                        break;
                    }
                }
            }

            // Any unknown or null id falls to the default case, so this method always returns an
            // LSI Logic controller when nothing else matches.
            switch (recomendedControllerId)
            {
                case "VirtualLsiLogicSASController":
                    scsiController = new VimType.VirtualLsiLogicSASController();
                    break;
                case "VirtualLsiLogicController":
                    scsiController = new VimType.VirtualLsiLogicController();
                    break;
                case "ParaVirtualSCSIController":
                    scsiController = new VimType.ParaVirtualSCSIController();
                    break;
                case "VirtualBusLogicController":
                    scsiController = new VimType.VirtualBusLogicController();
                    break;
                default:
                    scsiController = new VimType.VirtualLsiLogicController();
                    break;
            }

            return scsiController;
        }

        #endregion SCSI Controller
    }
}
