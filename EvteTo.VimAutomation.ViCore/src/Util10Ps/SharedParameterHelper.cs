using System.Management.Automation.Host;
using System.Security;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;

namespace EvteTo.VimAutomation.ViCore.Util10Ps
{
   /// <summary>
   /// Checks and prompts shared by the cmdlets.
   /// </summary>
   public static class SharedParameterHelper
   {
      /// <summary>
      /// True when the host can interact with a user.
      /// </summary>
      public static bool InInteractiveMode(PSHostUserInterface ui)
      {
         if (ui == null)
         {
            return false;
         }
         // A host that cannot interact with a user has no raw UI.
         return ui.RawUI != null && System.Environment.UserInteractive;
      }

      /// <summary>
      /// Asks the user for the credentials of server. username is kept when already given; the
      /// password is returned as text.
      /// </summary>
      public static void PromptForCredential(ref string username, ref string password, string server, PSHostUserInterface ui)
      {
         var credential = ui.PromptForCredential("Specify Credential", "Please specify server credential for " + server, username ?? string.Empty, server);
         if (credential == null)
         {
            return;
         }
         username = credential.UserName;
         password = ToText(credential.Password);
      }

      /// <summary>
      /// Like the text overload, with the password kept as a secure string.
      /// </summary>
      public static void PromptForCredential(ref string username, ref SecureString password, string server, PSHostUserInterface ui)
      {
         var credential = ui.PromptForCredential("Specify Credential", "Please specify server credential for " + server, username ?? string.Empty, server);
         if (credential == null)
         {
            return;
         }
         username = credential.UserName;
         password = credential.Password;
      }

      /// <summary>
      /// Throws <see cref="InvalidArgument"/> when obj is not an object of the connection of
      /// client.
      /// </summary>
      public static void AssertSameClient(VIObjectCoreInterop obj, VIAutomation client)
      {
         AssertSameClient(obj, obj is EvteTo.VimAutomation.Sdk.Types.V1.NamedObject ? ((EvteTo.VimAutomation.Sdk.Types.V1.NamedObject)obj).Name : null, client);
      }

      /// <summary>
      /// Throws <see cref="InvalidArgument"/>, naming the object objectName, when obj is not an
      /// object of the connection of client.
      /// </summary>
      public static void AssertSameClient(VIObjectCoreInterop obj, string objectName, VIAutomation client)
      {
         if (obj == null || client == null)
         {
            return;
         }
         var objectConnectionId = obj.Client != null ? obj.Client.ConnectionId : null;
         if (objectConnectionId != client.ConnectionId)
         {
            throw new InvalidArgument("Core_SharedParameterHelper_AssertSameClient_DifferentServer", ErrorCategory.InvalidArgument,
               string.Format("The object '{0}' is not on the server of the operation ({1}).", objectName, client.ConnectionId),
               VimExceptionSeverity.Error, obj, null, null, client.ConnectionId);
         }
      }

      private static string ToText(SecureString secureString)
      {
         return secureString == null ? null : new System.Net.NetworkCredential(string.Empty, secureString).Password;
      }
   }
}
