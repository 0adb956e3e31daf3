// Replacement of the Spring.NET REST client written for this project: a response read from HttpWebResponse.
using System;
using System.IO;
using System.Net;

namespace Spring.Http.Client
{
   /// <summary>
   /// A response backed by an HttpWebResponse. Disposing it closes the HttpWebResponse.
   /// </summary>
   public class WebClientHttpResponse : IClientHttpResponse
   {
      private readonly HttpWebResponse _httpWebResponse;
      private readonly HttpHeaders _headers;
      private Stream _body;

      public WebClientHttpResponse(HttpWebResponse response)
      {
         if (response == null)
         {
            throw new ArgumentNullException("response");
         }
         _httpWebResponse = response;
         _headers = new HttpHeaders();
         foreach (string name in response.Headers.AllKeys)
         {
            _headers.Add(name, response.Headers[name]);
         }
      }

      public HttpWebResponse HttpWebResponse
      {
         get { return _httpWebResponse; }
      }

      public HttpHeaders Headers
      {
         get { return _headers; }
      }

      public Stream Body
      {
         get
         {
            if (_body == null)
            {
               _body = _httpWebResponse.GetResponseStream();
            }
            return _body;
         }
      }

      public HttpStatusCode StatusCode
      {
         get { return _httpWebResponse.StatusCode; }
      }

      public string StatusDescription
      {
         get { return _httpWebResponse.StatusDescription; }
      }

      public void Dispose()
      {
         if (_body != null)
         {
            _body.Dispose();
         }
         _httpWebResponse.Close();
      }
   }
}
