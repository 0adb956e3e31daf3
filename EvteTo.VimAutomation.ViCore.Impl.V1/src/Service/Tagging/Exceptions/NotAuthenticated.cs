/*
 * Defines a ViError subclass for authentication failures. It fixes the category to SecurityError
 * and the severity to Error, and forwards the error id, message, cause and connection id.
 */
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
    public class NotAuthenticated : ViError
    {
        /// <summary>
        /// The two base arguments passed as null cannot be set by callers.
        /// </summary>
        public NotAuthenticated(string errorId,
            string message,
            System.Exception innerException,
            string connectionId)
            : base(errorId,
            ErrorCategory.SecurityError,
            message,
            VimExceptionSeverity.Error,
            null,
            innerException,
            null,
            connectionId)
        {
        }
    }
}
