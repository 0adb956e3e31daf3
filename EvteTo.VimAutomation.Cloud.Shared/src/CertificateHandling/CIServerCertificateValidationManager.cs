namespace EvteTo.VimAutomation.Cloud.Shared.CertificateHandling
{
   using System;
   using System.Net;
   using System.Net.Security;
   using System.Security.Cryptography.X509Certificates;
   using System.Text;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Util10;
   using EvteTo.VimAutomation.ViCore.Util10.Certificate;
   using EvteTo.VimAutomation.ViCore.Util10Ps.Certificate;

   /// <summary>
   /// Powershell Certificate Validation Manager
   /// </summary>
   public class CIServerCertificateValidationManager : IServerCertificateValidationManager
   {
      /// <summary>
      /// Construct an instance of CIServerCertificateValidationManager
      /// </summary>
      /// <param name="mediator">An initialized mediator</param>
      public CIServerCertificateValidationManager(IInvalidCertificateMediator mediator)
      {
         this.Mediator = mediator;
      }

      /// <summary>
      /// Generated property - string representing the certificate thumbprint
      /// </summary>
      public string CertificateThumbprint { get; private set; }

      /// <summary>
      /// The server host
      /// </summary>
      public string Host { get; private set; }

      /// <summary>
      /// The invalid certificate mediator
      /// </summary>
      public IInvalidCertificateMediator Mediator { get; private set; }

      /// <summary>
      /// The selected prompt action
      /// </summary>
      public PromptAction PromptActionSelected { get; set; }

      /// <summary>
      /// Based on the default invalid certificate action policy the user can 
      /// be offered the choice to ignore, deny or abort on invalid certificates.
      /// An exception is never allowed. It is discouraged because PowerShell 
      /// has no way to handle exceptions originating from asynchronous SSL/TLS
      /// call-backs.
      /// </summary>
      /// <param name="sender">An object that contains state information for this validation.</param>
      /// <param name="certificate">The certificate used to authenticate the remote party.</param>
      /// <param name="chain">The chain of certificate authorities associated with the remote certificate.</param>
      /// <param name="sslPolicyErrors">One or more errors associated with the remote certificate.</param>
      /// <returns>A System.Boolean value that determines whether the specified certificate is accepted for authentication; true to accept or false to reject.</returns>
      public bool RemoteCertificateValidationHandler(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         // Starts as true, so a certificate with no policy errors, or one the user already trusted
         // for this host, is accepted without a prompt.
         bool result = true;
         var cert2 = new X509Certificate2(certificate);
         // The thumbprint is recorded on every call, even for valid certificates, because the
         // prompt callback reads it from this instance.
         this.CertificateThumbprint  = cert2.Thumbprint;
         if (sslPolicyErrors != SslPolicyErrors.None)
         {
            // Host is only set when there are errors; for senders that are not an HttpWebRequest
            // it is empty, so the trust lookup uses an empty host.
            this.Host = GetHostname(sender);
            // If the certificate was already accepted by the user then do not show the warning again
            if (!TrustedCertificateStore.HasCertificateException(Host, CertificateThumbprint))
            {
               var warningMessage = string.Empty;
               StringBuilder errorMessages = new StringBuilder();
               // Collects a description of each policy error and chain problem into errorMessages.
               SslPolicyErrorsInformation.BuildErrorList(sslPolicyErrors, chain, cert2, SslPolicyErrors.None, errorMessages);
               BadCertificateAction invalidCertificateActionPolicy = SettingsManager.InvalidCertificateAction;
               // An Unknown policy is treated as Prompt, so an unconfigured setting never silently
               // accepts or rejects.
               if (invalidCertificateActionPolicy == BadCertificateAction.Unknown)
               {
                  // Fail-safe logic - if the certificate action is still unknown set it to prompt to the user.
                  invalidCertificateActionPolicy = BadCertificateAction.Prompt;
               }

               // No warning text is passed on when the policy denies the certificate.
               if (invalidCertificateActionPolicy != BadCertificateAction.Deny)
               {
                  // With a Deny policy the warning is still written, but as an empty string.
                  warningMessage = errorMessages.ToString();
               }
               Mediator.WriteValidationWarning(warningMessage);
               // The policy and this instance, with its Host and thumbprint, decide the result.
               // Per the summary above this must return rather than throw, because the call runs
               // inside an SSL/TLS callback.
               result = SharedCertificateHelper.PromptForInvalidCertificateActionCallback(invalidCertificateActionPolicy, this);
            }
         }
         return result;
      }

      /// <summary>
      /// Get the machine name from a web request
      /// </summary>
      /// <param name="sender">The sender object</param>
      /// <returns>An empty string or the machine name</returns>
      private static string GetHostname(object sender)
      {
         var hostname = string.Empty;
         var request = sender as HttpWebRequest;
         if(request != null)
         {
            hostname = request.Address.Host;
         }
         return hostname;
      }

      /// <summary>
      /// A warning message to display
      /// </summary>
      public string WarningMessage { get; set; }
   }
}
