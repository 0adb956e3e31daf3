using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   /// <summary>
   /// Class containing PI errors
   /// </summary>
   public class PIException : VimException
   {
      #region Constructors

      /// <summary>
      /// Every argument is passed to the base constructor unchanged.
      /// </summary>
      public PIException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, System.Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
      #endregion Constructors
   }
}
