/*
 * Connection failures as a ViError subtype with no state of its own; both constructors pass their
 * arguments to ViError, one letting severity vary and one fixing it.
 */
using System;

namespace EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException
{
   /// <summary>
   /// The connection to a server could not be made or is no longer there.
   /// </summary>
   public class ViServerConnectionException : ViError
   {
      /// <summary>
      /// Severity defaults to Error, so unless a caller passes a terminating severity the cmdlet
      /// keeps running.
      /// </summary>
      public ViServerConnectionException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Every argument is required here and severity is fixed at Error.
      /// </summary>
      public ViServerConnectionException(string errorId, ErrorCategory errorCategory, string message,
         object targetObject, Exception innerException, string recommendedAction, string connectionId)
         : base(errorId, errorCategory, message, VimExceptionSeverity.Error, targetObject, innerException, recommendedAction, connectionId)
      {
      }
   }
}
