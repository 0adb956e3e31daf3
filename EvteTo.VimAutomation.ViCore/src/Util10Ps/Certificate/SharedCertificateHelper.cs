using System.Collections.ObjectModel;
using System.Management.Automation.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10.Certificate;

namespace EvteTo.VimAutomation.ViCore.Util10Ps.Certificate
{
   /// <summary>
   /// What the connect cmdlets do with a server certificate that does not validate.
   /// </summary>
   public static class SharedCertificateHelper
   {
      /// <summary>
      /// Asks the user, through the host, whether to accept the certificate. Without a user
      /// interface the certificate is denied.
      /// </summary>
      public static PromptAction PromptForInvalidCertificateAction(PSHostUserInterface ui)
      {
         if (ui == null)
         {
            return PromptAction.Deny;
         }
         var choices = new Collection<ChoiceDescription>
         {
            new ChoiceDescription("&Deny", "Do not connect to the server."),
            new ChoiceDescription("Accept &Once", "Connect this time and ask again next time."),
            new ChoiceDescription("Accept &Permanently", "Connect and trust this certificate for this server from now on, for the current user."),
            new ChoiceDescription("Accept For &All Users", "Connect and trust this certificate for this server from now on, for all users.")
         };
         var choice = ui.PromptForChoice("Invalid server certificate", "Do you want to connect to the server anyway?", choices, 0);
         switch (choice)
         {
            case 1:
               return PromptAction.Accept;
            case 2:
               return PromptAction.AcceptPermanently;
            case 3:
               return PromptAction.AcceptForAllUsers;
            default:
               return PromptAction.Deny;
         }
      }

      /// <summary>
      /// Decides for badCertificateAction whether the certificate that certificateValidator saw
      /// is accepted. Ignore accepts and Deny refuses; Prompt (and an unknown action) asks the user
      /// through the mediator of the validator, records the answer on it, and trusts the
      /// certificate from now on when the user accepts it permanently.
      /// </summary>
      public static bool PromptForInvalidCertificateActionCallback(BadCertificateAction badCertificateAction, IServerCertificateValidationManager certificateValidator)
      {
         switch (badCertificateAction)
         {
            case BadCertificateAction.Ignore:
               return true;
            case BadCertificateAction.Deny:
               return false;
         }
         if (certificateValidator == null || certificateValidator.Mediator == null)
         {
            return false;
         }
         var promptAction = certificateValidator.Mediator.PromptInvalidCertificateAction(certificateValidator.WarningMessage ?? string.Empty);
         certificateValidator.PromptActionSelected = promptAction;
         switch (promptAction)
         {
            case PromptAction.Accept:
               return true;
            case PromptAction.AcceptPermanently:
               TrustedCertificateStore.AddCertificateException(certificateValidator.Host, certificateValidator.CertificateThumbprint, false);
               return true;
            case PromptAction.AcceptForAllUsers:
               TrustedCertificateStore.AddCertificateException(certificateValidator.Host, certificateValidator.CertificateThumbprint, true);
               return true;
            default:
               return false;
         }
      }
   }
}
