using System;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using CIServerException = EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions.CIServerException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Helpers that map server errors to CIException and decide which 403 errors are dropped,
    /// reported or rethrown.
    /// </summary>
    internal static class ExceptionUtil
    {
        /// <summary>
        /// Helper method to convert non-cloud exceptions to cloud exceptions.
        /// </summary>
        /// <param name="exception">Non cloud exception.</param>
        /// <param name="errorId">Error id.</param>
        /// <param name="connectionId">The connection id.</param>
        /// <returns>Same exception that is non-cloud exception (if it cannot be determined by type), or a
        /// cloud exception.</returns>
        internal static CIException ConvertException(System.Exception exception, string errorId, string connectionId)
        {
            CIException ex = null;

            if (exception is CloudException)
            {
                Error error = ((CloudException)exception).Error;
                if (error != null)
                {
                    ex = CreateCiException(errorId, connectionId, error, exception);
                }
            }

            if (ex == null)
            {
                ex = new CIException(errorId, ErrorCategory.NotSpecified, exception.Message,
                    VimExceptionSeverity.Error, null, exception, null, connectionId);
            }

            return ex;
        }

        public static CIException CreateCiException(String errorId, string connectionId, Error error, System.Exception innerException = null)
        {
            // The message is built as "<MinorErrorCode>: <Message>". The error must not be null.
            return new CIServerException(error, errorId, ErrorCategory.NotSpecified,
                           string.Format("{0}: {1}", error.MinorErrorCode, error.Message), VimExceptionSeverity.Error,
                           null, innerException, null, connectionId);
        }

        public static bool IsAccessViolationException(CIException cloudException)
        {
            // Only a CIServerException whose server error has major code 403 counts. Other
            // CIException types never count.
            return (cloudException is CIServerException && IsErrorCodeForbidden((cloudException as CIServerException).ServerError));
        }

        public static bool IsAccessViolationException(CloudException cloudException)
        {
            return IsErrorCodeForbidden(cloudException.Error);
        }

        /// <summary>
        /// Anything that is not already a CIException is converted first, and the result is passed
        /// to the error service to be reported.
        /// </summary>
        public static void ProcessCloudError(System.Exception ex, string errorId, string connectionId)
        {
            if (!(ex is CIException))
            {
                ex = ConvertException(ex, errorId, connectionId);
            }
            CoreServiceFactory.CoreService.ErrorService.ProcessError(ex as CIException);
        }

        /// <summary>
        /// A 403 is reported to the error service and true is returned. Any other error is not
        /// reported, and the caller is left to handle it.
        /// </summary>
        internal static bool HandleAccessViolationExceptionNonTerminating(CIException ex)
        {
            bool processed = false;
            if (IsAccessViolationException(ex))
            {
                CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                processed = true;
            }
            return processed;
        }

        /// <summary>
        /// Both branches rethrow. "throw ex" resets the stack trace.
        /// </summary>
        internal static void HandleAccessViolationExceptionTerminating(CIException ex)
        {
            if (IsAccessViolationException(ex))
            {
                // Throwing straight up because the exception is already thrown by one of the lower layers (CIServiceProxyImpl)
                // as a terminating exception.
                throw ex;
            }
            else
            {
                throw ex;
            }
        }

        /// <summary>
        /// A 403 is dropped, and the lazily loaded field stays null. Any other error is rethrown.
        /// </summary>
        internal static void HandleAccessViolationExeptionInLazyInitializedIObjects(CIException ex)
        {
            if (IsAccessViolationException(ex))
            {
                // When the user has send a request to get a field that is lazily initialized, the user might get an error that the server request failed.
                // this should not be treated as a terminating exception when the AccessViolationException is thrown.
                return;
            }
            else
            {
                throw ex;
            }
        }

        internal static void SkipAccessViolationException(CIException ex)
        {
            // This is used when external objects are queeried. For example, when a workflow information
            // is read, we also read the organizational object references to which this workflow is sent.
            // At this point, there might be objects which are no longer available, hence we do not want to
            // continue. Instead, we would like to ignore this objects.
        }
        private static bool IsErrorCodeForbidden(Error error)
        {
            // A null error is never counted as forbidden.
            return error != null && error.MajorErrorCode == 403;
        }
    }
}
