using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
    /// <summary>
    /// Input handling and validation come from the base class; this adds only the cmdlet name and
    /// output type.
    /// </summary>
    [OutputType(new []{typeof(UplinkTeamingPolicy)})]
    [Cmdlet("Get", "VDUplinkTeamingPolicy", ConfirmImpact = ConfirmImpact.None)]
    public class GetVDUplinkTeamingPolicy : GetVDPolicyBaseCmdlet,
                                            ParallelConnectionExecutor
    {
        /// <summary>
        /// The worker sends each kind of object to the teaming policy reader of the policy
        /// service. The service is looked up by connection id when the worker runs.
        /// </summary>
        public override CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            Func<VDPolicyService> policyService = () => VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(connectionId).VDPolicyService;
            return new GetVDPolicyWorker(
                moList,
                switches => policyService().GetVDUplinkTeamingPolicy(switches),
                portgroups => policyService().GetVDUplinkTeamingPolicy(portgroups),
                ports => policyService().GetVDUplinkTeamingPolicy(ports),
                connectionId,
                outputSink);
        }
    }
}
