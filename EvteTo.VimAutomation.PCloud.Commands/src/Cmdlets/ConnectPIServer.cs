/*
 * Connects to one or more cloud servers and writes each connected server to the pipeline. User
 * name and password can come from parameters, a PSCredential, a credential store or an interactive
 * prompt. Before processing, the cmdlet checks the parameters and picks a default server when none
 * is given. Each server is then connected in turn; on success the cmdlet can save the credentials
 * and, unless NotDefault is set, adds the server to the default servers variable. GetUsername and
 * GetPassword write the values they find back into User and Password, so later servers in the same
 * call reuse them.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using EvteTo.VimAutomation.Cloud.Shared.CertificateHandling;
using EvteTo.VimAutomation.PCloud.Commands.Resources;
using EvteTo.VimAutomation.PCloud.Interop;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using EvteTo.Security.CredentialStore;
using System.Management.Automation;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using SharedParameterHelper = EvteTo.VimAutomation.ViCore.Util10Ps.SharedParameterHelper;

namespace EvteTo.VimAutomation.PCloud.Commands.Cmdlets
{
   [Cmdlet(VerbsCommunications.Connect, "PIServer", ConfirmImpact = ConfirmImpact.None)]
   [OutputType(typeof(Types.PIServer))]
   public class ConnectPIServer : ErrorCallbackCmdletBase
   {
      /// <summary>
      /// CredentialStoreIsAvailable reads this environment variable; the store is used only when
      /// the variable is non-empty.
      /// </summary>
      private const string APP_DATA_DIR = "appdata";
      private readonly MessageHelper _messageHelper;
      /// <summary>
      /// The constructor builds _messageHelper from this helper, so this one must be created first.
      /// </summary>
      private readonly ParameterBackupHelper _parameterBackupHelper;

      [ValidateNotNullOrEmpty]
      [Parameter]
      public string[] Server { get; set; }

      [Parameter]
      [ValidateNotNullOrEmpty]
      public PSCredential Credential { get; set; }

      [Parameter]
      [Alias("Username")]
      public string User { get; set; }

      [Parameter]
      public string Password { get; set; }

      /// <summary>
      /// When set, the connected server is not added to the default servers variable.
      /// </summary>
      [Parameter]
      public SwitchParameter NotDefault
      {
         get { return _notDefault; }
         set { _notDefault = value; }
      }

      [Parameter]
      public SwitchParameter SaveCredentials
      {
         get { return _saveCredentials; }
         set { _saveCredentials = value; }
      }

      /// <summary>
      /// Picks the default host when Server is omitted and is also passed on to the connect call.
      /// </summary>
      [Parameter]
      public SwitchParameter VCA
      {
         get { return _vca; }
         set { _vca = value; }
      }

      private bool _notDefault;
      private bool _saveCredentials;
      private bool _vca;

      public ConnectPIServer()
      {
         _parameterBackupHelper = new ParameterBackupHelper(this);
         _messageHelper = new MessageHelper(this, _parameterBackupHelper);
      }

      /// <summary>
      /// Non-terminating errors are shown to the user through the message helper.
      /// </summary>
      protected override void WriteNonTerminatingEventToUi(Sdk.Types.V1.ErrorHandling.VimException.VimException ex)
      {
         _messageHelper.WriteNonTerminatingEventToUi(ex);
      }

      protected override void BeginProcessingErrorHandled()
      {
         CheckParameters();
      }

      /// <summary>
      /// Empty strings for User or Password do not count as given, so they may be combined with
      /// Credential. Server can be null only when the parameter is omitted, because the attribute
      /// rejects a null or empty array; in that case it gets one default host chosen by the VCA
      /// switch.
      /// </summary>
      private void CheckParameters()
      {
         // User cannot specify both credentials and Username/Passowrd combination
         if (Credential != null)
         {
            if (!string.IsNullOrEmpty(User) || !string.IsNullOrEmpty(Password))
            {
               throw new ParameterBindingException(Strings.ConnectPIServer_CheckParameters_BothPassAndCredentialPassed);
            }
         }

         if (Server == null)
         {
            if (_vca)
            {
               Server = new string[] { "vca.cloud.example" };
            }
            else
            {
               Server = new string[] { "vchs.cloud.example" };
            }
         }
      }

      protected override void ProcessRecordErrorHandled()
      {
         // A VimException is caught for each server, so it does not stop the loop; any other
         // exception that HandleConnectError rethrows ends the loop.
         foreach (var curServer in Server)
         {
            try
            {
               var newServer = ConnectPCloudServer(curServer);
               // Null means the connection failed and the error was either reported already or was
               // a certificate trust failure.
               if (newServer != null)
               {
                  // At this point User and Password already hold the values found while
                  // connecting.
                  if (_saveCredentials && CredentialStoreIsAvailable())
                  {
                     SaveCredentialsInCredentialStore(curServer);
                  }

                  if (!_notDefault)
                  {
                     PIBaseCmdlet.SessionStateManager.AddServerToDefaultCloudServersPSVariable(
                        new List<PIServerInterop>(new[] { newServer }), SessionState, Host);
                  }

                  WriteObject(newServer);
               }

            }
            catch (Sdk.Types.V1.ErrorHandling.VimException.VimException ex)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            }
         }
      }

      private PIServerInterop ConnectPCloudServer(string serverParameter)
      {
         PIServerInterop connectedServerObj = null;

         // A new validation manager is built for each server; its mediator uses the host UI when a
         // certificate is invalid.
         CIServerCertificateValidationManager validationManager =
            new CIServerCertificateValidationManager(new InvalidCertificateCIMediator(Host.UI, _messageHelper));
         var server = serverParameter;

         try
         {
            // C# evaluates the arguments left to right, so GetUsername sets User before
            // GetPassword uses User as the credential store key.
            connectedServerObj = PIServiceFactory.PICoreService.ClientManager.ConnectPIServer(
               server, GetUsername(server), GetPassword(server), _vca,
               validationManager.RemoteCertificateValidationHandler);
         }
         catch (Exception ex)
         {
            // In case of invalid certificate exceptions the messages are generated in the callback in the
            // InvalidCertificateCIMediator class so we do not want to display them twice to the user.
            if (!IsTrustFailureException(ex))
            {
               HandleConnectError(ex);
            }
         }

         return connectedServerObj;
      }

      private void SaveCredentialsInCredentialStore(string serverParameter)
      {
         ICredentialStore credentialStore = CredentialStoreFactory.CreateCredentialStore(false);
         // The entry is keyed by the server string exactly as the user typed it, which is the key
         // GetUsername and GetPassword look up later.
         credentialStore.AddPassword(serverParameter, GetUsername(serverParameter),
            GetPassword(serverParameter).ToCharArray());
      }

      /// <summary>
      /// A VimException is sent to the error service and does not stop the cmdlet. Any other
      /// exception, and also a null or a ThreadAbortException, is rethrown to the caller.
      /// </summary>
      private void HandleConnectError(Exception connectException)
      {
         if (connectException != null && !(connectException is ThreadAbortException))
         {
            // check if internal exception is a VimException
            // in this case treat this exception as vim exception
            // this is needed as the certificate validation does not throw VimException
            var ex = connectException as Sdk.Types.V1.ErrorHandling.VimException.VimException;

            if (ex != null)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            }
            else
            {
               throw connectException;
            }
         }
         else
         {
            throw connectException;
         }
      }

      /// <summary>
      /// Only leading backslashes are removed: "\admin" becomes "admin", but "domain\admin" is left
      /// unchanged.
      /// </summary>
      private static string RemoveUsernamePrefix(string username)
      {
         return username.TrimStart(new char[] { '\\' });
      }

      /// <summary>
      /// Sources are tried in this order: User, then the Credential user name, then the credential
      /// store. The store is used only if it lists exactly one user for the server; zero or several
      /// names leave the user name empty.
      /// </summary>
      private string GetUsername(string server)
      {
         string username = null;

         if (!string.IsNullOrEmpty(User))
         {
            username = User;
         }
         else if (Credential != null)
         {
            username = RemoveUsernamePrefix(Credential.UserName);
         }
         else if (UseCredentialStore())
         {
            ICredentialStore credStore = CredentialStoreFactory.CreateCredentialStore(false);

            var cachedUsers = new List<string>(credStore.GetUsernames(server));

            if (cachedUsers.Count == 1)
            {
               username = cachedUsers[0];
            }
         }

         // The prompt can also return a password, which is stored in Password so that GetPassword
         // uses it before any other source.
         if (string.IsNullOrEmpty(username) && SharedParameterHelper.InInteractiveMode(Host.UI))
         {
            System.Security.SecureString stringPassword = null;
            SharedParameterHelper.PromptForCredential(ref username, ref stringPassword, server, Host.UI);

            if (stringPassword != null)
            {
               Password = CommonUtil.ConvertSecureStringToString(stringPassword);
            }
         }

         // This is reached when no source gave a user name and the session is not interactive, or
         // when the prompt gave none.
         if (string.IsNullOrEmpty(username))
         {
            throw new ParameterBindingException(Strings.ConnectPIServer_GetUsername_NoUsername);
         }

         // Storing the user name means the next server in Server uses it without another lookup or
         // prompt.
         User = username;
         return username;
      }

      /// <summary>
      /// Sources are tried in this order: Password, then the Credential password, then the store
      /// entry for the server and User. An empty password is accepted; only null fails.
      /// </summary>
      private string GetPassword(string server)
      {
         // NOTE:: password can be blank
         string rawPassword = null;

         if (Password != null)
         {
            rawPassword = Password;
         }
         else if (Credential != null && Credential.Password != null)
         {
            rawPassword = CommonUtil.ConvertSecureStringToString(Credential.Password);
         }
         else if (UseCredentialStore())
         {
            ICredentialStore credStore = CredentialStoreFactory.CreateCredentialStore(false);
            char[] charPassword = credStore.GetPassword(server, User);

            if (charPassword != null)
            {
               rawPassword = new string(charPassword);
            }
         }

         if (rawPassword == null)
         {
            throw new ParameterBindingException(Strings.ConnectPIServer_GetPassword_NoPassword);
         }

         // Once Password is set, UseCredentialStore returns false, so later servers do not read
         // the store again.
         Password = rawPassword;
         return rawPassword;
      }

      private bool CredentialStoreIsAvailable()
      {
         return !String.IsNullOrEmpty(Environment.GetEnvironmentVariable(APP_DATA_DIR));
      }

      private bool UseCredentialStore()
      {
         return Password == null && CredentialStoreIsAvailable();
      }

      protected override bool DisplayObsoleteWarnings
      {
         get { return SettingsManager.DisplayObsoleteWarnings; }
      }

      /// <summary>
      /// Returns true only for a PIException whose direct inner exception is a WebException with
      /// status TrustFailure. Trust failures that are wrapped more deeply are not matched.
      /// </summary>
      private static bool IsTrustFailureException(Exception ex)
      {
         bool isTrustFailureException = false;
         if (ex is PIException)
         {
            var viException = ex as PIException;
            if (viException.InnerException != null && viException.InnerException is System.Net.WebException)
            {
               var webException = viException.InnerException as System.Net.WebException;
               if (webException.Status == System.Net.WebExceptionStatus.TrustFailure)
               {
                  isTrustFailureException = true;
               }
            }
         }

         return isTrustFailureException;
      }
   }
}
