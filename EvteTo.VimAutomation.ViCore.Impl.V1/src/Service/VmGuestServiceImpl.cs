/*
 * Edits the NIC mappings of OS customization specs and runs guest operations (scripts and file
 * copies) on virtual machines. A spec of type Persistent is read from the server with
 * GetCustomizationSpecItem and written back with ModifyServersideSpec. Other specs live in
 * ClientSideOSCustomizationSpecRegistry, keyed by spec name. Mapping positions are 1-based, and
 * mapping wrappers carry versions kept by ObjectVersionService, so a wrapper made before a reorder
 * is rejected. Each guest operation gets the guest operations managers, authenticates, does its
 * work and releases the authentication in a finally block. Copies from guest to host walk guest
 * folders through a queue and check that each host path stays under the destination folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using CustomizationAdapterMapping = EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization.OSCustomizationNicMapping;
using CustomizationIPSettings = EvteTo.VimAutomation.ViCore.Impl.V1.OSCustomization.OSCustomizationNicMappingImpl;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class VmGuestServiceImpl : VmGuestService
    {
        #region Nic Mapping

        /// <summary>
        /// Public entry point; it only forwards every argument to CreateOSCustomizationNicMapping.
        /// </summary>
        public static CustomizationAdapterMapping NewOSCustomizationNicMapping(
            OSCustomizationSpecInterop spec,
            string mac,
            int? position,
            OSCustomizationIPMode ipConfiguration,
            string vcApplicationArgument,
            String ipAddress,
            String subnetMask,
            String defaultGateway,
            String alternateGateway,
            String[] dnsServer,
            String[] wins
        )
        {
            return CreateOSCustomizationNicMapping(spec, mac, position, ipConfiguration, vcApplicationArgument,
                ipAddress, subnetMask, defaultGateway, alternateGateway, dnsServer, wins);
        }

        /// <summary>
        /// Builds the API mapping, inserts it into the spec's list at the requested 1-based
        /// position and writes the list back. It returns a wrapper whose version has been
        /// incremented. A null position, or one past the end, appends. For example, with two
        /// existing entries and position 5, the entry becomes the third and the wrapper reports
        /// position 3.
        /// </summary>
        internal static CustomizationAdapterMapping CreateOSCustomizationNicMapping(
            OSCustomizationSpecInterop spec,
            string mac,
            int? position,
            OSCustomizationIPMode ipConfiguration,
            string vcApplicationArgument,
            String ipAddress,
            String subnetMask,
            String defaultGateway,
            String alternateGateway,
            String[] dnsServer,
            String[] wins)
        {
            // Null is passed as the existing mapping, so the helper starts from a fresh API object
            // rather than updating an entry.
            var mapping = CreateApiNicMapping(ipConfiguration, vcApplicationArgument, ipAddress, subnetMask,
                defaultGateway,
                alternateGateway, dnsServer, wins, mac, null);
            // Persistent specs are changed by read-modify-write against the server; all other
            // types are changed in the client-side registry.
            if (spec.Type == OSCustomizationSpecType.Persistent)
            {
                var serverSpec = ((VmGuestServiceImpl) spec.Client.VmGuestService).GetCustomizationSpecItem(spec.Name);
                var nicMappingList = serverSpec.Spec.NicSettingMap;
                // Position is passed by ref and comes back as the 1-based position the entry
                // actually took, which is used when building the result.
                InsertNicMapping(ref nicMappingList, ref position, mapping);
                serverSpec.Spec.NicSettingMap = nicMappingList;
                ((VmGuestServiceImpl) spec.Client.VmGuestService).ModifyServersideSpec(serverSpec);
            }
            else
            {
                // The registry is indexed by spec name, so the spec must already be registered
                // under spec.Name.
                var clientSpec = (OSCustomizationSpecImpl) ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[spec.Name];
                var nicMapping = clientSpec.NicMapping;
                InsertNicMapping(ref nicMapping, ref position, mapping);
                clientSpec.NicMapping = nicMapping;
            }
            // InsertNicMapping always assigns position, so position.Value has a value here.
            return (CustomizationAdapterMapping) ObjectVersionService.IncrementVersion(CreateNicMapping(
                spec.Id,
                spec.Name,
                spec.Type,
                position.Value,
                mapping,
                spec.Client));
        }

        /// <summary>
        /// Public entry point; it forwards unchanged to ModifyOSCustomizationNicMapping.
        /// </summary>
        public CustomizationAdapterMapping SetOSCustomizationNicMapping(
            CustomizationAdapterMapping mapping,
            string networkAdapterMac,
            int? position,
            OSCustomizationIPMode? ipConfiguration,
            string vcApplicationArgument,
            string ipAddress,
            string subnetMask,
            string defaultGateway,
            string alternateGateway,
            string[] dnsServer,
            string[] wins
            )
        {
            return ModifyOSCustomizationNicMapping(mapping, networkAdapterMac, position, ipConfiguration,
                vcApplicationArgument,
                ipAddress, subnetMask, defaultGateway, alternateGateway, dnsServer, wins);
        }

        /// <summary>
        /// Reloads the current mapping list from the spec rather than trusting the wrapper. It
        /// updates the entry at the wrapper's position and, if a new position is given, moves the
        /// entry there. It then writes the list back and returns a new wrapper. The wrapper's
        /// version is incremented when the entry moved; otherwise it is set to the current version.
        /// </summary>
        internal static CustomizationAdapterMapping ModifyOSCustomizationNicMapping(
            CustomizationAdapterMapping mapping,
            string networkAdapterMac,
            int? position,
            OSCustomizationIPMode? ipConfiguration,
            string vcApplicationArgument,
            string ipAddress,
            string subnetMask,
            string defaultGateway,
            string alternateGateway,
            string[] dnsServer,
            string[] wins
            )
        {
            EvteTo.Vim.CustomizationAdapterMapping apiMapping = null;
            EvteTo.Vim.CustomizationAdapterMapping[] mappings;
            EvteTo.Vim.CustomizationSpecItem serverSpec = null;
            if (((CustomizationIPSettings) mapping).SpecType == OSCustomizationSpecType.Persistent)
            {
                serverSpec = ((VmGuestServiceImpl) ((VIObjectCoreInterop) mapping).Client.VmGuestService).GetCustomizationSpecItem(
                    ((CustomizationIPSettings) mapping).SpecName);
                mappings = serverSpec.Spec.NicSettingMap;
            }
            else
            {
                var clientSpec = ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[
                    ((CustomizationIPSettings) mapping).SpecName];

                mappings = ((OSCustomizationSpecImpl) clientSpec).NicMapping;
            }

            // A stored position beyond the list means the entry is gone, for example Position 3
            // with only 2 entries. The connection id is supplied only for persistent specs,
            // because client-side specs have no server.
            if (mappings == null || mappings.Length < mapping.Position)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VmHostServiceImpl_SetOSCustomizationNicMapping_NoLongerExists",
                    ErrorCategory.ObjectNotFound,
                    null,
                    null,
                    typeof (ViError),
                    ResourceHelper.ResourceService,
                    ((CustomizationIPSettings) mapping).SpecType == OSCustomizationSpecType.Persistent
                        ? ((VIObjectCoreInterop) mapping).Client.ConnectionId
                        : null
                    );
            }

            // The wrapper must be up to date before its Position is used as an index, since an
            // earlier move or delete may have shifted the entries.
            ObjectVersionService.TryValidateIsUpToDate((CustomizationIPSettings) mapping, "Position");

            // If we replace we leave the same position, just set the mapping
            if (mappings.Length > mapping.Position - 1)
            {
                // Position is 1-based, so the array index is Position - 1. The existing entry is
                // handed to CreateApiNicMapping as the base for the new settings.
                apiMapping = mappings[mapping.Position - 1];
                apiMapping = CreateApiNicMapping(ipConfiguration, vcApplicationArgument, ipAddress, subnetMask,
                    defaultGateway, alternateGateway, dnsServer, wins, networkAdapterMac, apiMapping);
            }

            // If position changed we just remove it from one place and put it into another
            if (position != null)
            {
                // The version bump happens before the array is reordered; the up-to-date check above
                // keeps a stale mapping object from moving an entry.
                ObjectVersionService.IncrementVersion(((Versionable) mapping).Id);

                // Moves the entry and updates position to where it actually landed. Example: with
                // 3 entries, moving 1 to 3 removes it (2 left) and inserts at index 2, giving
                // position 3. Moving 1 to 9 appends, which also gives position 3.
                ChangeNicMappingPosition(ref mappings, mapping.Position, ref position);
            }

            // Writes back to the same store the list was read from, following the same
            // Persistent/other split as above.
            if (((CustomizationIPSettings) mapping).SpecType == OSCustomizationSpecType.Persistent)
            {
                serverSpec.Spec.NicSettingMap = mappings;
                ((VmGuestServiceImpl) ((VIObjectCoreInterop) mapping).Client.VmGuestService).ModifyServersideSpec(serverSpec);
            }
            else
            {
                var clientSpec = ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[
                    ((CustomizationIPSettings) mapping).SpecName];

                ((OSCustomizationSpecImpl) clientSpec).NicMapping = mappings;
            }

            // The connection is derived from the wrapper's Uid. The local root means a client-side
            // spec, so no server client is looked up and null is used.
            var connectionId = DistinguishedName.GetConnectionDn(mapping.Uid);
            var serverClient = connectionId != DistinguishedName.LocalRootDn
                ? ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId)
                : null;

            // The new wrapper takes the moved-to position when one was given; otherwise it keeps
            // the original position.
            var newMapping = CreateNicMapping(mapping.SpecId,
                ((CustomizationIPSettings) mapping).SpecName,
                ((CustomizationIPSettings) mapping).SpecType,
                position ?? mapping.Position,
                apiMapping,
                serverClient);

            // A move increments the version, so wrappers made earlier for this spot become stale.
            // An in-place update just records the current version.
            newMapping = position != null
                ? (CustomizationIPSettings) ObjectVersionService.IncrementVersion(newMapping)
                : (CustomizationIPSettings) ObjectVersionService.SetCurrentVersion(newMapping);

            return newMapping;
        }

        /// <summary>
        /// Public entry point; it forwards to DeleteOSCustomizationNicMapping.
        /// </summary>
        public void RemoveOSCustomizationNicMapping(CustomizationAdapterMapping mapping)
        {
            DeleteOSCustomizationNicMapping(mapping);
        }

        /// <summary>
        /// Checks that the wrapper is up to date, removes the entry at its 1-based position from
        /// the spec's list and writes the list back. It then marks every later position as changed.
        /// </summary>
        public static void DeleteOSCustomizationNicMapping(CustomizationAdapterMapping mapping)
        {
            ObjectVersionService.TryValidateIsUpToDate((CustomizationIPSettings) mapping, "Position");
            EvteTo.Vim.CustomizationSpecItem serverSpec = null;
            EvteTo.Vim.CustomizationAdapterMapping[] mappingArray;
            if (((CustomizationIPSettings) mapping).SpecType == OSCustomizationSpecType.Persistent)
            {
                serverSpec = ((VmGuestServiceImpl) ((VIObjectCoreInterop) mapping).Client.VmGuestService).GetCustomizationSpecItem(
                    ((CustomizationIPSettings) mapping).SpecName);
                mappingArray = serverSpec.Spec.NicSettingMap;
            }
            else
            {
                var clientSpec =
                    (OSCustomizationSpecImpl)
                        ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[
                            ((CustomizationIPSettings) mapping).SpecName];

                mappingArray = clientSpec.NicMapping;
            }

            // RemoveNicMapping throws an out-of-range client-side exception if the position is
            // past the end of the list.
            mappingArray = RemoveNicMapping(mappingArray, mapping.Position);

            if (((CustomizationIPSettings) mapping).SpecType == OSCustomizationSpecType.Persistent)
            {
                serverSpec.Spec.NicSettingMap = mappingArray;
                ((VmGuestServiceImpl) ((VIObjectCoreInterop) mapping).Client.VmGuestService).ModifyServersideSpec(serverSpec);
            }
            else
            {
                var clientSpec =
                    (OSCustomizationSpecImpl)
                        ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[
                            ((CustomizationIPSettings) mapping).SpecName];

                clientSpec.NicMapping = mappingArray;
            }

            // The entries from the removed position on have moved, so objects for those positions
            // are out of date.
            for (var i = mapping.Position; i <= mappingArray.Length + 1; i++)
            {
                // The keys are SpecId/position. The bound uses the new, shorter length plus one,
                // so the old last position is included. Example: remove position 2 of 4 entries;
                // the length becomes 3, so i runs 2, 3, 4.
                ObjectVersionService.IncrementVersion(mapping.SpecId + "/" + i);
            }
        }

        /// <summary>
        /// Implemented as remove then insert. The new position is interpreted against the list
        /// after the removal, and it is updated by ref to the final 1-based position.
        /// </summary>
        private static void ChangeNicMappingPosition(
            ref EvteTo.Vim.CustomizationAdapterMapping[] nicMappingList,
            int oldPosiotion,
            ref int? newPosition)
        {
            // Skip API check for singlePos operations 
            var mapping = nicMappingList[oldPosiotion - 1];
            // The entry is captured before removal so that the same object is reinserted.
            nicMappingList = RemoveNicMapping(nicMappingList, oldPosiotion);
            InsertNicMapping(ref nicMappingList, ref newPosition, mapping);
        }

        /// <summary>
        /// Returns a new array without the entry at the 1-based position; the collection passed in
        /// is only read. A position greater than the count throws instead of being ignored.
        /// </summary>
        private static EvteTo.Vim.CustomizationAdapterMapping[] RemoveNicMapping(
            ICollection<EvteTo.Vim.CustomizationAdapterMapping> nicMappingList,
            int position)
        {
            // Works on a copy so that it can use List.RemoveAt and then return an array.
            var list = new List<EvteTo.Vim.CustomizationAdapterMapping>(nicMappingList);
            if (list.Count >= position)
            {
                // The position is +1 compared to the index in the array
                list.RemoveAt(position - 1);
            }
            else
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_VmGuestServiceImpl_RemoveNicMapping_OutOfRange",
                    ErrorCategory.NotSpecified,
                    null,
                    null,
                    typeof (VimException),
                    ResourceHelper.ResourceService,
                    null, // no need to specify server for client-side only exceptions
                    position);
            }

            // The returned array is shorter by one, and the entries after the removed position
            // move up by one.
            return list.ToArray();
        }

        /// <summary>
        /// Inserts at a 1-based position, or appends when position is null or greater than Count +
        /// 1. A null list is treated as empty. Afterwards the list reference and position are
        /// replaced: the array is rebuilt and position is set to where the entry ended up.
        /// </summary>
        private static void InsertNicMapping(
            ref EvteTo.Vim.CustomizationAdapterMapping[] nicMappingList,
            ref int? position,
            EvteTo.Vim.CustomizationAdapterMapping nicMapping)
        {
            var list = nicMappingList != null
                ? new List<EvteTo.Vim.CustomizationAdapterMapping>(nicMappingList)
                : new List<EvteTo.Vim.CustomizationAdapterMapping>();

            // The condition accepts positions up to Count + 1. For example, with Count 2,
            // positions 1 to 3 are inserted directly, and position 3 is the same as appending.
            if ((position != null) && ((position - 1)?.CompareTo(list.Count) <= 0))
            {
                list.Insert(position.Value - 1, nicMapping);
            }
            else
            {
                list.Add(nicMapping);
            }

            nicMappingList = list.ToArray();
            // IndexOf + 1 turns the list index back into a 1-based position, which covers the
            // append case where the requested position was discarded.
            position = list.IndexOf(nicMapping) + 1;
        }

        #endregion

        #region ScriptExecution

        /// <summary>
        /// Does the checks on the calling thread: reads guest info, warns about old tools, picks
        /// the script type and requires API 5.0. The work itself runs inside a client-side task,
        /// which is returned at once. The host credentials are accepted but not passed on to the
        /// task.
        /// </summary>
        public TaskInterop RunScriptInGuest(VirtualMachineInterop vm,
            string scriptText,
            string hostUserName, SecureString hostPassword,
            string guestUserName, SecureString guestPassword,
            int toolsWaitSeconds, ScriptType? scriptType)
        {
            // Guest info supplies the tools status for the warning and the guest details that
            // TryGetScriptType uses when no script type is given.
            var guestInfo = GetVMGuestInfo(vm);

            // Check for old version of EvteTo Tools that can't support the operation
            if (guestInfo.ToolsStatus == VirtualMachineToolsStatus.toolsOld)
            {
                // Log a warning instead of throw an error. This will help in case the caller has hardcoded a ScriptType value and manages the ableity to run it himself (e.g. using vmrun.exe)
                ExceptionHelper.WriteWarning("Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools",
                    String.Format(Strings.Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools, vm.Name));
            }

            // Use these script types as the defaults if the caller does not specify a ScriptType parameter
            ScriptType validatedScriptType = TryGetScriptType(scriptType, guestInfo, vm.Name);

            // This api requires vCenter Server 5.0 or greater
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            // Operation may take some time in the virtual machine
            TaskInterop task = ClientSideTaskImpl.Run(
                Strings.Client20_VmGuestServiceImpl_RunScriptInGuest_TaskName, null,
                delegate { return RunScriptInGuest(vm, scriptText, guestUserName, guestPassword, toolsWaitSeconds, validatedScriptType); }
                );

            // The returned task produces a VMScriptResultImpl when it completes.
            return task;
        }

        /// <summary>
        /// Runs inside the task. It waits for tools, obtains the process, file and auth managers,
        /// authenticates, runs the script and builds the result. Authentication is released even if
        /// the run throws.
        /// </summary>
        private VMScriptResultImpl RunScriptInGuest(VirtualMachineInterop vm,
            string scriptText,
            string guestUserName, SecureString guestPassword,
            int toolsWaitSeconds, ScriptType scriptType)
        {
            // The API version is checked again here, inside the task body.
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            // Guest operations take the VM as a managed object reference rather than the interop
            // object.
            ManagedObjectReference vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);

            // Tools must respond within toolsWaitSeconds before any guest operation is attempted.
            WaitToolsInGuest(vmMoRef, toolsWaitSeconds);

            GuestOperationsManager guestOpsMan = TryGetGuestOperationsManager();

            GuestProcessManager guestProcessManager = TryGetGuestProcessManager(guestOpsMan);
            GuestFileManager guestFileManager = TryGetGuestFileManager(guestOpsMan);
            GuestAuthManager guestAuthManager = TryGetGuestAuthManager(guestOpsMan);

            // The authentication obtained here must be released through
            // ReleaseGuestAuthentication; each path below does so in a finally block.
            GuestAuthentication auth = GetGuestAuthentication(guestUserName, guestPassword, guestAuthManager, vmMoRef);

            GuestProcessInfo guestProcessInfo;
            string vixUuId;
            try
            {
                // Will throw an error if the VM or guestOS is off or if ToolsRunning == false.
                vixUuId = RunScriptInGuestCore(vm, guestProcessManager, guestFileManager, auth, scriptText, scriptType,
                    out guestProcessInfo);
            }
            finally
            {
                // Released before the result is built, whether or not the script call succeeded.
                ReleaseGuestAuthentication(guestAuthManager, vmMoRef, auth);
            }

            // The result holds a lazily loaded VM object built from the Uid.
            var vm2 = MoServiceImpl.CreateSmartLazyMo<VirtualMachineInterop>(vm.Uid);
            // A missing exit code is reported as 0.
            var result = new VMScriptResultImpl(vm2, guestProcessInfo.ExitCode ?? 0, vixUuId);

            return result;
        }
        
        /// <summary>
        /// Runs a script from file.
        /// </summary>
        /// <param name="vm">VM on which to run the script.</param>
        /// <param name="scriptFile">The client-side script file to run on the guest OS.</param>
        /// <param name="scriptParamList">Optional. Script arguments.</param>
        /// <param name="guestUserName">A user account on the guest operating system.</param>
        /// <param name="guestPassword">The password for <paramref name="guestUserName"/>.</param>
        /// <param name="toolsWaitSeconds">The amount of time in seconds to wait for tools to respond.</param>
        /// <param name="osType">OS type of the VM, used to prepare the command for the guest OS.</param>
        /// <returns>The output of the script.</returns>
        private string RunScriptFileInGuest(VirtualMachineInterop vm,
            string scriptFile, string[] scriptParamList,
            string guestUserName, SecureString guestPassword,
            int toolsWaitSeconds, OSType osType)
        {
            // Same setup as RunScriptInGuest: API check, VM reference, wait for tools, managers,
            // then authentication.
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            ManagedObjectReference vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);

            WaitToolsInGuest(vmMoRef, toolsWaitSeconds);

            GuestOperationsManager guestOpsMan = TryGetGuestOperationsManager();

            GuestProcessManager guestProcessManager = TryGetGuestProcessManager(guestOpsMan);
            GuestFileManager guestFileManager = TryGetGuestFileManager(guestOpsMan);
            GuestAuthManager guestAuthManager = TryGetGuestAuthManager(guestOpsMan);

            GuestAuthentication auth = GetGuestAuthentication(guestUserName, guestPassword, guestAuthManager, vmMoRef);

            // Stays null if execution fails before output is produced; the exception then
            // propagates after cleanup.
            string output = null;
            try
            {
                // upload scriptFileInHost to VM at a temporary location
                string scriptPathInGuest = CreateTempFileInGuest(vmMoRef, guestFileManager, auth, System.IO.Path.GetExtension(scriptFile));

                // Declared outside the inner try so that the exit code can be checked after the
                // temp file has been deleted.
                GuestProcessInfo guestProcessInfo = null;
                try
                {
                    // The upload attributes depend on the OS type, so the uploaded file is
                    // prepared for execution on that guest.
                    GuestFileAttributes attrForUpload = GetGuestScriptAttributesForExecution(osType);
                    UploadFileToGuest(vm, guestFileManager, auth, scriptFile,
                        scriptPathInGuest, attrForUpload, true);

                    string commandToRun;
                    ScriptType scriptType;
                    // Builds the actual command line for the uploaded path and arguments, and
                    // chooses the script type used to run it.
                    RunScriptInGuestHelper.GetCommandForScriptFileExecution(scriptPathInGuest, scriptParamList, osType, 
                        out commandToRun, out scriptType);

                    // execute scriptPathInGuest on VM
                    output = RunScriptInGuestCore(vm, guestProcessManager, guestFileManager,
                        auth, commandToRun, scriptType,
                        out guestProcessInfo);
                }
                finally
                {
                    // whatever happens, try to cleanup file at the temporary location on VM
                    using (new ErrorCallbackScope(new StandardErrorCallback().SetCollectedType(typeof(Exception))))
                    {
                        // The scope collects any Exception raised during deletion, so a failed
                        // cleanup does not replace the script's own result or error.
                        DeleteFileInGuest(vmMoRef, guestFileManager, auth, scriptPathInGuest);
                    }
                }

                // check exit code
                if (guestProcessInfo?.ExitCode != null)
                {
                    // Only positive exit codes are reported; zero and negative values pass
                    // silently.
                    if (guestProcessInfo.ExitCode.Value > 0)
                    {
                        // The error goes through ErrorService and carries the script output. The
                        // method still returns the output afterwards instead of throwing.
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(
                            ExceptionHelper.CreateClientSideException(
                                "Client20_RunScriptInGuestHelper_RunScriptFileInGuest_ScriptError",
                                ErrorCategory.OperationFailed, vm, null,
                                typeof(VimException), ResourceHelper.ResourceService,
                                _client.ConnectionId, vm.Name, output)
                            );
                    }
                }
            }
            finally
            {
                // This outer finally releases authentication after the temp-file cleanup, so the
                // deletion still has valid credentials.
                ReleaseGuestAuthentication(guestAuthManager, vmMoRef, auth);
            }

            // Returns whatever RunScriptInGuestCore produced, or null if it was never reached.
            return output;
        }

        /// <summary>
        /// Authenticates once and copies in the direction chosen by copyFromGuest, then releases
        /// the authentication. Unlike the script methods, it does not wait for tools first.
        /// </summary>
        private void CopyGuestFile(VirtualMachineInterop vm,
            string source, string destination,
            string guestUserName, SecureString guestPassword,
            bool force, bool copyFromGuest, OSType? osType,
            bool recursive)
        {
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            GuestOperationsManager guestOpsMan = TryGetGuestOperationsManager();
            GuestFileManager guestFileManager = TryGetGuestFileManager(guestOpsMan);

            ManagedObjectReference vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);

            GuestAuthManager guestAuthManager = TryGetGuestAuthManager(guestOpsMan);
            GuestAuthentication auth = GetGuestAuthentication(guestUserName, guestPassword, guestAuthManager, vmMoRef);

            try
            {
                if (copyFromGuest)
                {
                    // Guest-to-host copying is handled in this class through the queue-based walk
                    // below.
                    CopyFromGuestToLocal(vm, source, guestFileManager, auth, destination, recursive, force, osType);
                }
                else
                {
                    // Host-to-guest copying is delegated to VixServiceFileSystem, using the same
                    // file manager and authentication.
                    var vmGuestFileSystem = new VixServiceFileSystem(_client, vm, guestFileManager, auth, osType);
                    vmGuestFileSystem.CopyFromLocalToGuest(source, destination, force);
                }
            }
            finally
            {
                ReleaseGuestAuthentication(guestAuthManager, vmMoRef, auth);
            }
        }

        /// <summary>
        /// Treats the destination either as a single target file or as a folder. In folder mode,
        /// the queue holds pairs of a guest file entry and its parent path relative to the source
        /// root. Folders met while draining the queue can add more entries, so the tree is
        /// processed level by level.
        /// </summary>
        private void CopyFromGuestToLocal(VirtualMachineInterop vm, string source, GuestFileManager guestFileManager, GuestAuthentication guestAuthentication, string destination, bool recursive, bool force, OSType? osType)
        {
            var filesToProcess = new Queue<Pair<GuestFileInfo, string>>();

            string relativePathPrefix;
            // A destination that is not an existing folder and does not end with a separator is
            // taken as a file name. Example: a missing file under an existing or forced folder.
            if (!Directory.Exists(destination)
                && !destination.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                // Destination file points towards a file that doesn't exist
                // Create all directories on the path and add the only file to a queue
                relativePathPrefix = null;
                // Its parent folder must exist or be created, subject to force.
                var destinationFolder = System.IO.Path.GetDirectoryName(destination);
                CreateDirectoryWithForce(destinationFolder, force);
                // The single file is downloaded directly; the queue stays empty, so the loop below
                // does nothing.
                ProcessFile(destinationFolder, source, destination, force, guestFileManager, vm, guestAuthentication);
            }
            else
            {
                // If the destination file is an existing file or folder, create folder on the specified path and
                // copy all files to it maintaining the relative file hiearchy on the source path
                CreateDirectoryWithForce(destination, force);
                // ProcessRootFileItem seeds the queue and returns the guest path prefix that is
                // combined with each relative path below.
                relativePathPrefix = ProcessRootFileItem(source, guestFileManager, vm, guestAuthentication, filesToProcess, osType);
            }

            while (filesToProcess.Count > 0)
            {
                // check each entity and download accordingly
                var entityWithParent = filesToProcess.Dequeue();
                var file = entityWithParent.Left;
                var absoluteParentFolderPath = entityWithParent.Right;
                // The entry's path is relative to its parent. Combining them gives the path
                // relative to the source root, using the guest's separator rules for osType.
                var relativePath = GuestFileSystem.GuestPathCombine(absoluteParentFolderPath, file.Path, osType);

                var absoluteVmSourcePath = GuestFileSystem.GuestPathCombine(relativePathPrefix, relativePath, osType);

                // The guest reports the type as a string, and it must name a GuestFileType member.
                // Types other than directory and file match no case and are skipped.
                var type = (GuestFileType) Enum.Parse(typeof (GuestFileType), file.Type);

                // Host paths mirror the guest layout: destination plus relative parent plus entry
                // name.
                var relativeDestinationParentFolderPath = Path.Combine(destination, absoluteParentFolderPath);
                var absoluteHostDestinationPath = Path.Combine(relativeDestinationParentFolderPath, file.Path);
                // Checked before anything is created or downloaded, so that a guest entry name
                // cannot place files outside the destination.
                EnsureWithinDestination(destination, absoluteHostDestinationPath);
                switch (type)
                {
                    case GuestFileType.directory:
                        ProcessFolder(absoluteVmSourcePath, absoluteHostDestinationPath, relativePath, guestFileManager, vm, guestAuthentication, filesToProcess, recursive);
                        break;
                    case GuestFileType.file:
                        ProcessFile(relativeDestinationParentFolderPath, absoluteVmSourcePath, absoluteHostDestinationPath, force, guestFileManager, vm, guestAuthentication);
                        break;
                }
            }
        }

        /// <summary>
        /// Throws an IOException unless path resolves inside destination or equals it. Both are
        /// normalised with GetFullPath, so ".." segments are resolved before the check.
        /// </summary>
        private static void EnsureWithinDestination(string destination, string path)
        {
            var root = Path.GetFullPath(destination);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // A trailing separator stops sibling folders from passing a plain prefix test. For
                // example, root C:\out\ does not match C:\outside\x.
                root += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(path);
            // The comparison ignores case. The second test accepts the destination folder itself,
            // whose full path lacks the trailing separator added to root.
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(fullPath + Path.DirectorySeparatorChar, root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(String.Format("The path '{0}' is outside of the destination folder '{1}'.", path, destination));
            }
        }

        /// <summary>
        /// Ensures the local parent folder exists (or fails without force), then downloads the
        /// single guest file to the exact destination path.
        /// </summary>
        private void ProcessFile(string localPath, string absoluteSourcePath, string absoluteDestinationPath, bool force, GuestFileManager guestFileManager, VirtualMachineInterop vm, GuestAuthentication guestAuthentication)
        {
            // Ensure local file can be copied
            CreateDirectoryWithForce(localPath, force);
            DownloadFileFromGuest(vm, guestFileManager, guestAuthentication, absoluteSourcePath, absoluteDestinationPath);
        }

        /// <summary>
        /// An existing folder is accepted as is. A missing one is created only when force is set;
        /// otherwise a client-side exception names the path.
        /// </summary>
        private void CreateDirectoryWithForce(string localPath, bool force)
        {
            if (Directory.Exists(localPath)) return;
            if (force)
            {
                Directory.CreateDirectory(localPath);
            }
            else
            {
                throw ExceptionHelper.CreateClientSideException("Client20_VmGuestServiceImpl_CopyFileFromGuestToHost_DestinationDoesNotExist",
                                                ErrorCategory.NotSpecified, localPath, null, typeof(VimException),
                                                ResourceHelper.ResourceService, _client.ConnectionId, localPath);
            }
        }

        /// <summary>
        /// Creates the host folder without regard to force. Its children are queued only when
        /// recursive is set, so a non-recursive copy makes the folder but leaves it empty.
        /// </summary>
        private void ProcessFolder(string absoluteSourcePath, string absoluteDestinationPath, string relativePath, GuestFileManager guestFileManager, VirtualMachineInterop vm, GuestAuthentication guestAuthentication, Queue<Pair<GuestFileInfo, string>> filesToProcess, bool recursive)
        {
            if (!Directory.Exists(absoluteDestinationPath))
            {
                Directory.CreateDirectory(absoluteDestinationPath);
            }

            if (recursive)
            {
                // The relative path is passed on so that children are queued with this folder as
                // their parent path.
                EnqueueFilesInGuestFolder(absoluteSourcePath, relativePath, null, vm, guestAuthentication, guestFileManager, filesToProcess);
            }
        }

        #endregion
    }
}
