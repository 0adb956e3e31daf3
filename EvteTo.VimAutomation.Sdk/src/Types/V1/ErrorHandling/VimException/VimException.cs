using System;

namespace EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException
{
   /// <summary>
   /// The error of the module: it carries what a PowerShell ErrorRecord needs (id, category,
   /// target, recommended action) and the connection it happened on. The severity decides whether
   /// it stops the cmdlet, and it may be changed after creation.
   /// </summary>
   public class VimException : Exception
   {
      private readonly string _errorId;
      private readonly ErrorCategory _errorCategory;
      private readonly object _targetObject;
      private readonly string _recommendedAction;
      private readonly string _connectionId;

      public VimException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(message, innerException)
      {
         _errorId = errorId;
         _errorCategory = errorCategory;
         Severity = severity;
         _targetObject = targetObject;
         _recommendedAction = recommendedAction;
         _connectionId = connectionId;
      }

      /// <summary>
      /// The fully qualified error id, e.g. "Core_BaseCmdlet_NotConnected".
      /// </summary>
      public string ErrorId
      {
         get { return _errorId; }
      }

      public ErrorCategory ErrorCategory
      {
         get { return _errorCategory; }
      }

      public VimExceptionSeverity Severity { get; set; }

      public object TargetObject
      {
         get { return _targetObject; }
      }

      public string RecommendedAction
      {
         get { return _recommendedAction; }
      }

      /// <summary>
      /// The connection the error happened on, or null.
      /// </summary>
      public string ConnectionId
      {
         get { return _connectionId; }
      }

      /// <summary>
      /// True for the severities that stop the cmdlet.
      /// </summary>
      public bool IsTerminating
      {
         get
         {
            return Severity == VimExceptionSeverity.Terminating ||
                   Severity == VimExceptionSeverity.TerminatingError ||
                   Severity == VimExceptionSeverity.UnrecoverableError ||
                   Severity == VimExceptionSeverity.Critical;
         }
      }
   }
}
