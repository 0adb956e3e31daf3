// Replacement of the Spring.NET REST client written for this project: a request sent by HttpWebRequest.
using System;
using System.Globalization;
using System.IO;
using System.Net;

namespace Spring.Http.Client
{
   /// <summary>
   /// A request backed by an HttpWebRequest. Headers and Body are copied onto the HttpWebRequest when
   /// Execute sends it; an error status comes back as an ordinary response, not as an exception.
   /// </summary>
   public class WebClientHttpRequest : IClientHttpRequest
   {
      private readonly HttpWebRequest _httpWebRequest;
      private readonly HttpHeaders _headers;

      public WebClientHttpRequest(HttpWebRequest request)
      {
         if (request == null)
         {
            throw new ArgumentNullException("request");
         }
         _httpWebRequest = request;
         _headers = new HttpHeaders();
      }

      public HttpWebRequest HttpWebRequest
      {
         get { return _httpWebRequest; }
      }

      public HttpHeaders Headers
      {
         get { return _headers; }
      }

      public Action<Stream> Body { get; set; }

      public Uri Uri
      {
         get { return _httpWebRequest.RequestUri; }
      }

      public HttpMethod Method
      {
         get { return new HttpMethod(_httpWebRequest.Method); }
      }

      public IClientHttpResponse Execute()
      {
         CopyHeaders();
         if (Body != null)
         {
            using (Stream requestStream = _httpWebRequest.GetRequestStream())
            {
               Body(requestStream);
            }
         }

         HttpWebResponse httpWebResponse;
         try
         {
            httpWebResponse = (HttpWebResponse)_httpWebRequest.GetResponse();
         }
         catch (WebException ex)
         {
            // A status of 4xx or 5xx arrives as a WebException that carries the response; the
            // error handler decides what to do with it.
            httpWebResponse = ex.Response as HttpWebResponse;
            if (httpWebResponse == null)
            {
               throw;
            }
         }
         return new WebClientHttpResponse(httpWebResponse);
      }

      private void CopyHeaders()
      {
         foreach (string name in _headers.AllKeys)
         {
            string value = _headers[name];
            if (String.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
            {
               // A chunked upload has no length.
               if (!_httpWebRequest.SendChunked)
               {
                  _httpWebRequest.ContentLength = Int64.Parse(value, CultureInfo.InvariantCulture);
               }
            }
            else if (String.Equals(name, "Accept", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.Accept = value;
            }
            else if (String.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.ContentType = value;
            }
            else if (String.Equals(name, "User-Agent", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.UserAgent = value;
            }
            else if (String.Equals(name, "Expect", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.Expect = value;
            }
            else if (String.Equals(name, "Referer", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.Referer = value;
            }
            else if (String.Equals(name, "Host", StringComparison.OrdinalIgnoreCase))
            {
               _httpWebRequest.Host = value;
            }
            else
            {
               _httpWebRequest.Headers[name] = value;
            }
         }
      }
   }
}
