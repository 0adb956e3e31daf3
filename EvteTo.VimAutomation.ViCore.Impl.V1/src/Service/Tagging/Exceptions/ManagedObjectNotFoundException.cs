/*
 * Defines a ViError subclass for a managed object that cannot be found. It fixes the category to
 * ObjectNotFound and the severity to Error, and forwards the caller's id, message, inner exception
 * and connection.
 */
using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions
{
    public class ManagedObjectNotFoundException : ViError
    {
        /// <summary>
        /// Only the four arguments shown vary between callers; the other base arguments are fixed.
        /// </summary>
        public ManagedObjectNotFoundException(string errorId,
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
