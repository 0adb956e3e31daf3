using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Cloud.Commands.Resources;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared.CertificateHandling;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using SharedParameterHelper = EvteTo.VimAutomation.ViCore.Util10Ps.SharedParameterHelper;

namespace EvteTo.VimAutomation.Cloud.Commands.Cmdlets
{
   /// <summary>
   /// Connects to each server in Server, with a user and password of an organization or with the
   /// key of an open session, adds the server to the default cloud servers and writes it to the
   /// pipeline.
   /// </summary>
   [Cmdlet(VerbsCommunications.Connect, "CIServer", ConfirmImpact = ConfirmImpact.None)]
   [OutputType(typeof(Types.V1.CIServer))]
   public class ConnectCIServer : ErrorCallbackCmdletBase
   {
      private const string SystemOrg = "System";
      private readonly MessageHelper _messageHelper;

      [Parameter(Mandatory = true, Position = 0)]
      [ValidateNotNullOrEmpty]
      public string[] Server { get; set; }

      [Parameter]
      public int Port { get; set; }

      /// <summary>
      /// The organization of the user; the provider's "System" organization when not given.
      /// </summary>
      [Parameter]
      public string Org { get; set; }

      [Parameter]
      [Alias("Username")]
      public string User { get; set; }

      [Parameter]
      public string Password { get; set; }

      [Parameter]
      [ValidateNotNullOrEmpty]
      public PSCredential Credential { get; set; }

      /// <summary>
      /// The key of an open session of the server, used instead of a user and password.
      /// </summary>
      [Parameter]
      [ValidateNotNullOrEmpty]
      public string SessionId { get; set; }

      /// <summary>
      /// Accepts an untrusted server certificate and never prompts.
      /// </summary>
      [Parameter]
      public SwitchParameter Force { get; set; }

      public ConnectCIServer()
      {
         Port = 443;
         _messageHelper = new MessageHelper(this, new ParameterBackupHelper(this));
      }

      protected override void WriteNonTerminatingEventToUi(VimException ex)
      {
         _messageHelper.WriteNonTerminatingEventToUi(ex);
      }

      protected override void BeginProcessingErrorHandled()
      {
         if (Credential != null && (User != null || Password != null))
         {
            throw new ParameterBindingException(Strings.ConnectCIServer_CheckParameters_BothPassAndCredentialPassed);
         }
      }

      protected override void ProcessRecordErrorHandled()
      {
         // A failed server is reported and the loop goes on to the next.
         foreach (string server in Server)
         {
            try
            {
               var validationManager = new CIServerCertificateValidationManager(new InvalidCertificateCIMediator(Host.UI, _messageHelper));
               string user = SessionId == null ? GetUsername(server) : null;
               CIServerInterop newServer = CIServiceFactory.CICoreService.ClientManager.ConnectCIServer(
                  server, Port, Org ?? SystemOrg, user, SessionId == null ? GetPassword() : null, SessionId,
                  Force ? (s, c, ch, e) => true : validationManager.RemoteCertificateValidationHandler);
               CIBaseCmdlet._sessionStateManager.AddServerToDefaultCloudServersPSVariable(
                  new List<CIServerInterop> { newServer }, SessionState, Host);
               WriteObject(newServer);
            }
            catch (VimException ex)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            }
         }
      }

      /// <summary>
      /// User, then Credential, then a prompt when the host is interactive and Force is not set.
      /// </summary>
      private string GetUsername(string server)
      {
         if (string.IsNullOrEmpty(User) && Credential != null)
         {
            User = Credential.UserName.TrimStart('\\');
            Password = CommonUtil.ConvertSecureStringToString(Credential.Password);
         }
         if (string.IsNullOrEmpty(User) && !Force && SharedParameterHelper.InInteractiveMode(Host.UI))
         {
            string user = null;
            string password = null;
            SharedParameterHelper.PromptForCredential(ref user, ref password, server, Host.UI);
            User = user;
            Password = password;
         }
         if (string.IsNullOrEmpty(User))
         {
            throw new ParameterBindingException(Strings.ConnectCIServer_GetUsername_NoUsername);
         }
         return User;
      }

      private string GetPassword()
      {
         // An empty password is passed on; only a missing one fails.
         if (Password == null)
         {
            throw new ParameterBindingException(Strings.ConnectCIServer_GetPassword_NoPassword);
         }
         return Password;
      }
   }
}
