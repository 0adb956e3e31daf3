/*
 * Disconnects each server given, or each default server when -Server is missing, after
 * confirmation. A connection with a RefCount above 1 only loses one reference unless -Force is
 * given. Otherwise it is disconnected and taken out of the default server list.
 */
#region using

using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10Ps.BaseCmdlet;

#endregion using

namespace EvteTo.VimAutomation.ViCore.Commands.Cmdlets
{
    /// <summary>
    /// Disconnects from VI servers (the default servers when none are given). A connection shared
    /// by several Connect-VIServer calls is closed by the last disconnect, or at once with -Force.
    /// </summary>
    [Cmdlet(VerbsCommunications.Disconnect, "VIServer", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    [OutputType(typeof(void))]
    public class DisconnectVIServer : ErrorCallbackCmdletBase
    {
        [Parameter(Position = 0, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
        public VIServer[] Server { get; set; }

        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override void ProcessRecordErrorHandled()
        {
            var clientManager = ViCoreServiceFactory.ViCoreService.ClientManager;
            // The default list is read once here; with no defaults at all the loop does nothing.
            foreach (var server in Server ?? SessionStateManager.GetDefaultVISeversFromPSVariable(SessionState) ?? new VIServer[0])
            {
                if (!ShouldProcess(server.User + "@" + server.Name + ":" + server.Port, "Disconnect"))
                {
                    continue;
                }
                VIAutomation client = clientManager.GetClientByConnectionId(server.Id);
                // Example: RefCount 3 becomes 2 and the server stays connected and in the default
                // list.
                if (client != null && !Force.IsPresent && client.RefCount > 1)
                {
                    client.RefCount--;
                    continue;
                }
                // A server the client manager does not know is not disconnected, but it is still
                // removed from the default list.
                if (client != null)
                {
                    client.ConnectivityService.Disconnect();
                }
                RemoveDefaultServer(server, clientManager.DefaultVIServerVariableName);
            }
        }

        private void RemoveDefaultServer(VIServer server, string defaultServerVariableName)
        {
            // The variable is read again on each call, so earlier removals in the same loop are
            // kept.
            var servers = (SessionStateManager.GetDefaultVISeversFromPSVariable(SessionState) ?? new VIServer[0])
                .Where(existing => existing.Id != server.Id).ToArray();
            SessionStateManager.SetDefaultVIServers(SessionState, servers, defaultServerVariableName);
        }
    }
}
