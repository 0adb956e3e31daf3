// Replacement of the Spring.NET REST client written for this project: a body that cannot be read.
using System;

using Spring.Rest.Client;

namespace Spring.Http.Converters
{
   /// <summary>
   /// Thrown by a converter when a message body cannot be read as the asked type.
   /// </summary>
   public class HttpMessageNotReadableException : RestClientException
   {
      public HttpMessageNotReadableException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
