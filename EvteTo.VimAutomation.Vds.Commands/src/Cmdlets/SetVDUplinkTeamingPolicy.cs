/*
 * Applies settings to each uplink teaming policy given through Policy or the pipeline by calling
 * VDPolicyService.SetVDUplinkTeamingPolicy once per policy and writing each result to the
 * pipeline. GetMoListFromCmdletParameter converts the Policy array into interop objects, and
 * DoWork casts each list element back to UplinkTeamingPolicy. Before the loop, DoWork merges the
 * current and obsolete failback switches into one nullable value. It also turns every optional
 * setting into null when the caller did not bind it. A failure on one policy is reported, and the
 * loop moves on to the next policy.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
    /// <summary>
    /// <para type="synopsis">Updates existing Uplink Teaming policies.</para>
    /// <para type="description">Updates existing Uplink Teaming policies.</para>
	/// <preliminary />
    /// <example>
    /// <summary>Update the uplink members and the failback option</summary>
    /// <code>PS C:\> $utp = Get-VDPortgroup "Foo" | Get-VDUplinkTeamingPolicy
    /// PS C:\> Set-VDUplinkTeamingPolicy $utp -EnableFailback $false -ActiveUplinkPort Uplink1 -StandbyUplinkPort Uplink2
    /// </code>
    /// </example>
    /// <seealso cref="Get-VDUplinkTeamingPolicy" />
    [Cmdlet(VerbsCommon.Set, "VDUplinkTeamingPolicy", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    [OutputType(typeof(UplinkTeamingPolicy))]
    public class SetVDUplinkTeamingPolicy : VDCmdletBase
    {
        #region Parameters

        /// <summary>
        /// <para type="description">Uplink port to move to the active list.</para>
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        public string[] ActiveUplinkPort{ get; set; }

        /// <summary>
        /// Inverted meaning: true means failback is disabled. GetCombinedFailbackParametersValue
        /// negates it and checks it against EnableFailback.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        [Alias("Failback")]
        public bool ObsoleteParameterDisableFailback { get; set; }

        /// <summary>
        /// Read only when bound. If Failback is also bound, the two must express the same intent or
        /// the cmdlet throws before any policy is changed.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool EnableFailback { get; set; }

        /// <summary>
        /// This and the other bool settings are sent only when bound; otherwise null is sent.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool FailbackInherited { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public NetworkFailoverDetectionPolicy FailoverDetectionPolicy { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool FailoverDetectionPolicyInherited { get; set; }

        /// <summary>
        /// Cast to a nullable enum in DoWork, so an unbound policy is sent as null rather than the
        /// enum's default member.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        public LoadBalancingPolicy LoadBalancingPolicy { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool LoadBalancingPolicyInherited { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool NotifySwitches { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool NotifySwitchesInherited { get; set; }

        /// <summary>
        /// <para type="description">The teaming policy to update.</para>
        /// </summary>
        [Parameter(Mandatory=true, Position=0, ValueFromPipeline=true, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty()]
        public UplinkTeamingPolicy[] Policy { get; set; }

        /// <summary>
        /// <para type="description">Uplink port to move to the standby list.</para>
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        public string[] StandbyUplinkPort { get; set; }

        /// <summary>
        /// <para type="description">Uplink port to move to the unused list.</para>
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        public string[] UnusedUplinkPort { get; set; }

        /// <summary>
        /// The three uplink port arrays are passed straight through, so any that are not given are
        /// sent as null. This flag is sent only when bound.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Default")]
        public bool UplinkPortOrderInherited { get; set; }
        
        #endregion

        #region Override methods

        /// <summary>
        /// Policy is the only source of target objects. The converted array is returned as the
        /// list, with parameterName fixed to "Policy".
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
        {
            var l = new List<VIObjectCoreInterop>();
            l.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy));
            parameterName = "Policy";
            moList = l;
            isServerParameterObnOnly = true;
        }

        /// <summary>
        /// Gets the combined value from the EnableFailback and ObsoleteParameterDisableFailback
        /// </summary>
        /// <returns>The combined value</returns>
        /// <exception cref="System.ArgumentException">Occurs when the passed values for EnableFailback and ObsoleteParameterDisableFailback are in conflict</exception>
        private bool? GetCombinedFailbackParametersValue()
        {
            // Stays null when neither failback parameter is bound, so the service receives no
            // failback value.
            bool? combinedValue = null;

            if (this.MyInvocation.BoundParameters.ContainsKey("EnableFailback") ||
                this.MyInvocation.BoundParameters.ContainsKey("ObsoleteParameterDisableFailback"))
            {
                // Reset to null before either branch assigns it, keeping the result unset until
                // one of them decides.
                combinedValue = null;

                if (this.MyInvocation.BoundParameters.ContainsKey("ObsoleteParameterDisableFailback"))
                {
                    // The obsolete alias still works but emits a warning each time it is bound.
                    MessageHelper.WriteObsoleteWarning(Strings.Core_SetVDUplinkTeamingPolicy_GetCombinedFailbackParametersValue_FailbackObsolete, false);

                    // For example, -Failback $true yields false (failback enabled = false).
                    combinedValue = !ObsoleteParameterDisableFailback;

                    // A conflict exists when the raw values are equal, because the two parameters
                    // have opposite meanings. EnableFailback $true with Failback $true asks to
                    // enable and disable at once, so it throws. EnableFailback $false with
                    // Failback $true agree and yield false.
                    if (this.MyInvocation.BoundParameters.ContainsKey("EnableFailback") &&
                        EnableFailback == ObsoleteParameterDisableFailback)
                    {
                        throw new ArgumentException(Strings.Core_SetVDUplinkTeamingPolicy_GetCombinedFailbackParametersValue_ValuesInConflict);
                    }
                }
                else
                {
                    // Only EnableFailback is bound, so its value is used as it stands.
                    combinedValue = EnableFailback;
                }
            }

            return combinedValue;
        }

        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            // Called once, outside the per-policy try block. An ArgumentException for conflicting
            // failback values ends the cmdlet before any policy is touched.
            var combinedEnableFailback = GetCombinedFailbackParametersValue();

            // BoundParameters separates an explicit value from an omitted one. -FailbackInherited
            // $false gives false, while omitting it gives null, which a plain bool property cannot
            // express.
            var failbackInherited = this.MyInvocation.BoundParameters.ContainsKey("FailbackInherited") ? FailbackInherited : (bool?)null;
            // The explicit nullable cast gives both branches of the conditional a common type.
            var failoverDetectionPolicy = this.MyInvocation.BoundParameters.ContainsKey("FailoverDetectionPolicy") ? (NetworkFailoverDetectionPolicy?)FailoverDetectionPolicy : null;
            var failoverDetectionPolicyInherited = this.MyInvocation.BoundParameters.ContainsKey("FailoverDetectionPolicyInherited") ? FailoverDetectionPolicyInherited : (bool?)null;
            var loadBalancingPolicy = this.MyInvocation.BoundParameters.ContainsKey("LoadBalancingPolicy") ? (LoadBalancingPolicy?)LoadBalancingPolicy : null;
            var loadBalancingPolicyInherited = this.MyInvocation.BoundParameters.ContainsKey("LoadBalancingPolicyInherited") ? LoadBalancingPolicyInherited : (bool?)null;
            var notifySwitches = this.MyInvocation.BoundParameters.ContainsKey("NotifySwitches") ? NotifySwitches : (bool?)null;
            var notifySwitchesInherited = this.MyInvocation.BoundParameters.ContainsKey("NotifySwitchesInherited") ? NotifySwitchesInherited : (bool?)null;
            var uplinkPortOrderInherited = this.MyInvocation.BoundParameters.ContainsKey("UplinkPortOrderInherited") ? UplinkPortOrderInherited : (bool?)null;

            // All policies share the nullable values computed above; only the target policy
            // changes per call.
            foreach (UplinkTeamingPolicy p in moList)
            {
                try
                {
                    var confirmMessage = GetConfirmMessage(
                        "ActiveUplinkPort",
                        "StandbyUplinkPort",
                        "UnusedUplinkPort",
                        "UplinkPortOrderInherited",
                        "ObsoleteParameterDisableFailback",
                        "EnableFailback",
                        "FailbackInherited",
                        "FailoverDetectionPolicy",
                        "FailoverDetectionPolicyInherited",
                        "LoadBalancingPolicy",
                        "LoadBalancingPolicyInherited",
                        "NotifySwitches",
                        "NotifySwitchesInherited");

                    // The ShouldProcess target is the fixed text "UplinkTeamingPolicy", so the
                    // prompt shows which settings change but not which policy. With -WhatIf, no
                    // service call is made.
                    if (ShouldProcess("UplinkTeamingPolicy", confirmMessage))
                    {
                        // The returned policy object is written immediately, so results stream out
                        // one per processed policy.
                        WriteObject(client.VDPolicyService.SetVDUplinkTeamingPolicy(
                            p,
                            combinedEnableFailback,
                            failbackInherited,
                            failoverDetectionPolicy,
                            failoverDetectionPolicyInherited,
                            loadBalancingPolicy,
                            loadBalancingPolicyInherited,
                            notifySwitches,
                            notifySwitchesInherited,
                            ActiveUplinkPort,
                            StandbyUplinkPort,
                            UnusedUplinkPort,
                            uplinkPortOrderInherited));
                    }
                }
                catch (VimException vimException)
                {
                    // VimException goes to the shared error service. Because it is caught inside
                    // the loop, the remaining policies are still processed.
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
                }
                catch (Exception ex)
                {
                    // Any other exception becomes a non-terminating error tagged with the client's
                    // connection id, and the loop continues.
                    _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
                }
            }

            // Results have already been written with WriteObject, so no task list is returned.
            return null;
        }
        #endregion

    }
}
