// Replacement of the Spring.NET REST client written for this project: reads the result of a response.
using System;

using Spring.Http.Client;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Reads the result of a call from its response.
   /// </summary>
   public interface IResponseExtractor<T> where T : class
   {
      T ExtractData(IClientHttpResponse response);
   }
}
