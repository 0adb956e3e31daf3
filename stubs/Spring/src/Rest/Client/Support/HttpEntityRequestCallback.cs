// Replacement of the Spring.NET REST client written for this project: writes a request entity.
using System;
using System.Collections.Generic;

using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Converters;

namespace Spring.Rest.Client.Support
{
   /// <summary>
   /// Sets the Accept header like AcceptHeaderRequestCallback, then copies the headers of the
   /// request entity onto the request and writes its body with the first converter that can write
   /// it. A request object that is not an HttpEntity is the body of an entity without headers.
   /// </summary>
   public class HttpEntityRequestCallback : AcceptHeaderRequestCallback
   {
      private readonly HttpEntity _requestEntity;
      private readonly IList<IHttpMessageConverter> _messageConverters;

      public HttpEntityRequestCallback(object requestBody, IList<IHttpMessageConverter> messageConverters)
         : this(requestBody, null, messageConverters)
      {
      }

      public HttpEntityRequestCallback(object requestBody, Type responseType, IList<IHttpMessageConverter> messageConverters)
         : base(responseType, messageConverters)
      {
         _requestEntity = requestBody as HttpEntity ?? new HttpEntity(requestBody);
         _messageConverters = messageConverters;
      }

      public override void DoWithRequest(IClientHttpRequest request)
      {
         base.DoWithRequest(request);

         foreach (string name in _requestEntity.Headers.AllKeys)
         {
            request.Headers[name] = _requestEntity.Headers[name];
         }
         if (!_requestEntity.HasBody)
         {
            return;
         }

         object requestBody = _requestEntity.Body;
         Type requestType = requestBody.GetType();
         MediaType requestContentType = _requestEntity.Headers.ContentType;
         foreach (IHttpMessageConverter messageConverter in _messageConverters)
         {
            if (messageConverter.CanWrite(requestType, requestContentType))
            {
               messageConverter.Write(requestBody, requestContentType, request);
               return;
            }
         }
         string message = String.Format("Could not write request: no suitable HttpMessageConverter found for request type [{0}]", requestType.FullName);
         if (requestContentType != null)
         {
            message += String.Format(" and content type [{0}]", requestContentType);
         }
         throw new RestClientException(message);
      }
   }
}
