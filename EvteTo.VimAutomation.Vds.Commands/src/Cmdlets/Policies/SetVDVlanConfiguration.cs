using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
    /// <summary>
    /// <para type="synopsis">Updates the VLAN configuration on a vSphere Distributed Switch, Port Group, or Port.</para>
    /// <para type="description">The Set-VDVlanConfiguration updates the VLAN configuration of a vSphere Distributed Switch, Port Group, or Port.</para>
    /// </summary>
    /// <example>
    ///   <code>PS C:\> Set-VDVlanConfiguration -VDPortgroup $pg -VlanTrunkRange (New-VlanRange -StartVlanId 1 -EndVlanId 10)</code>
    /// </example>
    /// <seealso cref="Get-VDVlanConfiguration"/>
    [OutputType(typeof(VlanConfiguration))]
    [Cmdlet("Set", "VDVlanConfiguration", SupportsShouldProcess = true, ConfirmImpact=ConfirmImpact.High)]
    public class SetVDVlanConfiguration : VDCmdletBase
    {
        /// <summary>
        /// Commandlet parameter set for a single port.
        /// </summary>
        internal const string ParamSetVDPort = "VDPort";

        /// <summary>
        /// Commandlet parameter set for an array of port groups.
        /// </summary>
        internal const string ParamSetVDPortgroup = "VDPortgroup";

        /// <summary>
        /// Commandlet parameter set for an array of switches.
        /// </summary>
        internal const string ParamSetVDSwitch = "VDSwitch";

        #region Parameters

        /// <summary>
        /// <para type="description">The Port Group(s) on the vSphere Distributed Switch.</para>
        /// </summary>
        [Parameter(ParameterSetName = ParamSetVDPortgroup, ValueFromPipeline = true, Mandatory = true)]
        [ObnArgumentTransformation(typeof(VDPortgroup))]
        [ViParameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public VDPortgroup[] VDPortgroup { get; set; }

        /// <summary>
        /// <para type="description">The switches that will have their VLAN configurations changed. If Port Groups or ports are specified on this cmdlet as well, the switches will be ignored.</para>
        /// </summary>
        [Parameter(ParameterSetName = ParamSetVDSwitch, ValueFromPipeline = true, Mandatory = true)]
        [ObnArgumentTransformation(typeof(VDSwitch))]
        [ValidateNotNullOrEmpty]
        [ViParameter(Mandatory = true)]
        public VDSwitch[] VDSwitch { get; set; }

        /// <summary>
        /// <para type="description">The Port(s) on the vSphere Distributed Switch.</para>
        /// </summary>
        [Parameter(ParameterSetName = ParamSetVDPort, ValueFromPipeline = true, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public VDPort[] VDPort { get; set; }

        /// <summary>
        /// <para type="description">Disables a VLAN configuration.</para>
        /// </summary>
        [Parameter]
        public SwitchParameter DisableVlan { get; set; }

        /// <summary>
        /// <para type="description">
        /// Sets the port group to receive, filter, and forward traffic on a particular VLAN ID. Tagging must be done before the traffic reaches the vSphere Distributed Switch.
        /// Values in the range 1-4094 specify that the vSphere Distributed Switch will do VLAN tagging.
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 4094)]
        public int VlanId { get; set; }

        /// <summary>
        /// <para type="description">
        /// Sets the trunk port group to pass traffic with a range of VLAN IDs through the vSphere Distributed Switch. Tagging must be done before the traffic reaches the vSphere Distributed Switch.
        /// A VLAN trunk range can be specified using the New-VdVlanRange cmdlet. Multiple VLAN trunk ranges can be concatenated and assigned as a VLAN trunk.
        /// </para>
        /// </summary>
        [Parameter]
        public VlanRangeList VlanTrunkRange { get; set; }

        /// <summary>
        /// <para type="description">
        /// Sets the primary VLAN ID of the Private VLAN hosted in this port. Tagging must be done before the traffic reaches the vSphere Distributed Switch.
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 4094)]
        public int PrivateVlanId { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// The parameter name follows the last non-empty target kind. Because validation allows
        /// only one kind, the name matches the single list that was filled. moList stays null when
        /// no target was given.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
        {
            var l = new List<VIObjectCoreInterop>();
            moList = null;
            parameterName = null;
            isServerParameterObnOnly = false;

            if (!CommonUtil.IsEmpty(VDSwitch))
            {
                parameterName = ParamSetVDSwitch;
                l.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch));
            }

            if (!CommonUtil.IsEmpty(VDPortgroup))
            {
                parameterName = ParamSetVDPortgroup;
                l.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortgroup));
            }

            if (!CommonUtil.IsEmpty(VDPort))
            {
                parameterName = ParamSetVDPort;
                l.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPort));
            }

            // An empty target list leaves moList null instead of an empty collection.
            if (l.Count != 0)
            {
                moList = l.ToArray();
            }
        }

        /// <summary>
        /// Validation order matters: target selection first, then conflicts with DisableVlan, then
        /// the single VLAN mode, then the bounds of each trunk range.
        /// </summary>
        protected override bool TryValidateParameterListEx_OnProcessRecord()
        {
            // Only one kind of target may be given per call, so DoWork never has to merge
            // switches, port groups and ports.
            if (!CommonUtil.ExactlyOneIsTrue(
                CommonUtil.HasValue(VDSwitch), 
                CommonUtil.HasValue(VDPortgroup),
                CommonUtil.HasValue(VDPort)))
            {
                throw new ArgumentException("Exactly one of VDSwitch, VDPort, or VDPortgroup must be specified.");
            }

            // When DisableVlan is set, any VLAN value is rejected, even though ValidateRange has
            // already accepted it. This stops a request from both disabling and configuring VLANs.
            if (DisableVlan.IsPresent && DisableVlan.ToBool())
            {
                if (this.MyInvocation.BoundParameters.ContainsKey("VlanId") ||
                    this.MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ||
                    this.MyInvocation.BoundParameters.ContainsKey("VlanTrunkRange"))
                {
                    throw new VimException(
                        "Vds_SetVDVlanConfiguration_TryValidateParameterListEx_OnProcessRecord",
                        ErrorCategory.InvalidArgument,
                        Strings.Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_DisableVlan);
                }
            }

            // When VLAN is not being disabled, exactly one mode must be bound: access VLAN, trunk
            // range or private VLAN. Supplying none, or two such as -VlanId 5 -PrivateVlanId 7,
            // throws.
            if (!DisableVlan.ToBool())
            {
                if (!CommonUtil.ExactlyOneIsTrue(
                    this.MyInvocation.BoundParameters.ContainsKey("VlanId"),
                    this.MyInvocation.BoundParameters.ContainsKey("VlanTrunkRange"),
                    this.MyInvocation.BoundParameters.ContainsKey("PrivateVlanId")))
                {
                    throw new VimException(
                        "Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters",
                        ErrorCategory.InvalidOperation,
                        Strings.Vds_SetVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanParameters);
                }
            }

            // This runs whether or not DisableVlan is set. It is only reached for a disable
            // request if VlanTrunkRange was not bound.
            if (VlanTrunkRange != null)
            {
                foreach (VlanRange range in VlanTrunkRange)
                {
                    // A range whose start is greater than its end, such as 10-1, is rejected. A
                    // single-ID range such as 5-5 is allowed.
                    if (range.StartVlanId > range.EndVlanId)
                    {
                        throw new VimException(
                            "Vds_SewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter",
                            ErrorCategory.InvalidOperation,
                            string.Format(Strings.Vds_SewVDPortgroup_TryValidateParameterList_OnBeginProcessing_BadVlanRangeParameter, range));
                    }
                }
            }

            return true;
        }

        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            var switches = new List<VDSwitchInterop>();
            var portgroups = new List<VDPortgroupInterop>();
            var ports = new List<VDPortInterop>();

            // Objects are sorted into lists by their runtime type. An object matching none of the
            // three types is ignored.
            if (!CommonUtil.IsEmpty(moList))
            {
                foreach (var mo in moList)
                {
                    if (mo is DistributedSwitchInterop)
                    {
                        switches.Add((VDSwitchInterop)mo);
                    }
                    else if (mo is DistributedPortGroupInterop)
                    {
                        portgroups.Add((VDPortgroupInterop)mo);
                    }
                    else if (mo is VDPortInterop)
                    {
                        ports.Add((VDPortInterop)mo);
                    }
                }
            }

            // The prompt is built once and reused for every target, since the VLAN settings are
            // the same for all of them.
            var confirmMessage = GetConfirmMessage(
                "VlanId",
                "PrivateVlanId",
                "VlanTrunkRange",
                "DisableVlan");

            // Only one branch runs. Switches take precedence, then port groups, then ports, which
            // matches the single kind allowed by validation.
            if (CommonUtil.HasValue(switches))
            {
                foreach (var s in switches)
                {
                    if (ShouldProcess(s.Name, confirmMessage))
                    {
                        // VlanId and PrivateVlanId become null when not bound, so the
                        // ValidateRange minimum of 1 never conflicts with the default 0. The trunk
                        // range is null when not given.
                        WriteObject(client.VDPolicyService.SetVDSwitchVlanConfiguration(
                            s,
                            DisableVlan.ToBool(),
                            this.MyInvocation.BoundParameters.ContainsKey("VlanId") ? VlanId : (int?)null,
                            VlanTrunkRange,
                            this.MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ? PrivateVlanId : (int?)null));
                    }
                }
            }
            else if (CommonUtil.HasValue(portgroups))
            {
                foreach (var p in portgroups)
                {
                    if (ShouldProcess(p.Name, confirmMessage))
                    {
                        WriteObject(client.VDPolicyService.SetVDPortgroupVlanConfiguration(
                            p,
                            DisableVlan.ToBool(),
                            this.MyInvocation.BoundParameters.ContainsKey("VlanId") ? VlanId : (int?)null,
                            VlanTrunkRange,
                            this.MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ? PrivateVlanId : (int?)null));
                    }
                }
            }
            else if (CommonUtil.HasValue(ports))
            {
                foreach (var p in ports)
                {
                    // Ports are labelled by ToString in the confirmation prompt. Switches and port
                    // groups use their Name.
                    if (ShouldProcess(p.ToString(), confirmMessage))
                    {
                        WriteObject(client.VDPolicyService.SetVDPortVlanConfiguration(
                            p,
                            DisableVlan.ToBool(),
                            this.MyInvocation.BoundParameters.ContainsKey("VlanId") ? VlanId : (int?)null,
                            VlanTrunkRange,
                            this.MyInvocation.BoundParameters.ContainsKey("PrivateVlanId") ? PrivateVlanId : (int?)null));
                    }
                }
            }

            // Results are written as each target is processed, so no task list is returned.
            return null;
        }
        #endregion
    }
}
