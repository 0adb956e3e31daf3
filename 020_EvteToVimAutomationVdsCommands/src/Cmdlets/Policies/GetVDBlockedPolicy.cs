using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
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
        
    }
}
