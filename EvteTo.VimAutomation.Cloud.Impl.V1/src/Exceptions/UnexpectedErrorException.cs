using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions
{
    /// <summary>
    /// An internal inconsistency that no caller can recover from.
    /// </summary>
    internal class UnexpectedErrorException : VimException
    {
        public UnexpectedErrorException(string message)
            : base("CloudImpl_UnexpectedError", ErrorCategory.NotSpecified, message, VimExceptionSeverity.UnrecoverableError)
        {
        }
    }
}
