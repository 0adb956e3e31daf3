using System;
using System.Net;
using System.Net.Security;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The client side of a Negotiate (SSPI) exchange with the credentials of the current user.
   /// </summary>
   internal class SspiHelper
   {
      private readonly NegotiateAuthentication _context = new NegotiateAuthentication(
         new NegotiateAuthenticationClientOptions { Package = "Negotiate", Credential = CredentialCache.DefaultNetworkCredentials });

      /// <summary>
      /// The next token for the server from its last token (null at the start); continueNeeded
      /// tells whether the server must answer once more.
      /// </summary>
      public void InitializeSecurityContext(out byte[] output, byte[] input, out bool continueNeeded)
      {
         NegotiateAuthenticationStatusCode status;
         output = _context.GetOutgoingBlob(input ?? new byte[0], out status) ?? new byte[0];
         if (status != NegotiateAuthenticationStatusCode.Completed && status != NegotiateAuthenticationStatusCode.ContinueNeeded)
         {
            throw new InvalidOperationException("The security context could not be made: " + status);
         }
         continueNeeded = status == NegotiateAuthenticationStatusCode.ContinueNeeded;
      }
   }
}
