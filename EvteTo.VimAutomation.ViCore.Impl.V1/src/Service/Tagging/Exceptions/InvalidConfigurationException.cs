using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
   /// <summary>
   /// Represents exceptions that are thrown if after using some service, 
   /// the service is in an unsupported state or the environment is not configured correctly.
   /// </summary>
   public class InvalidConfigurationException : ViError
   {
      /// <summary>
      /// Initializes a new instance of the InvalidConfigurationException class with a specified 
      /// error id, message, and reference to the inner exception that is the cause of this exception.
      /// </summary>
      /// <param name="errorId"></param>
      /// <param name="message"></param>
      /// <param name="innerException"></param>
      /// <param name="connectionId"></param>
      public InvalidConfigurationException(string errorId, string message, System.Exception innerException, string connectionId)
         : base(errorId, ErrorCategory.InvalidOperation, message, VimExceptionSeverity.Recoverable, null, innerException, null, connectionId)
      {
      }
   }
}
