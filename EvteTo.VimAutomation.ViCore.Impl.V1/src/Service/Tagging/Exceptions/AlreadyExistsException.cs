using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
   /// <summary>
   /// Represents errors that occur when you violate a constraint or a uniqueness property within the database.
   /// </summary>
   public class AlreadyExistsException : ViError
   {
      /// <summary>
      /// Initializes a new instance of the AlreadyExistsException class with a specified 
      /// error id, message, and reference to the inner exception that is the cause of this exception.
      /// </summary>
      /// <param name="errorId"></param>
      /// <param name="message"></param>
      /// <param name="innerException"></param>
      /// <param name="connectionId"></param>
      public AlreadyExistsException(string errorId, string message, System.Exception innerException, string connectionId)
         : base(errorId, ErrorCategory.InvalidOperation, message, VimExceptionSeverity.Recoverable, null, innerException, null, connectionId)
      {
      }
   }
}
