using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Certificate
{
   /// <summary>
   /// A request from the thread that validates a certificate to the cmdlet thread: write a
   /// warning, and possibly ask the user what to do.
   /// </summary>
   public interface IInvalidCertificateUiEventRequest
   {
      string Warning { get; set; }

      bool PromptInvalidCertificateAction { get; set; }
   }

   /// <summary>
   /// Passes the user interaction of certificate validation to the cmdlet thread. The validating
   /// thread calls WriteValidationWarning and PromptInvalidCertificateAction and blocks; the cmdlet
   /// thread polls for requests and reports them completed.
   /// </summary>
   public interface IInvalidCertificateMediator
   {
      IInvalidCertificateUiEventRequest UiEventRequest { get; }

      int TimeoutMs { get; }

      /// <summary>
      /// Called by the cmdlet thread: waits up to TimeoutMs for a request; null when there is
      /// none.
      /// </summary>
      IInvalidCertificateUiEventRequest PollForRequest();

      PromptAction PromptInvalidCertificateAction(string warningMessage);

      void WriteValidationWarning(string warningMessage);

      void ReportWriteWarningCompleted();

      void ReportRequestCompleted(PromptAction promptAction);
   }

   /// <summary>
   /// Validates the certificates of one server connection.
   /// </summary>
   public interface IServerCertificateValidationManager
   {
      string Host { get; }

      string CertificateThumbprint { get; }

      string WarningMessage { get; set; }

      PromptAction PromptActionSelected { get; set; }

      IInvalidCertificateMediator Mediator { get; }

      bool RemoteCertificateValidationHandler(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);
   }

   /// <summary>
   /// Validates the certificates of a VI server connection.
   /// </summary>
   public interface IViServerCertificateValidationManager : IServerCertificateValidationManager
   {
   }

   /// <summary>
   /// Decides, for the configured action, whether a certificate that failed validation is
   /// accepted.
   /// </summary>
   public delegate bool InvalidCertificatePromptCallback(BadCertificateAction badCertificateAction, IServerCertificateValidationManager certificateValidator);
}
