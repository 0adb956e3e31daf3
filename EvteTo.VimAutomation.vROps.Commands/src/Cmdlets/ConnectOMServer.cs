#region using

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Net.Security;
using System.Security;
using System.Threading;
using EvteTo.Security.CredentialStore;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10Ps.Certificate;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.vROps.Commands.Util.PSSession;

#endregion using

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    [Cmdlet(VerbsCommunications.Connect, "OMServer", DefaultParameterSetName = DefaultParameterSetName, ConfirmImpact = ConfirmImpact.None)]
    [OutputType(typeof(OMServer))]
    public class ConnectOMServer : ErrorCallbackCmdletBase
    {
        #region Private Members

        private class ConnectResult
        {
            public OMServerInterop OMServer { get; set; }
            public OMException Exception { get; set; }
        }

        private const string RecentOMServersGroupName = "OM";
        private const string MenuParameterSetName = "Menu";
        private const string DefaultParameterSetName = "Default";
        private const string SessionParameterSetName = "SessionSecret";
        private const string CredentialParameterSetName = "Credential";

        /// <summary>
        /// Timeout handed to the invalid-certificate mediator; the polling loop below sleeps
        /// separately, 250 ms per pass.
        /// </summary>
        private const int TimeoutMs = 100;
        private const int DefaultPort = 443;

        private readonly MessageHelper _messageHelper;

        #endregion

        #region Parameters

        [Parameter(ParameterSetName = DefaultParameterSetName, Position = 0, Mandatory = true)]
        [Parameter(ParameterSetName = SessionParameterSetName, Position = 0, Mandatory = true)]
        [Parameter(ParameterSetName = CredentialParameterSetName, Position = 0, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string[] Server { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [ValidateNotNullOrEmpty]
        [Alias("Username")]
        public string User { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [ValidateNotNullOrEmpty]
        [SecureStringArgumentTransformation]
        public SecureString Password { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Parameter(ParameterSetName = CredentialParameterSetName)]
        [Alias("AuthenticationSource")]
        public string AuthSource { get; set; }

        /// <summary>
        /// A null Port is rejected at binding, yet when the parameter is omitted the property stays
        /// null and 443 is used.
        /// </summary>
        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Parameter(ParameterSetName = SessionParameterSetName)]
        [Parameter(ParameterSetName = CredentialParameterSetName)]
        [ValidateNotNull]
        [ValidateRange(0, 65535)]
        [DefaultValue(DefaultPort)]
        public int? Port { get; set; }

        [Parameter(ParameterSetName = CredentialParameterSetName, Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public PSCredential Credential { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Parameter(ParameterSetName = SessionParameterSetName)]
        [Parameter(ParameterSetName = CredentialParameterSetName)]
        public SwitchParameter NotDefault { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Parameter(ParameterSetName = SessionParameterSetName)]
        [Parameter(ParameterSetName = CredentialParameterSetName)]
        public SwitchParameter Force { get; set; }

        [Parameter(ParameterSetName = DefaultParameterSetName)]
        [Parameter(ParameterSetName = CredentialParameterSetName)]
        public SwitchParameter SaveCredentials { get; set; }

        [Parameter(ParameterSetName = SessionParameterSetName, Mandatory = true)]
        public string SessionSecret { get; set; }

        [Parameter(ParameterSetName = MenuParameterSetName, Mandatory = true)]
        public SwitchParameter Menu { get; set; }

        #endregion

        /// <summary>
        /// Object for backing up cmdlet parameter information.
        /// </summary>
        private readonly ParameterBackupHelper _parameterBackupHelper;

        /// <summary>
        /// C'tor. Initializes a new instance.
        /// </summary>
        public ConnectOMServer()
        {
            _parameterBackupHelper = new ParameterBackupHelper(this);
            _messageHelper = new MessageHelper(this, _parameterBackupHelper);
        }

        /// <summary>
        /// Gets flag indicating whether obsolete warnings should be
        /// displayed switch is not set.
        /// Inheriting classes can override the default behavior
        /// </summary>
        protected override bool DisplayObsoleteWarnings
        {
            get
            {
                return ViCore.Util10.SettingsManager.DisplayObsoleteWarnings;
            }
        }

        #region Cmdlet Processing Methods

        protected override void ProcessRecordErrorHandled()
        {
            // Get the OMServer from the users recent server list.
            if (Menu.IsPresent)
            {
                var menuServer = SelectServerFromRecentList();
                // If the menu returns nothing, Server keeps whatever it held; in the Menu set that
                // is usually empty, so the method returns below.
                if (!string.IsNullOrEmpty(menuServer))
                {
                    Server = new string[] { menuServer };
                }
            }

            if (CommonUtil.IsEmpty(Server))
            {
                return;
            }

            // If a session secret is specified, no other authentication parameter is needed
            var useSessionId = !CommonUtil.IsEmpty(SessionSecret);
            
            // Trying to connect to all specified servers
            foreach (string singleServer in Server)
            {
                // If no username is specified, try to extract username/password from credential store
                PSCredential credential = null;
                string authSource = null;
                if (!useSessionId)
                {
                    // Prompting is allowed only when the host is interactive and Force is not set,
                    // so Force never blocks on a credential prompt.
                    credential = ExtractCredentials(singleServer, ViCore.Util10Ps.SharedParameterHelper.InInteractiveMode(Host.UI) && !(Force.IsPresent), out authSource);

                    // If no username is specified here, do not attempt to connect
                    if (CommonUtil.IsEmpty(credential))
                    {
                        // A server with no usable credentials gets a non-terminating error and the
                        // loop moves on to the next server.
                        _messageHelper.WriteNonTerminatingError(new OMException("OM_ConnectOMServer_SelectServerFromRecentList_CouldNotDetermineCredentials",
                                                                                            Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                                                                                            string.Format(Resources.Strings.OM_ConnectOMServer_SelectServerFromRecentList_CouldNotDetermineCredentials, singleServer),
                                                                                            Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Error,
                                                                                            null, null, null, null, null));
                        continue;
                    }
                }

                // A fresh validator per server keeps certificate decisions for one server from
                // carrying over to the next.
                var validator = new OMServerCertificateValidationManager(new OMInvalidCertificateMediator(TimeoutMs), Force);

                // Connect asynchronously
                var connect = new Func<string, string, PSCredential, string, int, OMServerCertificateValidationManager, ConnectResult>(ConnectSingleServer);
                // The connection runs on a thread-pool thread so this pipeline thread stays free
                // to serve prompts; only the pipeline thread may write to the host.
                var async = System.Threading.Tasks.Task.Run(() => connect(singleServer, SessionSecret, credential, authSource ?? AuthSource, Port ?? DefaultPort, validator));

                // Poll for certificate-validation UI requests from .NET thread
                var cancelled = false;
                while (!async.IsCompleted)
                {
                    // Check if the pipeline has been stopped (ctrl+c)
                    if (Stopping)
                    {
                        cancelled = true;
                        break;
                    }

                    // Poll for request from .NET thread (delegate) to prompt for invalid certificate handling action
                    var request = validator.Mediator.PollForRequest();
                    if (request != null)
                    {
                        // There is a pending request, handle it
                        _messageHelper.WriteWarningMessage(request.Warning);
                        // The worker waits for this acknowledgement, so it has to be sent even
                        // when no prompt follows.
                        validator.Mediator.ReportWriteWarningCompleted();

                        if (request.PromptInvalidCertificateAction)
                        {
                            validator.Mediator.ReportRequestCompleted(
                                SharedCertificateHelper.PromptForInvalidCertificateAction(Host.UI));
                        }
                    }

                    Thread.Sleep(250);
                }

                // Do not write anything after the pipeline has been stopped
                if (cancelled)
                {
                    // On cancellation EndInvoke is never called, so the background connect goes on
                    // and its result is discarded; the remaining servers are skipped.
                    break;
                }

                // Get the returned value of ConnectSingleServer (in the async thread)
                var connectResult = async.GetAwaiter().GetResult();
                // Both fields are checked separately; ConnectSingleServer sets at most one of
                // them.
                if (connectResult.OMServer != null)
                {
                    ProcessConnectedOMServer(connectResult.OMServer, singleServer, credential);
                }
                if (connectResult.Exception != null)
                {
                    _messageHelper.WriteNonTerminatingError(connectResult.Exception);
                }
            }
        }

        private ConnectResult ConnectSingleServer(string server, string sessionSecret, PSCredential credential, string authSource, int port, OMServerCertificateValidationManager certificateValidator)
        {
            var result = new ConnectResult();
            try
            {
                if (!CommonUtil.IsEmpty(sessionSecret))
                {
                    result.OMServer = OMCommandsComponentImpl.OMCoreComponentService.ClientManager.ConnectOMServer(server, port, sessionSecret, certificateValidator.RemoteCertificateValidationHandler);
                }
                else
                {
                    // Reached only with a non-null credential, because the caller skips servers
                    // whose credential comes back empty.
                    result.OMServer = OMCommandsComponentImpl.OMCoreComponentService.ClientManager.ConnectOMServer(server, port, credential.UserName, credential.Password, authSource, certificateValidator.RemoteCertificateValidationHandler);
                }
            }
            catch (OMException ex)
            {
                result.Exception = ex;
            }

            return result;
        }

        /// <summary>
        /// Callback method that is used to prompt the user to select a certificate validation action
        /// </summary>
        /// <param name="badCertificateAction">The prompt object to be displayed to the user</param>
        /// <param name="certificateValidator">The <see cref="IServerCertificateValidationManager" /> implementation that handles the invalid certificate</param>
        /// <returns></returns>
        private bool PromptForInvalidCertificateActionCallback(BadCertificateAction badCertificateAction, IServerCertificateValidationManager certificateValidator)
        {
            if (Force.IsPresent)
            {
                // Force replaces any requested action with Ignore, so the untrusted certificate is
                // accepted without prompting.
                badCertificateAction = BadCertificateAction.Ignore;
            }
            return SharedCertificateHelper.PromptForInvalidCertificateActionCallback(badCertificateAction, certificateValidator);
        }

        protected override void WriteNonTerminatingEventToUi(Sdk.Types.V1.ErrorHandling.VimException.VimException ex)
        {
            _messageHelper.WriteNonTerminatingEventToUi(ex);
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// If user and password are not specified, we attempt to get them from the
        /// credential store. If this fails, and ShellUi is operating in interactive
        /// mode, we then attempt to prompt the user for username and password. 
        /// </summary>
        /// <param name="server">Server used to search credentials in the credential store</param>
        /// <param name="requireCredentials">True if credentials are required and can be asked for in an interactive mode.</param>
        /// <returns></returns>
        private PSCredential ExtractCredentials(string server, bool requireCredentials, out string authSource)
        {
            authSource = null;
            PSCredential credential = null;

            if (Credential != null)
            {
                // Credential together with User or Password is a terminating error, not a choice
                // of one over the other.
                if (Password != null || User != null)
                {
                    throw new OMException("OM_ConnectOMServer_ExtractCredentials_BothCredentialAndUserOrPassSpecified",
                                                   Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                                                   Resources.Strings.OM_ConnectOMServer_ExtractCredentials_BothCredentialAndUserOrPassSpecified,
                                                   Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Error,
                                                   null, null, null, null, null);
                }
                
                credential = Credential;
            }

            // If pass and user are specified return it.
            if (credential == null && User != null && Password != null)
            {
                credential = new PSCredential(User, Password);
            }

            // Else check in credential store.
            if (credential == null)
            {
                // The store is consulted whenever User or Password is missing, and User, if given,
                // picks the stored entry.
                if (User == null || Password == null)
                {
                    credential = GetCredentialFromStore(server);
                    // Stored usernames may carry an auth source after a pipe, e.g. "admin|LDAP"
                    // becomes user "admin" with auth source "LDAP". An index of 0 (a leading pipe)
                    // is not split, and text after a second pipe is lost.
                    if (credential != null && credential.UserName.IndexOf('|') > 0)
                    {
                        // server/user|authsource
                        var usernameSplit = credential.UserName.Split('|');
                        authSource = usernameSplit[1];
                        credential = new PSCredential(usernameSplit[0], credential.Password);
                    }
                }
            }

            // Else Prompt user if are in interactive mode
            if (credential == null)
            {
                if (requireCredentials)
                {
                    credential = GetCredentialFromUi();
                }
            }

            if (credential == null)
            {
                return null;
            }

            // Leading backslashes are stripped, e.g. "\\admin" becomes "admin".
            return new PSCredential(credential.UserName.TrimStart('\\'), credential.Password);
        }

        private PSCredential GetCredentialFromStore(string server)
        {
            PSCredential psCredential = null;

            var credentialStore = CredentialStoreFactory.CreateCredentialStore();
            var username = User;
            SecureString securePassword = null;

            if (string.IsNullOrEmpty(username))
            {
                var usernames = new List<string>(credentialStore.GetUsernames(server));

                // Without a User, a stored entry is used only when exactly one username exists for
                // the server; zero or several give no credential.
                if (usernames.Count == 1)
                {
                    username = usernames[0];
                }
            }

            if (!string.IsNullOrEmpty(username))
            {
                var password = credentialStore.GetPassword(server, username);
                if (password != null)
                {
                    securePassword = CommonUtil.ConvertStringToSecureString(password);
                    // The plain-text password array is cleared as soon as it has been copied into
                    // a SecureString.
                    Array.Clear(password, 0, password.Length);
                }
            }

            if (!string.IsNullOrEmpty(username) && securePassword != null)
            {
                psCredential = new PSCredential(username, securePassword);
            }

            return psCredential;
        }

        private PSCredential GetCredentialFromUi()
        {
            PSCredential psCredential = null;

            // We're operating interactively no user is given, prompt the user for credentials

            // both username/password are null or all empty
            string username = null;
            SecureString password = null;

            ViCore.Util10Ps.SharedParameterHelper.PromptForCredential(ref username, ref password, "server", Host.UI);

            // Make sure username and at least password are not null
            if (username != null && password != null)
            {
                psCredential = new PSCredential(username, password);
            }

            return psCredential;
        }

        private void ProcessConnectedOMServer(OMServerInterop omServer, string serverAddress, PSCredential credentialUsed)
        {
            if (omServer != null)
            {
                // Only servers connected without NotDefault are added to the session's default
                // servers.
                if (NotDefault.Equals(false))
                {
                    ConnectionManager.AddServerToDefaultServersPSVariables(omServer, SessionState, Host);
                }

                WriteObject(omServer);

                // Credentials are saved only after a successful connect, and never for
                // session-secret connections, where the credential is null.
                if (SaveCredentials.IsPresent && credentialUsed != null)
                {
                    // The server is only saved in the credential store on success.
                    ICredentialStore credentialStore = CredentialStoreFactory.CreateCredentialStore();
                    // We want to save the server in the namestore, but the username includes a pipe delimited authsource
                    var usernameBuilder = credentialUsed.UserName;
                    if (omServer.AuthSource != null)
                    {
                        // The auth source is stored with a pipe so ExtractCredentials can split it
                        // off on the next connect.
                        usernameBuilder = string.Format("{0}|{1}", usernameBuilder, omServer.AuthSource);
                    }
                    credentialStore.AddPassword(serverAddress, usernameBuilder,
                                                CommonUtil.ConvertSecureStringToString(credentialUsed.Password).ToCharArray());
                }

                // Save the server in the "recent servers list"
                // Connection has already been estblished, a failure to save the recent
                // server should not break the normal course of the connection.
                try
                {
                    // The recent list is keyed by the server's reported name, not the address
                    // typed by the user.
                    RecentServerManager.RegisterRecentServerHit(omServer.Name, RecentOMServersGroupName);
                }
                catch (Exception exception)
                {
                    WriteWarning(exception.Message);
                }
            }
        }

        /// <summary>
        /// Display a list of servers in the "recent servers" list, and allow user to choose one of them.
        /// If list is empty or a non string[] value is chosen, a null value is returned.
        /// </summary>
        private string SelectServerFromRecentList()
        {
            string result = null;
            string[] recentServers = null;
            try
            {
                recentServers = RecentServerManager.GetRecentServerList(RecentOMServersGroupName);
            }
            catch (Exception)
            {
                // Failure to read the recent list is silent and behaves as if nothing had been
                // chosen.
                return result;
            }

            if (CommonUtil.IsEmpty(recentServers))
            {
                WriteWarning(Resources.Strings.ConnectServer_SelectServerFromRecentList_NoRecentServerEntries);
            }
            else if (Host.UI == null)
            {
                WriteWarning(Resources.Strings.ConnectServer_SelectServerFromRecentList_HostUINotAvailable);
            }
            else
            {
                // Repeat until user chooses one or more valid OMs.
                while (true)
                {
                    Host.UI.WriteLine(Resources.Strings.ConnectServer_SelectServerFromRecentList_SelectSeverFromList);

                    for (int i = 0; i < recentServers.Length; i++)
                    {
                        Host.UI.WriteLine($"[{i + 1}] {recentServers[i]}");
                    }

                    string input = Host.UI.ReadLine();
                    if (input == null)
                    {
                        // No valid input can be read... bail out
                        break;
                    }

                    int number;
                    if (int.TryParse(input, out number))
                    {
                        // The menu is numbered from 1, so input "1" selects index 0.
                        --number;
                        if (number >= 0 && number < recentServers.Length)
                        {
                            // User selected an entry.
                            result = recentServers[number];
                            break;
                        }
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
