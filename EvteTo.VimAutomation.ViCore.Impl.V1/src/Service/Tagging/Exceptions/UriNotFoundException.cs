/*
 * Defines a ViError subclass for a URI that cannot be found. It fixes the category to
 * ObjectNotFound and the severity to Error, and forwards the id, message, inner exception and
 * connection id.
 */
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
    public class UriNotFoundException : ViError
    {
        /// <summary>
        /// It shares its category with ManagedObjectNotFoundException, so only the type tells the
        /// two apart.
        /// </summary>
        public UriNotFoundException(string errorId,
            string message,
            System.Exception innerException,
            string connectionId)
            : base(errorId,
            ErrorCategory.ObjectNotFound,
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
