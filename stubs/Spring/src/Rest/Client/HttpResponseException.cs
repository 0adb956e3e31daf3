// Replacement of the Spring.NET REST client written for this project: an error status from the server.
using System;
using System.Net;
using System.Text;

using Spring.Http;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Thrown when the server answers with an error status. It carries the request, the status, its
   /// description, the headers and the body of the response. The message reads, for example,
   /// "GET request for 'http://host/api/x' resulted in 404 - Not Found.".
   /// </summary>
   public class HttpResponseException : RestClientException
   {
      private readonly Uri _requestUri;
      private readonly HttpMethod _requestMethod;
      private readonly HttpResponseMessage<byte[]> _response;

      public HttpResponseException(Uri requestUri, HttpMethod requestMethod, HttpResponseMessage<byte[]> response)
         : base(String.Format("{0} request for '{1}' resulted in {2:D} - {3}.", requestMethod, requestUri, response.StatusCode, response.StatusDescription))
      {
         _requestUri = requestUri;
         _requestMethod = requestMethod;
         _response = response;
      }

      public Uri RequestUri
      {
         get { return _requestUri; }
      }

      public HttpMethod RequestMethod
      {
         get { return _requestMethod; }
      }

      /// <summary>
      /// The response: status, description, headers and the body as bytes.
      /// </summary>
      public HttpResponseMessage<byte[]> Response
      {
         get { return _response; }
      }

      public HttpStatusCode StatusCode
      {
         get { return _response.StatusCode; }
      }

      public string StatusDescription
      {
         get { return _response.StatusDescription; }
      }

      public HttpHeaders Headers
      {
         get { return _response.Headers; }
      }

      /// <summary>
      /// The response body decoded with the charset of its Content-Type (UTF-8 when none is given),
      /// or null when the response had no body.
      /// </summary>
      public string GetResponseBodyAsString()
      {
         if (_response.Body == null)
         {
            return null;
         }
         MediaType contentType = _response.Headers.ContentType;
         Encoding charSet = (contentType == null ? null : contentType.CharSet) ?? Encoding.UTF8;
         return charSet.GetString(_response.Body);
      }
   }
}
