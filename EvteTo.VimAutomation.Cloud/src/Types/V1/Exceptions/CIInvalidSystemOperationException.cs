using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// The operation needs rights to the system objects that the user does not have.
   /// </summary>
   public class CIInvalidSystemOperationException : CIException
   {
      /// <summary>
      /// Every argument is passed to the base constructor unchanged.
      /// </summary>
      public CIInvalidSystemOperationException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
   }
}
