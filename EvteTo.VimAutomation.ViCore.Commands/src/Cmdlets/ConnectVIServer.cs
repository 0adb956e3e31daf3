/*
 * Connects with either User and Password or a PSCredential and writes each returned server to the
 * pipeline. Before it is written, each server is moved to the front of the session's default
 * server list. Certificates that fail validation are accepted only when -Force is given. The
 * client manager makes the connections; this cmdlet only prepares the arguments and updates the
 * session variables.
 */
#region using

using System.Collections.Generic;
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
    /// Connects to one or more VI servers through the ViCore client manager and makes the servers
    /// the session's default servers ($global:DefaultVIServers, most recent first, and
    /// $global:DefaultVIServer).
    /// </summary>
    [Cmdlet(VerbsCommunications.Connect, "VIServer", DefaultParameterSetName = DefaultParameterSetName)]
    [OutputType(typeof(VIServer))]
    public class ConnectVIServer : ErrorCallbackCmdletBase
    {
        private const string DefaultParameterSetName = "Default";
        private const string CredentialParameterSetName = "Credential";
        /// <summary>
        /// Milliseconds handed to the certificate validation manager together with the callback.
        /// </summary>
        private const int CertificatePromptTimeoutMs = 100;

        [Parameter(Position = 0, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string[] Server { get; set; }

        [Parameter]
        [ValidateRange(0, 65535)]
        public int? Port { get; set; }

        [Parameter]
        [ValidateSet("http", "https")]
        public string Protocol { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Alias("Username")]
        public string User { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        public string Password { get; set; }

        [Parameter(ParameterSetName = CredentialParameterSetName, Mandatory = true, ValueFromPipeline = true)]
        public PSCredential Credential { get; set; }

        [Parameter]
        public string Session { get; set; }

        /// <summary>
        /// Accepts the server's certificate when it fails validation.
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        protected override void ProcessRecordErrorHandled()
        {
            string user = User;
            string password = Password;
            // The parameter sets keep Credential apart from User and Password, so only one of the
            // two sources is ever set.
            if (Credential != null)
            {
                user = Credential.UserName;
                // The client manager takes the password as a plain string, so the SecureString is
                // turned back into text here.
                password = Credential.Password.ConvertSecureStringToString();
            }

            var viCoreService = ViCoreServiceFactory.ViCoreService;
            // The callback ignores its arguments and answers the same for every certificate:
            // accept with -Force, reject without it.
            var certificateValidator = viCoreService.GetServerCertificateValidationManager(
                (action, validator) => Force.IsPresent, CertificatePromptTimeoutMs);
            // With no -Protocol the connection uses https; a null Port is passed on unchanged.
            List<VIServerInterop> servers = viCoreService.ClientManager.ConnectViServer(
                Server, Port, Protocol ?? "https", user, password, Session, certificateValidator, null, null);

            // Servers are made default in the order returned, so the last one returned ends up
            // first in the list.
            foreach (var server in servers)
            {
                SetDefaultServer(server);
                WriteObject(server);
            }
        }

        private void SetDefaultServer(VIServer server)
        {
            // Any earlier entry with the same Id is dropped before inserting, so a server appears
            // once: defaults [B, A] and connecting A give [A, B].
            var servers = new List<VIServer>(SessionStateManager.GetDefaultVISeversFromPSVariable(SessionState) ?? new VIServer[0]);
            servers.RemoveAll(existing => existing.Id == server.Id);
            servers.Insert(0, server);
            SessionStateManager.SetDefaultVIServers(SessionState, servers.ToArray(), ViCoreServiceFactory.ViCoreService.ClientManager.DefaultVIServerVariableName);
        }
    }
}
