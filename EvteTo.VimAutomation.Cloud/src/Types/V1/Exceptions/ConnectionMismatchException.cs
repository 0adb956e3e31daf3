using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// Objects given to one operation belong to different server connections.
   /// </summary>
   public class ConnectionMismatchException : CIException
   {
      /// <summary>
      /// Every argument is passed to the base constructor unchanged.
      /// </summary>
      public ConnectionMismatchException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
   }
}
