/*
 * Disconnects PI server connections, either those passed through Server or the session's default
 * servers, optionally narrowed to connections whose user matches User. Each selected connection
 * reaches DoWork. DoWork records the connection's user and asks for confirmation through
 * ShouldProcess. It then either drops one reference from a shared client or, when that is the last
 * reference or Force is set, disconnects the connection, unregisters it and removes it from the
 * default server variable. After all input, EndProcessingErrorHandled reports each User value that
 * matched no processed connection, using the user list DoWork filled.
 */
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.PCloud.Commands.Resources;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using Cmdlets = EvteTo.VimAutomation.PCloud.Commands.Cmdlets;
using VimErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.PCloud.Types;
using EvteTo.VimAutomation.PCloud.Interop;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.PCloud.Commands.Cmdlets
{
    /// <summary>
    /// ConfirmImpact High means PowerShell prompts at the default confirmation preference, so the
    /// ShouldProcess call in DoWork normally asks unless -Confirm:$false is given.
    /// </summary>
    [Cmdlet(VerbsCommunications.Disconnect, CmdletNouns.PIServer, SupportsShouldProcess = true,
       ConfirmImpact = ConfirmImpact.High)]
    [OutputType(typeof(void))]
    public class DisconnectPIServer : PIBaseCmdlet
    {
        #region Fields

        private bool _force;
        /// <summary>
        /// Action text for ShouldProcess prompts and WhatIf messages; set once in the constructor
        /// from resources.
        /// </summary>
        private readonly string _opName;
        private string[] _user;

        /// <summary>
        /// Users of every connection DoWork matched, gathered across all pipeline input;
        /// EndProcessingErrorHandled checks User against it, ignoring case.
        /// </summary>
        List<string> _usersOfServersToBeDisconnected = new List<string>();

        #endregion

        #region Properties

        [ObnArgumentTransformation(typeof(PIServer))]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, 
            ValueFromPipeline = true)]
        public PIServer[] Server { get; set; }

        /// <summary>
        /// Only connections whose user equals one of these values, ignoring case, are disconnected;
        /// it also decides whether TryGetDefaultConnectionList accepts several defaults.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Alias("Username")]
        [Parameter]
        public string[] User
        {
            get { return _user; }
            set { _user = value; }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return _force; }
            set { _force = value; }
        }

        /// <summary>
        /// Replaces the base class's reflection lookup with a direct conversion of Server; null
        /// when Server was not given.
        /// </summary>
        public override List<VIConnection> ConnectionListFromParameter
        {
            get
            {
                return GetConnectionListFromParameter(Server);
            }
        }

        #endregion

        #region Methods

        public DisconnectPIServer()
        {
            _opName = Strings.DisconnectPIServer_Ctor_OperationName;
        }

        /// <summary>
        /// Casts each server to VIConnection, keeping order; a null array gives null, while an
        /// empty array gives an empty list.
        /// </summary>
        protected internal static List<VIConnection> GetConnectionListFromParameter(PIServer[] servers)
        {
            List<VIConnection> connectionList = null;
            if (servers != null)
            {
                connectionList = new List<VIConnection>();
                foreach (PIServer server in servers)
                {
                    connectionList.Add((VIConnection)server);
                }
            }
            return connectionList;
        }

        /// <summary>
        /// Stricter than the base lookup: no default server is an error, and so are two or more
        /// defaults unless User is set. Example: one default and no User goes ahead; three defaults
        /// with User 'admin' go on to DoWork, which filters by user.
        /// </summary>
        protected override List<VIConnection> TryGetDefaultConnectionList()
        {
            PIServer[] servers = PIBaseCmdlet.SessionStateManager.GetDefaultCloudSeversFromPSVariable<PIServer>(SessionState);

            VimException error = null;
            if (servers == null || servers.Length == 0)
            {
                error = ExceptionHelper.CreateClientSideException(
                    "DisconnectPIServer_NotConnectedError",
                    VimErrorCategory.InvalidOperation, null, null,
                    typeof(VimException), ResourceHelper.ResourceService, null);
            }
            else if (servers.Length > 1 && _user == null)
            {
                // The current set of default Cloud Servers and the user parameter supplied might disconnect the Default Cloud Servers.
                // We should ask the user to select which connected servers to disconnect.
                error = ExceptionHelper.CreateClientSideException(
                    "DisconnectPIServer_ServerNotSpecified",
                    VimErrorCategory.InvalidOperation, null, null,
                    typeof(VimException), ResourceHelper.ResourceService, null);
            }

            if (error != null)
            {
                // Errors found here stop the cmdlet before any DoWork call.
                throw ExceptionHelper.MakeDistributedTerminatingError(error);
            }

            return servers.UpcastList<PIServer, VIConnection>();
        }

        /// <summary>
        /// Do not throw an exception from this method. Use Cmdlets.ReportError() instead.
        /// </summary>
        protected override List<Sdk.Interop.V1.Task.TaskInterop> DoWork(PIClient client, List<Sdk.Interop.V1.VIObjectCoreInterop> moList)
        {
            PIServerInterop serverToDisconnect =
                (PIServerInterop)CoreServiceFactory.CoreService.ConnectionService.GetConnection(client.ConnectionId);

            // Array.Find returns null when nothing matches, so with User 'Admin' a connection for
            // 'admin' passes and one for 'root' is skipped without any message.
            if (Sdk.Util10.CommonUtil.IsEmpty(_user) || Array.Find(_user, user => string.Equals(serverToDisconnect.User, user, StringComparison.OrdinalIgnoreCase)) != null)
            {
                // Recorded before the connectivity check and the prompt, so a matched user counts
                // as found even if the connection was already down or the user declined.
                _usersOfServersToBeDisconnected.Add(serverToDisconnect.User);

                // A server that is already disconnected is reported and then dropped from the
                // defaults and the registry, and nothing more is done for it.
                if (!client.ConnectivityService.IsConnected)
                {
                    // Reported through the error service instead of thrown, as the DoWork summary
                    // requires.
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
                            "DisconnectPIServer_DoWork_ServerNotConnected",
                            VimErrorCategory.InvalidOperation, serverToDisconnect, null, typeof(InvalidState), ResourceHelper.ResourceService, null, serverToDisconnect.Name));

                    SessionStateManager.RemoveServerFromDefaultCloudSeversPSVariable<PIServerInterop>(serverToDisconnect, SessionState, Host);
                    CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(client.ConnectionId);
                    return null;
                }

                var whatIfServerString = string.Format(Resources.Strings.DisconnectPIServer_DoWork_WhatifServerFormat,
                    client.ConnectivityService.LoggedInUser,
                    (client.ConnectivityService).ServiceUri);

                // Under WhatIf, or when confirmation is declined, nothing below runs and the
                // connection is left as it is.
                if (ShouldProcess(whatIfServerString, _opName))
                {
                    // Locking the client makes the reference-count check and the disconnect one
                    // step against other code that locks the same client.
                    lock (client)
                    {
                        //If Force is not specified we will release locked clients.
                        if (client.RefCount > 1 && !Force)
                        {
                            //Released locked client.
                            --client.RefCount;
                        }
                        else
                        {
                            //Remove client.
                            client.ConnectivityService.Disconnect();
                            // Without Force a count of 3 just becomes 2 and the connection stays
                            // open; with Force, or a count of 1, it is closed and the count goes
                            // straight to 0 before unregistering.
                            client.RefCount = 0;
                            CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(client.ConnectionId);
                            SessionStateManager.RemoveServerFromDefaultCloudSeversPSVariable<PIServerInterop>(serverToDisconnect, SessionState, Host);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs once after all input. Base processing comes first, then each User value that
        /// matched no connection gets an InvalidArgument error; for example, User 'admin','bob'
        /// against a single 'Admin' connection reports only 'bob'.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            base.EndProcessingErrorHandled();

            if (_user != null)
            {
                // We could not find a default cloud server for a corresponding user.
                foreach (string user in _user)
                {
                    if (!_usersOfServersToBeDisconnected.Exists(serverUser => string.Equals(serverUser, user, StringComparison.OrdinalIgnoreCase)))
                    {
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
                            "DisconnectPIServer_EndProcessingErrorHandled_NoServerFoundByUser",
                            VimErrorCategory.InvalidArgument, null, null, typeof(InvalidArgument), ResourceHelper.ResourceService, null, user));
                    }
                }
            }
        }
        #endregion
    }
}
