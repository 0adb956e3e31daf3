using System;
using System.Net;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;
using Spring.Http.Client;
using Spring.Http.Client.Interceptor;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.Cloud.Shared
{
   /// <summary>
   /// Replays a request at the URI the server finally answered from when that answer is 401, so
   /// redirected requests that lose their authorization get a second attempt.
   /// </summary>
   public class RedirectionHandlerRequestSyncInterceptor : IClientHttpRequestSyncInterceptor
   {
      private RestTemplate _template;
      public RedirectionHandlerRequestSyncInterceptor(RestTemplate template)
      {
         _template = template;
      }
      public IClientHttpResponse Execute(IClientHttpRequestSyncExecution execution)
      {
         IClientHttpResponse result = null; 
         // Execute the request and evaluate response
         var response = execution.Execute();
         // Extract response URI and compare against the URI for the current request
         var responseUri =  ((WebClientHttpResponse)response).HttpWebResponse.ResponseUri;

         // Only a 401 whose response URI differs from the request URI is retried; a 401 at the
         // same URI is returned as is, so this never loops.
         if (response.StatusCode == HttpStatusCode.Unauthorized && responseUri != execution.Uri)
         {
            // Release the first response before the request is made again
            response.Dispose();
            // Create a new request using the RestTemplate's request factory
            var httpRequest = (WebClientHttpRequest) _template.RequestFactory.CreateRequest(responseUri, execution.Method);
            // Add headers
            httpRequest.Headers.Add(execution.Headers);
            // Only one retry is made, and its response is returned whatever its status.
            result = httpRequest.Execute();
         }
         else
         {
            result = response;
         }
         return result;
      }
   }
}
