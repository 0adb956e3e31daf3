using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EvteTo.VimAutomation.ViCore.Util10.Certificate
{
   /// <summary>
   /// Describes why a server certificate failed validation, for the warning shown to the user.
   /// </summary>
   public static class SslPolicyErrorsInformation
   {
      /// <summary>
      /// Appends to errors one line per policy error that is new since previousErrors, and one
      /// line per problem of the chain, followed by the certificate details.
      /// </summary>
      public static void BuildErrorList(SslPolicyErrors sslPolicyErrors, X509Chain chain, X509Certificate2 certificate,
         SslPolicyErrors previousErrors, StringBuilder errors)
      {
         BuildErrorList(null, sslPolicyErrors, chain, certificate, previousErrors, errors);
      }

      /// <summary>
      /// Like the overload without a host, with the server address named in the text.
      /// </summary>
      public static void BuildErrorList(Uri hostUri, SslPolicyErrors sslPolicyErrors, X509Chain chain, X509Certificate2 certificate,
         SslPolicyErrors previousErrors, StringBuilder errors)
      {
         var newErrors = sslPolicyErrors & ~previousErrors;
         if (newErrors == SslPolicyErrors.None)
         {
            newErrors = sslPolicyErrors;
         }
         errors.AppendLine(hostUri != null
            ? string.Format("Invalid server certificate for '{0}'.", hostUri.Host)
            : "Invalid server certificate.");
         if ((newErrors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0)
         {
            errors.AppendLine("The server did not present a certificate.");
         }
         if ((newErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
         {
            errors.AppendLine("The name of the server does not match the name in its certificate.");
         }
         if ((newErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
         {
            errors.AppendLine("The certificate chain is not valid:");
            if (chain != null)
            {
               foreach (var status in chain.ChainStatus)
               {
                  errors.AppendLine(string.Format("  {0}: {1}", status.Status, (status.StatusInformation ?? string.Empty).Trim()));
               }
            }
         }
         if (certificate != null)
         {
            errors.AppendLine(string.Format("Subject: {0}", certificate.Subject));
            errors.AppendLine(string.Format("Issuer: {0}", certificate.Issuer));
            errors.AppendLine(string.Format("Valid from {0} to {1}", certificate.NotBefore, certificate.NotAfter));
            errors.AppendLine(string.Format("Thumbprint: {0}", certificate.Thumbprint));
         }
      }
   }
}
