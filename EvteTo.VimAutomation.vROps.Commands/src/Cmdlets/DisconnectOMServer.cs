/*
 * Disconnects OM servers, taking them from the Server parameter or, when none are given, from the
 * session's default servers. The base class's sealed DoWork resolves the client and calls this
 * DoWork. Each connected target is confirmed through ShouldProcess, disconnected through the
 * client manager, and removed from the default servers once its RefCount reaches zero.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.vROps.Commands.Util.PSSession;

#endregion using

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// Disconnects this session from a OM server.
    /// </summary>
    [Cmdlet(VerbsCommunications.Disconnect, "OMServer", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    [OutputType(typeof(void))]
    public class DisconnectOMServer : BaseCmdlet
    {
        /// <summary>
        /// Gets or sets the server parameter, which is used to determine which server to disconnect from.
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
        public OMServer[] Server { get; set; }

        /// <summary>
        /// Gets or sets whether logout is done  gracefully (false) or harshly (true).
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        #region Cmdlet Methods

        /// <summary>
        /// Returns the servers the cmdlet should operate on if the Server parameter has not been specified.
        /// </summary>
        /// <param name="moList"></param>
        /// <param name="parameterName"></param>
        /// <param name="isScalarCmdlet"></param>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isScalarCmdlet)
        {
            // The Server array is handed to the base class as the object list, and isScalarCmdlet
            // is false because several servers may be passed at once.
            moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(this.Server);
            parameterName = "Server";
            isScalarCmdlet = false;
        }

        protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
        {
            var targetServers = new List<OMServerInterop>();

            // A null moList takes the fallback path, which reads the default servers stored in the
            // session state.
            if (moList == null)
            {
                var serverList = ConnectionManager.GetDefaultSeversFromPSVariable(SessionState);

                var targetServerList =
                    serverList.Cast<VersionedObjectInterop>()
                        .Select(server => server.ConvertToVersion<OMServerInterop>())
                        .ToArray();

                // An unspecified target is resolved only when exactly one default server exists;
                // for example, two defaults registered by separate connects without NotDefault
                // would be ambiguous.
                if (targetServerList.Length == 1)
                {
                    targetServers.AddRange(targetServerList);
                }
                else if (targetServerList.Length > 1)
                {
                    // With several defaults the error is made distributed and terminating, so
                    // nothing is disconnected.
                    var ex = ExceptionHelper.CreateClientSideException(
                        "OM_DisconnectOMServer_ProcessRecordErrorHandled_ServerNotSpecified",
                        Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null,
                        typeof(OMException),
                        ResourceHelper.ResourceService);

                    throw ExceptionHelper.MakeDistributedTerminatingError(ex);
                }
                else
                {
                    // With no default server at all, a not-connected error is thrown instead.
                    throw ExceptionHelper.CreateClientSideException("OM_DisconnectOMServer_ProcessRecordErrorHandled_NotConnectedError",
                        Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(OMException),
                        ResourceHelper.ResourceService);
                }
            }
            else
            {
                targetServers.AddRange(moList.Cast<OMServerInterop>());
            }

            foreach (var server in targetServers)
            {
                // A server that is no longer connected is reported as a non-terminating error and
                // skipped, so the rest of the list is still processed.
                if (!server.IsConnected)
                {
                    _messageHelper.WriteNonTerminatingError(
                        ExceptionHelper.CreateClientSideException(
                            "OM_DisconnectOMServer_ProcessRecordErrorHandled_ServerNotConnected",
                            Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation, server, null,
                            typeof(OMException),
                            ResourceHelper.ResourceService, null, server.Name));
                    continue;
                }

                var message = string.Format(Resources.Strings.DisconnectOMServer_ProcessRecordErrorHandled_ConfirmationMessage,
                                               server.User, server.Name, server.Port);

                // ShouldProcess returns false under WhatIf or a declined confirmation, which skips
                // both the disconnect and the removal from the default servers.
                if (ShouldProcess(message, Resources.Strings.DisconnectOMServer_OperationName))
                {
                    // Disconnect from the server using the OM Management thread in a synchronized manner.
                    try
                    {
                        // Force is passed as the SwitchParameter and converts to bool for the
                        // client manager.
                        OMCommandsComponentImpl.OMCoreComponentService.ClientManager.DisconnectOMServer(server, Force);
                    }
                    catch (OMException ex)
                    {
                        // Disconnect failures are written as non-terminating events, so the
                        // RefCount check below still runs for this server.
                        WriteNonTerminatingEventToUi(ex);
                    }

                    // While RefCount stays above zero the server remains in the default servers
                    // variable; it is removed only when the count reaches zero.
                    if (server.RefCount == 0)
                    {
                        ConnectionManager.RemoveServerFromDefaultServersPSVariables(server, SessionState, Host);
                    }
                }
            }

            // An empty task list is returned because the disconnects run inline and produce no
            // tasks or output.
            return new List<TaskInterop>();
        }

        #endregion
    }
}
