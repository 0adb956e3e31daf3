using System.Threading;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Util10.Certificate
{
   /// <summary>
   /// A request passed from the certificate validation thread to the cmdlet thread.
   /// </summary>
   public class InvalidCertificateUiEventRequest : IInvalidCertificateUiEventRequest
   {
      public string Warning { get; set; }

      public bool PromptInvalidCertificateAction { get; set; }
   }

   /// <summary>
   /// Passes certificate warnings and prompts from the thread that validates a certificate to the
   /// cmdlet thread, which alone may write to the host. The validating thread blocks until the
   /// cmdlet thread has handled the request.
   /// </summary>
   public class InvalidCertificateMediator : IInvalidCertificateMediator
   {
      private readonly AutoResetEvent _promptRequested = new AutoResetEvent(false);
      private readonly AutoResetEvent _promptDone = new AutoResetEvent(false);
      private readonly AutoResetEvent _warningRequested = new AutoResetEvent(false);
      private readonly AutoResetEvent _warningDone = new AutoResetEvent(false);
      private PromptAction _promptAction;

      /// <summary>
      /// timeoutMs is how long PollForRequest waits for a request.
      /// </summary>
      public InvalidCertificateMediator(int timeoutMs)
      {
         TimeoutMs = timeoutMs;
         UiEventRequest = new InvalidCertificateUiEventRequest();
      }

      public IInvalidCertificateUiEventRequest UiEventRequest { get; private set; }

      public int TimeoutMs { get; private set; }

      /// <summary>
      /// Called by the cmdlet thread: the pending request, or null when none came within
      /// TimeoutMs.
      /// </summary>
      public IInvalidCertificateUiEventRequest PollForRequest()
      {
         var index = WaitHandle.WaitAny(new WaitHandle[] { _promptRequested, _warningRequested }, TimeoutMs);
         if (index == WaitHandle.WaitTimeout)
         {
            return null;
         }
         UiEventRequest.PromptInvalidCertificateAction = index == 0;
         return UiEventRequest;
      }

      /// <summary>
      /// Called by the validating thread: asks the user and blocks until the answer is reported.
      /// </summary>
      public PromptAction PromptInvalidCertificateAction(string warningMessage)
      {
         UiEventRequest.Warning = warningMessage;
         WaitHandle.SignalAndWait(_promptRequested, _promptDone);
         return _promptAction;
      }

      /// <summary>
      /// Called by the validating thread: has the warning written and blocks until it is.
      /// </summary>
      public void WriteValidationWarning(string warningMessage)
      {
         UiEventRequest.Warning = warningMessage;
         WaitHandle.SignalAndWait(_warningRequested, _warningDone);
      }

      public void ReportWriteWarningCompleted()
      {
         _warningDone.Set();
      }

      public void ReportRequestCompleted(PromptAction promptAction)
      {
         _promptAction = promptAction;
         _promptDone.Set();
      }
   }
}
