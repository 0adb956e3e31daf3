using System.Management.Automation;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies {

   /// <summary>
   /// All parameters and behaviour come from the shared base cmdlet.
   /// </summary>
   [Cmdlet(VerbsCommon.Get, "VDSecurityPolicy")]
   [OutputType(typeof(SecurityPolicy))]
   public class GetVDSecurityPolicy : GetVDPolicyBaseCmdlet {

   }
}
