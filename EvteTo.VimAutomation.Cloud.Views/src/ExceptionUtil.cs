using System;
using System.IO;
using System.Xml;
using Spring.Rest.Client;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Turns the failures of REST calls into <see cref="CloudException"/>. When the server sent an
   /// Error document, it is read and kept in the exception.
   /// </summary>
   internal static class ExceptionUtil
   {
      /// <summary>
      /// Converts an exception raised by a REST call. A CloudException is returned as it is; an
      /// HTTP error response whose body is an Error document gives a CloudException with that
      /// error and the server's message; anything else is wrapped with its own message.
      /// </summary>
      /// <param name="exception">The exception to convert.</param>
      /// <param name="client">The client that made the call; it reads the error body.</param>
      /// <returns>The exception to throw.</returns>
      internal static Exception ConvertException(Exception exception, CloudClient client)
      {
         if (exception is CloudException)
         {
            return exception;
         }

         HttpResponseException responseException = exception as HttpResponseException;
         if (responseException != null)
         {
            ErrorType errorType = ReadError(responseException, client);
            if (errorType != null)
            {
               Error error = new Error(errorType, client);
               return new CloudException(error.Message, error, exception);
            }
         }

         return new CloudException(exception.Message, null, exception);
      }

      private static ErrorType ReadError(HttpResponseException responseException, CloudClient client)
      {
         string body = responseException.GetResponseBodyAsString();
         if (String.IsNullOrEmpty(body) || client == null)
         {
            return null;
         }
         try
         {
            using (XmlReader reader = XmlReader.Create(new StringReader(body)))
            {
               return client.XmlSerializableHttpMessageConverter.ConvertFromXml<ErrorType>(reader);
            }
         }
         catch (InvalidOperationException)
         {
            // The body is not an Error document (for example an HTML page of a proxy).
            return null;
         }
         catch (XmlException)
         {
            return null;
         }
      }
   }
}
