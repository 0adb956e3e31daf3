// Replacement of the Spring.NET REST client written for this project: a request creation in progress.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// The creation of a request: Create calls the next factory interceptor, or the request factory
   /// after the last one.
   /// </summary>
   public interface IClientHttpRequestFactoryCreation
   {
      Uri Uri { get; }

      HttpMethod Method { get; }

      IClientHttpRequest Create();
   }
}
