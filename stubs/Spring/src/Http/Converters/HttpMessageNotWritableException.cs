// Replacement of the Spring.NET REST client written for this project: content that cannot be written.
using System;

using Spring.Rest.Client;

namespace Spring.Http.Converters
{
   /// <summary>
   /// Thrown by a converter when content cannot be written as a message body.
   /// </summary>
   public class HttpMessageNotWritableException : RestClientException
   {
      public HttpMessageNotWritableException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
