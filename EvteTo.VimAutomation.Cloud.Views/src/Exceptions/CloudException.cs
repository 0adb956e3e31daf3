using System;

namespace EvteTo.VimAutomation.Cloud.Views.Exceptions
{
   /// <summary>
   /// Error raised by the views for failed REST calls. When the server answered with an Error
   /// document, that document is kept in <see cref="Error"/>.
   /// </summary>
   public class CloudException : ApplicationException
   {
      private readonly Error _error;

      /// <summary>
      /// Constructs a CloudException with a message only.
      /// </summary>
      /// <param name="message">The exception message.</param>
      public CloudException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Constructs a CloudException that carries the server error.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="error">The error sent by the server, or null.</param>
      public CloudException(string message, Error error)
         : base(message)
      {
         _error = error;
      }

      /// <summary>
      /// Constructs a CloudException that carries the server error and the cause.
      /// </summary>
      /// <param name="message">The exception message.</param>
      /// <param name="error">The error sent by the server, or null.</param>
      /// <param name="inner">The inner exception.</param>
      public CloudException(string message, Error error, Exception inner)
         : base(message, inner)
      {
         _error = error;
      }

      /// <summary>
      /// The error sent by the server; null when the failure happened on the client side.
      /// </summary>
      public Error Error
      {
         get
         {
            return _error;
         }
      }
   }
}
