using System;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions
{
    /// <summary>
    /// Represents exception occured on the server side.
    /// </summary>
    internal class CIServerException : Cloud.Types.V1.Exceptions.CIServerException
    {
        /// <summary>
        /// The raw server error. It is shown as ExtensionData and is used to detect 403 responses.
        /// </summary>
        private readonly Error _serverError;
        
        /// <summary>
        /// Constructor for the exception.
        /// </summary>
        /// <param name="serverError">The error returned by the server specifying the reason for the exception.</param>
        /// <param name="errorId">
        /// Unqiue error Id within the contextual exception. This is typically a String or enum value that can be resource ID or a value from an enumeration.
        /// </param>
        /// <param name="errorCategory">Specifies the error category.</param>
        /// <param name="message">A descriptive message for this error.</param>
        /// <param name="severity">Specifies the error severity.</param>
        /// <param name="innerException">
        /// An Exception object containing details of the error occurred at the lower contextual level. This parameter can be null if the error did not occur at a lower
        /// level.
        /// </param>
        /// <param name="recommendedAction">Recommended action for this exception.</param>
        /// <param name="targetObject">The object to which the error pertains.</param>
        /// <param name="connectionId">The connection id.</param>
        public CIServerException(Error serverError, string errorId, ErrorCategory errorCategory, string message,
            VimExceptionSeverity severity, object targetObject, Exception innerException, string recommendedAction,
            string connectionId)
            : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction,
            connectionId)
        {
            _serverError = serverError;
        }

        public Error ServerError { get { return _serverError; } }

        /// <summary>
        /// Callers that read ExtensionData get the raw server error.
        /// </summary>
        public override object ExtensionData
        {
            get
            {
                return _serverError;
            }
        }
    }
}
