using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies;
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
          
        
    }
}
