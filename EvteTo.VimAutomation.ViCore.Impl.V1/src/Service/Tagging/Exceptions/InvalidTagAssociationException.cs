/*
 * Defines a ViError subclass for invalid tag associations. It fixes the category to
 * InvalidOperation and the severity to Error, and forwards the error id, message, inner exception
 * and connection id.
 */
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
    public class InvalidTagAssociationException : ViError
    {
        /// <summary>
        /// The two null arguments are fixed here, so callers cannot supply those base values.
        /// </summary>
        public InvalidTagAssociationException(string errorId,
            string message,
            System.Exception innerException,
            string connectionId)
            : base(errorId,
            ErrorCategory.InvalidOperation,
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
