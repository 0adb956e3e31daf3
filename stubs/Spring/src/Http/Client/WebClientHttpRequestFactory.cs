// Replacement of the Spring.NET REST client written for this project: the default request factory.
using System;
using System.Net;

namespace Spring.Http.Client
{
   /// <summary>
   /// Creates requests backed by HttpWebRequest with the framework defaults.
   /// </summary>
   public class WebClientHttpRequestFactory : IClientHttpRequestFactory
   {
      public virtual IClientHttpRequest CreateRequest(Uri uri, HttpMethod method)
      {
         HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
         httpWebRequest.Method = method.ToString();
         return new WebClientHttpRequest(httpWebRequest);
      }
   }
}
