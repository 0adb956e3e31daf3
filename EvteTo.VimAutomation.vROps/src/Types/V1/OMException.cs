using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   /// <summary>
   /// Error of the OM parts. Besides what every VimException carries, it keeps the session it
   /// happened in and the body of the server's reply, when there was one.
   /// </summary>
   public class OMException : VimException
   {
      public OMException(string errorId, ErrorCategory errorCategory, string message,
         VimExceptionSeverity severity = VimExceptionSeverity.Error, object targetObj = null, Exception innerEx = null,
         string sessionId = null, string connectionId = null, string hostResponse = null)
         : base(errorId, errorCategory, message, severity, targetObj, innerEx, null, connectionId)
      {
         SessionId = sessionId;
         HostResponse = hostResponse;
      }

      public string SessionId { get; private set; }

      /// <summary>
      /// The body of the server's reply that caused the error; null when there was none.
      /// </summary>
      public string HostResponse { get; private set; }
   }
}
