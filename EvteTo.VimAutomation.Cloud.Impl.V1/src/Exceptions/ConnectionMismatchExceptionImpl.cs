using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions
{
    /// <summary>
    /// The values of some parameters of one operation belong to different server connections.
    /// </summary>
    internal class ConnectionMismatchExceptionImpl : Cloud.Types.V1.Exceptions.ConnectionMismatchException
    {
        /// <param name="parameterNames">The parameters whose values differ in connection.</param>
        /// <param name="connectionIds">The connections of those values.</param>
        public ConnectionMismatchExceptionImpl(string[] parameterNames, string[] connectionIds)
            : base("CloudImpl_ConnectionMismatchExceptionImpl",
                ErrorCategory.InvalidArgument,
                string.Format(Strings.CloudImpl_ConnectionMismatchExceptionImpl_Message,
                    string.Join(", ", parameterNames), string.Join(", ", connectionIds)),
                VimExceptionSeverity.Error)
        {
        }
    }
}
