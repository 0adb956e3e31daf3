// Replacement of the Spring.NET REST client written for this project: the base REST client error.
using System;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Base of the errors the REST client throws.
   /// </summary>
   public class RestClientException : Exception
   {
      public RestClientException(string message)
         : base(message)
      {
      }

      public RestClientException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
