/*
 * Builds HttpWebRequest-based Spring.NET requests from optional settings held on the factory. A
 * null or valueless setting keeps the HttpWebRequest default; CreateRequest copies only the
 * settings that were given onto each new request, so changing a property affects later requests
 * only.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Spring.Http;
using Spring.Http.Client;

namespace EvteTo.VimAutomation.Cloud.Shared
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Net;
   using System.Security.Cryptography.X509Certificates;
   using Spring.Http;
   using Spring.Http.Client;

   public class CustomWebClientHttpRequestFactory : IClientHttpRequestFactory
   {
      private bool? _allowAutoRedirect;
      private bool? _useDefaultCredentials;
      private ICredentials _credentials;
      private X509CertificateCollection _clientCertificates;
      private IWebProxy _proxy;
      private int? _timeout;
      private bool? _expect100Continue;

      public bool? AllowAutoRedirect
      {
         get
         {
            return _allowAutoRedirect;
         }
         set
         {
            _allowAutoRedirect = value;
         }
      }

      public bool? UseDefaultCredentials
      {
         get
         {
            return _useDefaultCredentials;
         }
         set
         {
            _useDefaultCredentials = value;
         }
      }

      public ICredentials Credentials
      {
         get
         {
            return _credentials;
         }
         set
         {
            _credentials = value;
         }
      }

      /// <summary>
      /// Created on first read and never replaced; there is no setter, so callers add certificates
      /// to the returned collection before creating requests.
      /// </summary>
      public X509CertificateCollection ClientCertificates
      {
         get
         {
            if (_clientCertificates == null)
            {
               _clientCertificates = new X509CertificateCollection();
            }
            return _clientCertificates;
         }
      }

      public IWebProxy Proxy
      {
         get
         {
            return _proxy;
         }
         set
         {
            _proxy = value;
         }
      }

      public int? Timeout
      {
         get
         {
            return _timeout;
         }
         set
         {
            _timeout = value;
         }
      }

      public bool? Expect100Continue
      {
         get
         {
            return _expect100Continue;
         }
         set
         {
            _expect100Continue = value;
         }
      }

      public virtual IClientHttpRequest CreateRequest(Uri uri, HttpMethod method)
      {
         // The cast assumes an http or https URI; WebRequest.Create returns a different request
         // type for other schemes, and the cast then throws.
         HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
         // HttpMethod.ToString gives the verb text, for example GET or PUT.
         httpWebRequest.Method = method.ToString();
         if (_allowAutoRedirect.HasValue)
         {
            httpWebRequest.AllowAutoRedirect = _allowAutoRedirect.Value;
         }
         if (_useDefaultCredentials.HasValue)
         {
            httpWebRequest.UseDefaultCredentials = _useDefaultCredentials.Value;
         }
         if (_credentials != null)
         {
            httpWebRequest.Credentials = _credentials;
         }
         // Non-null only if the property was read at some point, since reading it is what creates
         // the collection.
         if (_clientCertificates != null)
         {
            // The loop variable is X509Certificate, so plain X509Certificate and X509Certificate2
            // entries are both copied.
            foreach (X509Certificate clientCertificate in _clientCertificates)
            {
               httpWebRequest.ClientCertificates.Add(clientCertificate);
            }
         }
         if (_proxy != null)
         {
            httpWebRequest.Proxy = _proxy;
         }
         if (_timeout.HasValue)
         {
            // HttpWebRequest.Timeout is in milliseconds, so 30000 waits thirty seconds.
            httpWebRequest.Timeout = _timeout.Value;
         }
         if (_expect100Continue.HasValue)
         {
            // Set on the ServicePoint, which is shared by requests to the same host and scheme, so
            // the setting reaches beyond this one request.
            httpWebRequest.ServicePoint.Expect100Continue = _expect100Continue.Value;
         }
         // Wraps the configured request so Spring.NET can execute it.
         return new WebClientHttpRequest(httpWebRequest);
      }
   }
}
