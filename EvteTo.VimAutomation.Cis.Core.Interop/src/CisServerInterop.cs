using EvteTo.VimAutomation.Cis.Core.Types.V1;

namespace EvteTo.VimAutomation.Cis.Core.Interop.V1
{
    /// <summary>
    /// The interop side of a CIS server connection, as the client manager returns it.
    /// </summary>
    public interface CisServerInterop : CisServer
    {
    }
}
