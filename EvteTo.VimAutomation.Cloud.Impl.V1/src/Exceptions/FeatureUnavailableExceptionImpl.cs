using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions
{
    /// <summary>
    /// A feature that was asked for is not available on the object in its current configuration
    /// (e.g. a firewall on an isolated network).
    /// </summary>
    internal class FeatureUnavailableExceptionImpl : CIException
    {
        public FeatureUnavailableExceptionImpl(string errorId, string message, object targetObject, string connectionId)
            : base(errorId, ErrorCategory.InvalidOperation, message, VimExceptionSeverity.Error, targetObject, null, null, connectionId)
        {
        }
    }
}
