namespace EvteTo.VimAutomation.Cloud.Shared.CertificateHandling
{
   using System;
   using System.Management.Automation.Host;
   using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.ViCore.Util10Ps.Certificate;

   /// <summary>
   /// CloudCmdlet Invalid Certificate Mediator
   /// </summary>
   public class InvalidCertificateCIMediator : IInvalidCertificateMediator
   {
      private PSHostUserInterface _ui;
      private MessageHelper _messageHelper;

      /// <summary>
      /// Construct a InvalidCertificateCIMediator
      /// </summary>
      /// <param name="ui">Powershell host interface</param>
      /// <param name="messageHelper">Message helper for writing warnings.</param>
      public InvalidCertificateCIMediator(PSHostUserInterface ui, MessageHelper messageHelper)
      {
         _ui = ui;
         _messageHelper = messageHelper;
      }

      #region Mediator Methods

      /// <summary>
      /// Not implemented.
      /// </summary>
      /// <returns>No return</returns>
      public IInvalidCertificateUiEventRequest PollForRequest()
      {
         // Callers must not poll this mediator; prompting happens synchronously through
         // PromptInvalidCertificateAction.
         throw new NotImplementedException("The method or operation is not implemented.");
      }
      
      /// <summary>
      /// Prompt the invalid certificate action to the user.
      /// </summary>
      /// <param name="warningMessage">A warning message to display</param>
      /// <returns>The selected prompt action</returns>
      public PromptAction PromptInvalidCertificateAction(string warningMessage)
      {
         // The warning is written before the prompt, so the user sees the certificate errors when
         // asked to choose an action.
         _messageHelper.WriteWarningMessage(warningMessage);
         return SharedCertificateHelper.PromptForInvalidCertificateAction(_ui);
      }

      /// <summary>
      /// Not implemented.
      /// </summary>
      /// <param name="promptAction">Not implemented</param>
      public void ReportRequestCompleted(PromptAction promptAction)
      {
         // Throws, so any caller that reports completion on this mediator fails.
         throw new NotImplementedException("The method or operation is not implemented.");
      }

      /// <summary>
      /// Not implemented.
      /// </summary>
      public void ReportWriteWarningCompleted()
      {
         throw new NotImplementedException("The method or operation is not implemented.");
      }

      /// <summary>
      /// Not implemented.
      /// </summary>
      public int TimeoutMs
      {
         // Reading the timeout throws, so this mediator cannot be used where a timeout is needed.
         get { throw new NotImplementedException("The method or operation is not implemented."); }
      }

      /// <summary>
      /// Not implemented.
      /// </summary>
      public IInvalidCertificateUiEventRequest UiEventRequest
      {
         get { throw new NotImplementedException("The method or operation is not implemented."); }
      }

      /// <summary>
      /// Write a validation warning
      /// </summary>
      /// <param name="warningMessage">The warning message to write</param>
      public void WriteValidationWarning(string warningMessage)
      {
         _messageHelper.WriteWarningMessage(warningMessage);
      }

      #endregion
   }
}
