// Stand-in for the VI server and its client binding (EvteTo.Vim): the arguments of a certificate check.
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace EvteTo.Vim
{
   /// <summary>
   /// Handed to the certificate callback of a connection when the server certificate does not
   /// validate; setting <see cref="IgnoreError"/> accepts the certificate.
   /// </summary>
   public class CertificateErrorEventArg : EventArgs
   {
      public CertificateErrorEventArg(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         Sender = sender;
         Certificate = certificate;
         Chain = chain;
         SslPolicyErrors = sslPolicyErrors;
      }

      public object Sender { get; }

      public X509Certificate Certificate { get; }

      public X509Chain Chain { get; }

      public SslPolicyErrors SslPolicyErrors { get; }

      public bool IgnoreError { get; set; }
   }
}
