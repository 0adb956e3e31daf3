using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
    /// <summary>
    /// Input rules come from GetVDPolicyBaseCmdlet; this sets the name and output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VDBlockedPolicy", ConfirmImpact = ConfirmImpact.None)]
    [OutputType(new[] { typeof(BlockedPolicy)})]
    public class GetVDBlockedPolicy : GetVDPolicyBaseCmdlet
    {
        /// <summary>
        /// The worker sends each kind of object to the blocked policy reader of the policy
        /// service. The service is looked up by connection id when the worker runs.
        /// </summary>
        public override CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            Func<VDPolicyService> policyService = () => VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(connectionId).VDPolicyService;
            return new GetVDPolicyWorker(
                moList,
                switches => policyService().GetVDBlockedPolicy(switches),
                portgroups => policyService().GetVDBlockedPolicy(portgroups),
                ports => policyService().GetVDBlockedPolicy(ports),
                connectionId,
                outputSink);
        }
    }
}
