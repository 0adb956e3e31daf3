using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies {

   /// <summary>
   /// All parameters and behaviour come from the shared base cmdlet.
   /// </summary>
   [Cmdlet(VerbsCommon.Get, "VDSecurityPolicy")]
   [OutputType(typeof(SecurityPolicy))]
   public class GetVDSecurityPolicy : GetVDPolicyBaseCmdlet {

      /// <summary>
      /// The worker sends each kind of object to the security policy reader of the policy
      /// service. The service is looked up by connection id when the worker runs.
      /// </summary>
      public override CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList) {
         Func<VDPolicyService> policyService = () => VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(connectionId).VDPolicyService;
         return new GetVDPolicyWorker(
            moList,
            switches => policyService().GetVDSecurityPolicy(switches),
            portgroups => policyService().GetVDSecurityPolicy(portgroups),
            ports => policyService().GetVDSecurityPolicy(ports),
            connectionId,
            outputSink);
      }
   }
}
