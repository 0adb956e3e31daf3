/*
 * Creates a distributed port group on one distributed switch in one of three ways, chosen by
 * parameter set: from explicit settings, as a copy of a reference port group, or from a backup
 * file. GetMoListFromCmdletParameter hands the switch to the base cmdlet as the only managed
 * object, which is why DoWork can read it as moList[0]. TryValidateParameterList_OnBeginProcessing
 * checks the parameters first. DoWork then resolves any backup path, asks ShouldProcess and calls
 * the port group service, which returns one task. Errors raised inside DoWork are reported rather
 * than thrown, so the returned task list may be empty.
 */
using System.Globalization;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;

using System.IO;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets {

   [Cmdlet(VerbsCommon.New, "VDPortgroup", ConfirmImpact = ConfirmImpact.Low, DefaultParameterSetName = "Default", SupportsShouldProcess = true)]
   [OutputType(new[] { typeof(VDPortgroup) })]
   public class NewVDPortgroup : VDCmdletBase {
      // These strings must match the ParameterSetName values in the attributes, because DoWork
      // switches on them. Any other set, which here can only be "Default", falls to the default
      // branch.
      private const string FROM_BACKUP_PARAMETER_SET = "FromBackup";
      private const string CLONE_PARAMETER_SET = "ReferencePortgroup";
      // Used only when NumPorts is not bound. A bound value, even 0, is passed through unchanged.
      private const int DefaultNumberOfPorts = 128;

      #region Constructors

      // Static binding applies when -PortBinding is not given. Validation sees this value too, so
      // the obsolete warning for Dynamic appears only when Dynamic is passed explicitly.
      public NewVDPortgroup() {
         PortBinding = DistributedPortGroupPortBinding.Static;
      }

      #endregion

      #region Parameters

      // Mandatory in all three sets, so DoWork can always take the switch from moList.
      [Parameter(ParameterSetName = "Default", Mandatory = true, ValueFromPipeline = true, Position = 0)]
      [Parameter(ParameterSetName = "ReferencePortgroup", Mandatory = true, ValueFromPipeline = true, Position = 0)]
      [Parameter(ParameterSetName = "FromBackup", Mandatory = true, ValueFromPipeline = true, Position = 0)]
      [ViParameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      [ObnArgumentTransformation(new[] { typeof(VDSwitch) })]
      public VDSwitch VDSwitch { get; set; }

      // Optional outside the Default set. DoWork then passes a null or empty Name on to the
      // service.
      [Parameter(ParameterSetName = "Default", Mandatory = true)]
      [Parameter(ParameterSetName = "ReferencePortgroup", Mandatory = false)]
      [Parameter(ParameterSetName = "FromBackup", Mandatory = false)]
      [ValidateNotNullOrEmpty]
      public string Name { get; set; }

      [Parameter(ParameterSetName = "Default")]
      public string Notes { get; set; }

      [Parameter(ParameterSetName = "Default")]
      public int NumPorts { get; set; }

      // A value outside 0 to 4095 fails parameter binding, so the cmdlet never runs.
      [Parameter(ParameterSetName = "Default")]
      [ValidateRange(0, 4095)]
      public int VlanId { get; set; }

      // Cannot be combined with VlanId. Each range must have a start that is not above its end,
      // and validation checks this.
      [Parameter(ParameterSetName = "Default")]
      public VlanRangeList VlanTrunkRange { get; set; }

      [Parameter(ParameterSetName = "Default")]
      public DistributedPortGroupPortBinding PortBinding { get; set; }

      // May be relative. GetBackupPath resolves it against the current file system location.
      [Parameter(ParameterSetName = "FromBackup", Mandatory = true)]
      [ValidateNotNullOrEmpty]
      public string BackupPath { get; set; }

      [Parameter(ParameterSetName = "FromBackup")]
      [ValidateNotNullOrEmpty]
      public SwitchParameter KeepIdentifiers {
         get;
         set;
      }

      // In this set both VDSwitch and ReferencePortgroup accept pipeline input.
      [Parameter(ParameterSetName = "ReferencePortgroup", Mandatory = true, ValueFromPipeline = true)]
      [ViParameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      [ObnArgumentTransformation(new[] { typeof(VDPortgroup) })]
      public VDPortgroup ReferencePortgroup { get; set; }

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

      // Only VDSwitch is collected, so moList has at most one entry. isServerParameterObnOnly is
      // always true here.
      protected override void GetMoListFromCmdletParameter(out System.Collections.Generic.IList<VIObjectCoreInterop> moList,
                                                             out string parameterName, out bool isServerParameterObnOnly) {
         var moids = new System.Collections.Generic.List<VIObjectCoreInterop>();

         var csv = new System.Collections.Generic.List<string>();
         if (!CommonUtil.IsEmpty(VDSwitch)) {
            csv.Add("VDSwitch");
            moids.Add(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch as EvteTo.VimAutomation.Sdk.Types.V1.VIObjectCore));
         }
         // Gives "VDSwitch" when the switch is set and an empty string otherwise.
         parameterName = string.Join(",", csv.ToArray());

         moList = moids;
         isServerParameterObnOnly = true;
      }

      /// <summary>
      /// Creates the port group on VDSwitch the way the parameter set asks for: from the given
      /// settings, as a copy of ReferencePortgroup, or from the backup file. The task is
      /// returned, so -RunAsync hands it back and otherwise its result, the new port group, is
      /// written.
      /// </summary>
      protected override System.Collections.Generic.List<TaskInterop> DoWork(VDClient client, System.Collections.Generic.List<VIObjectCoreInterop> moList) {
         var tasks = new System.Collections.Generic.List<TaskInterop>();
         var vdSwitch = (VDSwitchInterop)moList[0];

         // The backup path is resolved before the prompt, so a bad path stops the cmdlet.
         string backupPath = ParameterSetName == FROM_BACKUP_PARAMETER_SET ? GetBackupPath() : null;

         // Without a Name the copy keeps the name of the reference, and the restored port group
         // the name in the backup.
         string target = Name;
         if (string.IsNullOrEmpty(target)) {
            target = ParameterSetName == CLONE_PARAMETER_SET ? ReferencePortgroup.Name : backupPath;
         }
         // When ShouldProcess declines, as under -WhatIf or a refused confirmation, an empty list
         // is returned and nothing is created.
         if (!ShouldProcess(target)) {
            return tasks;
         }

         // A failure is reported and the empty list is still returned, so processing continues
         // with the next input.
         try {
            switch (ParameterSetName) {
               case CLONE_PARAMETER_SET:
                  tasks.Add(client.VDPortgroupService.NewVDPortgroup(vdSwitch,
                     MoHelper.ConvertToVersion<VDPortgroupInterop>(ReferencePortgroup), Name));
                  break;
               case FROM_BACKUP_PARAMETER_SET:
                  tasks.Add(client.VDPortgroupService.NewVDPortgroupFromBackup(vdSwitch, backupPath, Name, KeepIdentifiers));
                  break;
               default:
                  // As in validation, BoundParameters tells a VLAN ID of 0 from no VLAN ID.
                  tasks.Add(client.VDPortgroupService.NewVDPortgroup(vdSwitch, Name, Notes,
                     MyInvocation.BoundParameters.ContainsKey("NumPorts") ? NumPorts : DefaultNumberOfPorts,
                     MyInvocation.BoundParameters.ContainsKey("VlanId") ? VlanId : (int?)null,
                     VlanTrunkRange, PortBinding));
                  break;
            }
         } catch (EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException exception) {
            // Errors from the VI layer go to the shared error service and are not rethrown.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
         } catch (System.Exception exception) {
            // Any other exception becomes a non-terminating error tagged with this client's
            // connection id.
            _messageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
         }
         return tasks;
      }

      #region Cmdlet validation methods

      // The checks run after the base checks and stop the cmdlet before any work, because each one
      // throws a terminating VimException.
      protected override void TryValidateParameterList_OnBeginProcessing() {
         base.TryValidateParameterList_OnBeginProcessing();

         // Both are tested in BoundParameters, so passing -VlanId 0 together with a trunk range is
         // also rejected.
         if (this.MyInvocation.BoundParameters.ContainsKey("VlanId") && this.MyInvocation.BoundParameters.ContainsKey("VlanTrunkRange")) {
            throw new EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException(
               "Vds_NewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters",
               EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
               Strings.Vds_NewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters,
               EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Terminating, null);
         }

         if (VlanTrunkRange != null) {
            foreach (VlanRange range in VlanTrunkRange) {
               // For example, a range from 200 to 100 is rejected, while a range from 100 to 100
               // passes.
               if (range.StartVlanId > range.EndVlanId) {
                  throw new EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException(
                     "Vds_NewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter",
                     EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
                     string.Format(CultureInfo.CurrentCulture, Strings.Vds_NewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter, range),
                     EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Terminating, null);
               }
            }
         }

         // Dynamic binding is still allowed. It only produces a warning.
         if (PortBinding == DistributedPortGroupPortBinding.Dynamic) {
            MessageHelper.WriteObsoleteWarning(Strings.Vds_NewVDPortgroup_PortBinding_DynamicTypeObsolete, false);
         }
      }

      #endregion

      // A rooted path is returned unchanged. For example, "pg.zip" with the current location
      // C:\work becomes C:\work\pg.zip.
      protected string GetBackupPath() {
         string path = BackupPath;

         if (Path.IsPathRooted(path) == false) {
            // The test is on the current location's provider. If that location is not a file
            // system drive, a relative path cannot be resolved and an error is thrown.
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
