using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using System.Management.Automation;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using System.IO;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Modifies the properties of the specified Vds portgroup.</para>
   /// <para type="description">The Set-VDPortgroup cmdlet modifies the properties of the specified Vds portgroup.</para>
   /// </summary>
   /// <example>
   /// <para>
   /// <maml:title>Modifying Vds portgroup settings</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to modify Vds portgroup settings</maml:introduction>
   /// <dev:code>PS> Set-VDPortgroup -VDPortgroup MyVDS -Name Changed -NumPorts 37 -VlanConfiguration (New-VDSwitchPrivateVlanVlanConfiguration –PrimaryVDSwitchPrivateVlan BasePrimaryVLan -SecondaryVDSwitchPrivateVlan BaseSecondaryVlan)</dev:code>
   /// </para>
   /// </example>
   /// <example>
   /// <para>
   /// <maml:title>Modifying Vds portgroup port binding configuration</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to make the Vds portgroup a ephemeral port binding type</maml:introduction>
   /// <dev:code>PS> Set-VDPortgroup -VDPortgroup MyVDS -NumPorts 37 -IpPoolId 0 -RunAsync -PortBinding Ephemeral</dev:code>
   /// </para>
   /// </example>
   [Cmdlet(VerbsCommon.Set, "VDPortgroup", ConfirmImpact = ConfirmImpact.Medium, SupportsShouldProcess = true)]
   [OutputType(typeof(VDPortgroup))]
   public class SetVDPortgroup : VDCmdletBase
   {

      #region private & protected members

      /// <summary>
      /// Rollback and FromBackup are separate parameter sets, so they cannot be combined with Name,
      /// NumPorts or the VLAN parameters.
      /// </summary>
      protected const string ROLLBACK_PARAMETER_SET = "Rollback";
      protected const string FROM_BACKUP_PARAMETER_SET = "FromBackup";

      #endregion

      #region Cmdlet Parameters

      /// <summary>
      /// <para type="description">Sets the name of the object.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [ValidateNotNullOrEmpty]
      public String Name { get; set; }

      /// <summary>
      /// <para type="description">Sets the notes of the object.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public String Notes { get; set; }

      /// <summary>
      /// <para type="description">Sets the number of ports on the portgroup if portBinding property is set to Static or Ephemeral.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public Int32 NumPorts { get; set; }

      /// <summary>
      /// The backing fields let validation read the values without setting the properties again,
      /// which would repeat the obsolete warning.
      /// </summary>
      private int _vlanId;
      /// <summary>
      /// <para type="description">Sets the VLAN ID value for the portgroup. Valid range is 0-4094.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [Obsolete("'VlanId' parameter is obsolete. Use 'Set-VDVlanConfiguration' cmdlet instead.")]
      [ValidateRange(0, 4095)]
      public int VlanId
      {
         get
         {
            return _vlanId;
         }
         set
         {
            // The warning is raised when PowerShell binds the value, so it appears only when the
            // parameter is given.
            RegisterObsoleteWarning(Strings.Vds_SetVDPortGroup_VlanId_Obsolete, true);
            _vlanId = value;
         }
      }

      private VlanRangeList _vlanTruncRange;
      /// <summary>
      /// <para type="description">Specifies Vlan trunk ranges to be allowed by the portgroup. Valid range for each vlan entry in the set is 0-4094.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [Obsolete("'VlanTrunkRange' parameter is obsolete. Use 'Set-VDVlanConfiguration' cmdlet instead.")]
      public VlanRangeList VlanTrunkRange
      {
         get
         {
            return _vlanTruncRange;
         }
         set
         {
            // The trunk ranges are checked later, where a range whose start is above its end is
            // rejected.
            RegisterObsoleteWarning(Strings.Vds_SetVDPortGroup_VlanTrunkRange_Obsolete, true);
            _vlanTruncRange = value;
         }
      }

      private int _privateVlanId;

      /// <summary>
      /// <para type="description">Sets the private vlan id for the portgroup. Valid range is 0-4094.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [Obsolete("'PrivateVlanId' parameter is obsolete. Use 'Set-VDVlanConfiguration' cmdlet instead.")]
      [ValidateRange(0, 4095)]
      public int PrivateVlanId
      {
         get
         {
            return _privateVlanId;
         }
         set
         {
            RegisterObsoleteWarning(Strings.Vds_SetVDPortGroup_PrivateVlanId_Obsolete, true);
            _privateVlanId = value;
         }
      }

      /// <summary>
      /// <para type="description">
      /// Sets the port binding for the port group to ephemeral, static or dynamic.</para>
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public DistributedPortGroupPortBinding PortBinding { get; set; }

      /// <summary>
      /// Only true when -DisableVlan was given, and it cannot be combined with any other VLAN
      /// parameter.
      /// </summary>
      private bool _disableVlan;
      /// <summary>
      /// <para type="description">
      /// Specifies whether to disable the VLAN configuration. Sets the VLAN ID to 0.</para>
      /// </summary>
      [Obsolete("'DisableVlan' parameter is obsolete. Use 'Set-VDVlanConfiguration' cmdlet instead.")]
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public SwitchParameter DisableVlan
      {
         get
         {
            return _disableVlan;
         }
         set
         {
            RegisterObsoleteWarning(Strings.Vds_SetVDPortGroup_DisableVlan_Obsolete, true);
            _disableVlan = value;
         }
      }

      /// <summary>
      /// <para type="description">
      /// Specifies that the configuration is reversed to the previous one.</para>
      /// </summary>
      [Parameter(ParameterSetName = ROLLBACK_PARAMETER_SET, Mandatory = true)]
      public SwitchParameter RollbackConfiguration { get; set; }

      /// <summary>
      /// <para type="description">
      /// The path to the backup file from which to restore the previous configuration of the distributed port group.</para>
      /// </summary>
      [Parameter(ParameterSetName = FROM_BACKUP_PARAMETER_SET, Mandatory = true)]
      public string BackupPath { get; set; }

      /// <summary>
      /// <para type="description">
      ///Specifies the ID of the IP pool that will be used by the uplink port group</para>
      /// </summary>
      [ObnArgumentTransformation(typeof(VDPortgroup))]
      [ValidateNotNullOrEmpty]
      [ViParameter(Mandatory = true)]
      [Parameter(ValueFromPipeline = true,
         Position = 0,
         Mandatory = true)]
      public VDPortgroup[] VDPortgroup { get; set; }


      /// <summary>
      /// <para type="description">Runs the task asynchronously.</para>
      /// </summary>
      [Parameter]
      public SwitchParameter RunAsync { get; set; }
      protected override bool ShouldRunAsync { get { return RunAsync; } }

      /// <summary>
      /// <para type="description">Specifies the target server on which you want to execute the cmdlet. 
      /// If you don't specify any servers, the cmdlet uses the default servers. For more information about 
      /// default servers, see the description of Connect-VIServer.</para>
      /// </summary>
      [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
      [Parameter]
      public VIServer[] Server { get; set; }

      #endregion

      #region Overrided methods
      /// <summary>
      /// The server is resolved only from the port groups, which have already passed the argument
      /// transformation.
      /// </summary>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         var list = new List<VIObjectCoreInterop>();
         list.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortgroup));

         parameterName = "VDPortgroup";
         moList = list;
         isServerParameterObnOnly = true;
      }

      /// <summary>
      /// Checks VLAN parameter conflicts once, before any pipeline object is processed, so a bad
      /// mix fails the whole command.
      /// </summary>
      protected override void TryValidateParameterList_OnBeginProcessing()
      {
         base.TryValidateParameterList_OnBeginProcessing();

         // BoundParameters is used here because 0 is a valid VLAN ID, so the value alone cannot
         // show whether it was given.
         if (_disableVlan && 
            ( MyInvocation.BoundParameters.ContainsKey("VlanId") ||
            MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ||
            MyInvocation.BoundParameters.ContainsKey("VlanTrunkRange"))
            )
         {
            throw new VimException("Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_DisableVlan",
               ErrorCategory.InvalidOperation,
               Strings.Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_DisableVlan);
         }

         // At most one of VlanId, VlanTrunkRange and PrivateVlanId may be given; for example,
         // VlanId together with PrivateVlanId counts 2 and is rejected.
         int vlanConfParamCounter = 0;
         if (MyInvocation.BoundParameters.ContainsKey("VlanId"))
         {
            vlanConfParamCounter++;
         }
         if (MyInvocation.BoundParameters.ContainsKey("VlanTrunkRange"))
         {
            vlanConfParamCounter++;
         }
         if (MyInvocation.BoundParameters.ContainsKey("PrivateVlanId"))
         {
            vlanConfParamCounter++;
         }

         if (vlanConfParamCounter > 1)
         {
            throw new VimException("Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters",
                  ErrorCategory.InvalidOperation,
                  Strings.Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters);
         }

         if (_vlanTruncRange != null)
         {
            // Each range must run from low to high; for example, 100-50 is rejected, while 50-50
            // is allowed.
            foreach (VlanRange vlanRange in _vlanTruncRange)
            {
               if (vlanRange.StartVlanId > vlanRange.EndVlanId)
               {
                  throw new VimException("Vds_SewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter",
                     ErrorCategory.InvalidOperation, String.Format(Strings.Vds_SewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter, vlanRange));
               }
            }
         }

         // Dynamic binding is accepted, but a warning is written for it.
         if (PortBinding == DistributedPortGroupPortBinding.Dynamic)
         {
            MessageHelper.WriteObsoleteWarning(Strings.Vds_SetVDPortgroup_PortBinding_DynamicTypeObsolete, false);
         }
      }

      /// <summary>
      /// Changes each port group the way the parameter set asks for: the given settings, a
      /// rollback to the previous configuration, or the configuration in the backup file. The
      /// tasks are returned, so -RunAsync hands them back and otherwise their results, the
      /// changed port groups, are written.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         var tasks = new List<TaskInterop>();

         // -RollbackConfiguration:$false asks for no rollback.
         if (ParameterSetName == ROLLBACK_PARAMETER_SET && !RollbackConfiguration)
         {
            return tasks;
         }

         // The backup path is resolved once, before any port group is changed, so a bad path
         // stops the cmdlet.
         string backupPath = ParameterSetName == FROM_BACKUP_PARAMETER_SET ? GetBackupPath() : null;

         // Parameters that were not given are passed as null, so the service leaves those
         // settings as they are. The backing fields are read, as in validation, because 0 is a
         // valid VLAN ID.
         int? numPorts = MyInvocation.BoundParameters.ContainsKey("NumPorts") ? NumPorts : (int?)null;
         int? vlanId = MyInvocation.BoundParameters.ContainsKey("VlanId") ? _vlanId : (int?)null;
         int? privateVlanId = MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ? _privateVlanId : (int?)null;
         DistributedPortGroupPortBinding? portBinding = MyInvocation.BoundParameters.ContainsKey("PortBinding") ? PortBinding : (DistributedPortGroupPortBinding?)null;

         string confirmMessage;
         switch (ParameterSetName)
         {
            case ROLLBACK_PARAMETER_SET:
               confirmMessage = GetConfirmMessage("RollbackConfiguration");
               break;
            case FROM_BACKUP_PARAMETER_SET:
               confirmMessage = GetConfirmMessage("BackupPath");
               break;
            default:
               confirmMessage = GetConfirmMessage("Name", "Notes", "NumPorts", "VlanId", "VlanTrunkRange", "PrivateVlanId", "DisableVlan", "PortBinding");
               break;
         }

         foreach (VDPortgroupInterop portgroup in moList)
         {
            if (!ShouldProcess(portgroup.Name, confirmMessage))
            {
               continue;
            }

            try
            {
               switch (ParameterSetName)
               {
                  case ROLLBACK_PARAMETER_SET:
                     tasks.Add(client.VDPortgroupService.RollbackVDPortgroup(portgroup, null));
                     break;
                  case FROM_BACKUP_PARAMETER_SET:
                     tasks.Add(client.VDPortgroupService.RollbackVDPortgroup(portgroup, backupPath));
                     break;
                  default:
                     tasks.Add(client.VDPortgroupService.SetVDPortgroup(portgroup, Name, Notes, numPorts, vlanId,
                        _vlanTruncRange, privateVlanId, _disableVlan, portBinding));
                     break;
               }
            }
            catch (VimException exception)
            {
               // A failed port group is reported and the others are still changed.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
            }
            catch (Exception exception)
            {
               _messageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
            }
         }
         return tasks;
      }

      /// <summary>
      /// Turns a relative BackupPath into a full path based on the current file-system location of
      /// the session.
      /// </summary>
      protected string GetBackupPath()
      {
         var path = BackupPath;
         // A rooted path is returned unchanged, whatever the current provider is.
         if (!System.IO.Path.IsPathRooted(path) )
         {
            // A relative path is only meaningful in a FileSystem location; in any other location,
            // such as the registry, it is rejected.
            if (SessionState.Path.CurrentLocation.Provider.Name == "FileSystem")
            {
               path = System.IO.Path.Combine(SessionState.Path.CurrentFileSystemLocation.Path, path);
            }
            else
            {
               throw ExceptionHelper.CreateClientSideException("Vds_Commands_NewVDSwitch_InvalidBackupPath",
                  ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService);
            }
         }
         return path;
      }

      #endregion
   }
}
