using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
   /// <summary>
   /// Represents errors that occur when the arguments passed to a method is not valid.
   /// </summary>
   public class InvalidArgumentException : ViError
   {
      /// <summary>
      /// Initializes a new instance of the InvalidArgumentException class with a specified 
      /// error id, message, and reference to the inner exception that is the cause of this exception.
      /// </summary>
      /// <param name="errorId"></param>
      /// <param name="message"></param>
      /// <param name="innerException"></param>
      /// <param name="connectionId"></param>
      public InvalidArgumentException(string errorId, string message, System.Exception innerException, string connectionId)
         : base(errorId, ErrorCategory.InvalidArgument, message, VimExceptionSeverity.Recoverable, null, innerException, null, connectionId)
      {
      }
   }
}
