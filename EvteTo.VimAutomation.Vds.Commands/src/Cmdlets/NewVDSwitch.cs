/*
 * Creates a distributed switch in a datacenter or folder in one of three ways, chosen by parameter
 * set: from explicit settings, as a copy of a reference switch, or from a backup file. Location is
 * the only managed object passed to the base cmdlet, so DoWork reads it as moList[0]. Validation
 * checks first that the location type is accepted and that the link discovery settings belong
 * together. DoWork then resolves any backup path, asks ShouldProcess and calls the switch service,
 * which returns one task. Errors in DoWork are reported, not thrown.
 */
using System;
using System.IO;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   [Cmdlet(VerbsCommon.New, "VDSwitch", ConfirmImpact = ConfirmImpact.Low, SupportsShouldProcess = true, DefaultParameterSetName = "Default")]
   [OutputType(new[] { typeof(VDSwitch) })]
   public class NewVDSwitch : VDCmdletBase {
      // These must match the ParameterSetName strings in the attributes. Anything else, here
      // "Default", reaches the default branch in DoWork.
      private const string COPY_PARAMETER_SET = "CopyFromReferenceSwitch";
      private const string FROM_BACKUP_PARAMETER_SET = "FromBackup";

      #region Parameters

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public string ContactDetails { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public string ContactName { get; set; }

      // The nullable settings stay null when they are not given. Non-null values are checked
      // against each other in validation.
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNull]
      public System.Nullable<LinkDiscoveryProtocol> LinkDiscoveryProtocol { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNull]
      public System.Nullable<LinkDiscoveryOperation> LinkDiscoveryProtocolOperation { get; set; }

      // A value given for this or the other range-validated counts must be at least 1.
      [Parameter(ParameterSetName = "Default")]
      [ValidateRange(1, Int32.MaxValue)]
      public System.Nullable<Int32> MaxPorts { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateRange(1, Int32.MaxValue)]
      public System.Nullable<Int32> Mtu { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public string Notes { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateRange(1, Int32.MaxValue)]
      public System.Nullable<Int32> NumUplinkPorts { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public string Version { get; set; }

      [Parameter(ParameterSetName = "CopyFromReferenceSwitch", ValueFromPipeline = true, Mandatory = true)]
      [ViParameter(Mandatory = true)]
      [ObnArgumentTransformation(new[] { typeof(VDSwitch) }, Critical = true)]
      public VDSwitch ReferenceVDSwitch { get; set; }

      [Parameter(ParameterSetName = "FromBackup", Mandatory = true)]
      [ValidateNotNullOrEmpty]
      public string BackupPath { get; set; }

      [Parameter(ParameterSetName = "FromBackup")]
      public SwitchParameter KeepIdentifiers {
         get;
         set;
      }

      // Mandatory when building from settings or copying. For a backup it may be left out.
      [Parameter(ParameterSetName = "Default", Mandatory = true)]
      [Parameter(ParameterSetName = "CopyFromReferenceSwitch", Mandatory = true)]
      [Parameter(ParameterSetName = "FromBackup", Mandatory = false)]
      public string Name { get; set; }

      // Applies in every set. Validation accepts only a Datacenter or a Folder.
      [Parameter]
      [ViParameter(Mandatory = true)]
      [Alias("Folder", "Datacenter")]
      [ObnArgumentTransformation(new[] { typeof(Folder), typeof(Datacenter) })]
      public VIContainer Location { get; set; }

      // Passed to the service only for a copy or a restore.
      [Parameter(ParameterSetName = "CopyFromReferenceSwitch")]
      [Parameter(ParameterSetName = "FromBackup")]
      public SwitchParameter WithoutPortGroups {
         get;
         set;
      }

      [Parameter]
      public SwitchParameter RunAsync {
         get; set;
      }

      protected override bool ShouldRunAsync {
         get {
            return RunAsync;
         }
      }

      [Parameter]
      [ObnArgumentTransformation(new[] { typeof(VIServer) }, Critical = true)]
      public VIServer[] Server {
         get; set;
      }

      #endregion

      protected override void GetMoListFromCmdletParameter(out System.Collections.Generic.IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly) {
         // Location is cast straight to the container interop type. moList therefore always holds
         // exactly this one entry.
         moList = new System.Collections.Generic.List<VIObjectCoreInterop>(new VIObjectCoreInterop[] { (EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VIContainerInterop)Location });
         parameterName = "VMHost";
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Creates the switch in Location the way the parameter set asks for: from the given
      /// settings, as a copy of ReferenceVDSwitch, or from the backup file. The task is returned,
      /// so -RunAsync hands it back and otherwise its result, the new switch, is written.
      /// </summary>
      protected override System.Collections.Generic.List<TaskInterop> DoWork(VDClient client, System.Collections.Generic.List<VIObjectCoreInterop> moList) {
         var tasks = new System.Collections.Generic.List<TaskInterop>();
         // This is safe to read because GetMoListFromCmdletParameter puts only Location into
         // moList.
         var location = (EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VIContainerInterop)moList[0];

         // The backup path is resolved before the prompt, so a bad path stops the cmdlet.
         string backupPath = ParameterSetName == FROM_BACKUP_PARAMETER_SET ? GetBackupPath() : null;

         // Without a Name the switch from a backup keeps the name in the backup, so the backup
         // file is the target then.
         if (!ShouldProcess(string.IsNullOrEmpty(Name) ? backupPath : Name)) {
            // Declined under -WhatIf or at the confirmation prompt, so no switch is created and no
            // task is returned.
            return tasks;
         }

         // A failure is reported, and whatever tasks were added are still returned.
         try {
            switch (ParameterSetName) {
               case COPY_PARAMETER_SET:
                  tasks.Add(client.VDSwitchService.NewVDSwitch(location, Name,
                     MoHelper.ConvertToVersion<VDSwitchInterop>(ReferenceVDSwitch), WithoutPortGroups));
                  break;
               case FROM_BACKUP_PARAMETER_SET:
                  tasks.Add(client.VDSwitchService.NewVDSwitchFromBackup(location, backupPath, Name, KeepIdentifiers, WithoutPortGroups));
                  break;
               default:
                  // Settings that were not given are null, so the server defaults apply.
                  tasks.Add(client.VDSwitchService.NewVDSwitch(location, Name, ContactDetails, ContactName,
                     LinkDiscoveryProtocol, LinkDiscoveryProtocolOperation, MaxPorts, Mtu, Notes, NumUplinkPorts, Version));
                  break;
            }
         } catch (VimException exception) {
            // VI layer errors are handed to the common error service.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
         } catch (Exception exception) {
            // Other exceptions are written as non-terminating errors for this connection.
            _messageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
         }
         return tasks;
      }

      #region Cmdlet validation methods

      protected override void TryValidateParameterList_OnBeginProcessing() {
         base.TryValidateParameterList_OnBeginProcessing();

         // A null Location passes this check. A Location of any other container type is rejected
         // as an invalid argument.
         if (Location != null && !(Location is Datacenter) && !(Location is Folder)) {
            throw ExceptionHelper.NewInvalidArgument("Vds_NewVDSwitch_TryValidateParameterList_OnBeginProcessing_InvalidLocation", "Location");
         }

         // An operation other than Disabled needs a protocol, and a protocol needs an operation.
         // For example, a protocol given alone fails, while the operation Disabled given alone
         // passes.
         if ((LinkDiscoveryProtocolOperation.HasValue &&
             LinkDiscoveryProtocolOperation != LinkDiscoveryOperation.Disabled &&
             !LinkDiscoveryProtocol.HasValue) ||
             (!LinkDiscoveryProtocolOperation.HasValue &&
             LinkDiscoveryProtocol.HasValue)) {

            throw ExceptionHelper.NewInvalidArgument("Vds_NewVDSwitch_TryValidateParameterList_OnBeginProcessing_LinkDiscovery", "LinkDiscoveryProtocolOperation");
         }
      }

      #endregion

      // Rooted paths are kept. Relative paths are joined to the current file system location, or
      // rejected when the current location is on another provider.
      protected string GetBackupPath() {
         string path = BackupPath;

         if (Path.IsPathRooted(path) == false) {
            if (SessionState.Path.CurrentLocation.Provider.Name == "FileSystem") {
               path = Path.Combine(SessionState.Path.CurrentFileSystemLocation.Path, path);
            } else {
               throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("Vds_Commands_NewVDSwitch_InvalidBackupPath",
                  EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError), ResourceHelper.ResourceService, null, null);
            }
         }
         return path;
      }
   }
}
