using System;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions
{
    /// <summary>
    /// Represents an error occured when a particular pblic cloud entity (e.g. VApp, VDC, Organization) is searhed
    /// by it's GUID but the entity is not found.
    /// </summary>
    public class CIEntityNotFoundException : Cloud.Types.V1.Exceptions.CIEntityNotFoundException
    {
        /// <summary>
        /// This is null when the errorId/message constructor is used, so Id is null in that case.
        /// </summary>
        private readonly string _id;

        /// <summary>
        /// Constructs a "entity not found" exception.
        /// </summary>
        /// <param name="id">The id of the sought entity. This id is used for the exception error id, message and target object.</param>
        public CIEntityNotFoundException(string id)
            : base("Core_CloudImpl_EntityNotFound", ErrorCategory.ObjectNotFound,
                string.Format(Strings.Core_CloudImpl_EntityNotFound, id),
                VimExceptionSeverity.Error, targetObject: id)
        {
            _id = id;
        }

        /// <summary>
        /// Constructs a "entity not found" exception with inner exception.
        /// </summary>
        /// <param name="id">The id of the sought entity. This id is used for the exception message and target object.</param>
        /// <param name="innerException">The inner exception.</param>
        public CIEntityNotFoundException(string id, Exception innerException)
            : base("Core_CloudImpl_EntityNotFound", ErrorCategory.ObjectNotFound,
                string.Format(Strings.Core_CloudImpl_EntityNotFound, id),
                VimExceptionSeverity.Error, targetObject: id, innerException: innerException)
        {
            _id = id;
        }

        /// <summary>
        /// Constructs a "entity not found" exception.
        /// </summary>
        /// <param name="errorId">Error id string.</param>
        /// <param name="message">The exception message.</param>
        public CIEntityNotFoundException(string errorId, string message)
            : base(errorId, ErrorCategory.ObjectNotFound, message, VimExceptionSeverity.Error)
        {
        }

        /// <summary>
        /// Gets the id of the sought entity.
        /// </summary>
        public override string Id { get { return _id; } }
    }
}
