/*
 * Defines an exception type for CIS errors that adds no state of its own and hands every argument
 * to VimException.
 */
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cis.Core.Types.V1
{
   /// <summary>
   /// Class containing CIS errors
   /// </summary>
   public class CisException : VimException
   {
      #region Constructors

      /// <summary>
      /// Only the error id, category and message are required; severity defaults to Error, and the
      /// other arguments default to null and are forwarded in the same order.
      /// </summary>
      public CisException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, System.Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
      #endregion Constructors
   }
}
