/*
 * Defines the client-side error types for faults reported by the VI server, all rooted at
 * MethodFault, which extends ViError. Most types have two constructors: a short one whose trailing
 * arguments default and which leaves the fault data null, and a full one that also records the
 * server's fault cause, its messages and any fields of that fault kind. The two forms never
 * collide, because the full form requires faultCause with no default. Every property has a private
 * setter and is assigned only in a constructor, so an error's data is fixed once it is built.
 * Subclasses pass all ViError arguments through unchanged in the same order.
 */
using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling
{
   /// <summary>
   /// Base of the client-side errors of the VI server: a <see cref="ViError"/> that also carries
   /// the fault the server reported (FaultCause) and its localized messages (FaultMessage).
   /// </summary>
   public class MethodFault : ViError
   {
      /// <summary>
      /// Short form: only the ViError data is set, so FaultCause and FaultMessage stay null. For
      /// example, new MethodFault("id", category, "text") picks this overload and gets severity
      /// Error and a null target, inner exception, recommended action and connection id.
      /// </summary>
      public MethodFault(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form: it needs every ViError argument and faultCause given explicitly, with
      /// faultMessage defaulting to null, so a call with three arguments always resolves to the
      /// short form.
      /// </summary>
      public MethodFault(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
         // Kept apart from innerException, which goes to ViError, so an error can carry both a
         // local inner exception and the cause the server reported.
         FaultCause = faultCause;
         // The array is stored as passed, and null stays null; readers must accept a null or empty
         // set of messages.
         FaultMessage = faultMessage;
      }

      /// <summary>
      /// The fault that caused this one, if the server reported it.
      /// </summary>
      public Exception FaultCause { get; private set; }

      /// <summary>
      /// The messages the server attached to the fault.
      /// </summary>
      public string[] FaultMessage { get; private set; }
   }

   /// <summary>
   /// An argument of an operation is not valid.
   /// </summary>
   public class InvalidArgument : MethodFault
   {
      /// <summary>
      /// Leaves InvalidProperty null, as well as the fault cause and messages.
      /// </summary>
      public InvalidArgument(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Here invalidProperty is a required argument after faultMessage, so faultMessage has no
      /// default in this form and must be passed, even when it is null.
      /// </summary>
      public InvalidArgument(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage, string invalidProperty)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
         // Set only here; the short constructor and derived types that pass null leave it null.
         InvalidProperty = invalidProperty;
      }

      /// <summary>
      /// The name of the argument or property that is not valid.
      /// </summary>
      public string InvalidProperty { get; private set; }
   }

   /// <summary>
   /// An object the operation refers to does not exist (any more) on the server.
   /// </summary>
   public class ManagedObjectNotFound : MethodFault
   {
      /// <summary>
      /// The short form leaves Obj null, so a reader cannot learn from it which object was missing.
      /// </summary>
      public ManagedObjectNotFound(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// The missing object is passed as obj, after the fault cause and messages.
      /// </summary>
      public ManagedObjectNotFound(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage, object obj)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
         // Typed as object, so it holds whatever form of reference the caller passed.
         Obj = obj;
      }

      /// <summary>
      /// The id of the object that was not found.
      /// </summary>
      public object Obj { get; private set; }
   }

   /// <summary>
   /// An object with the same name already exists.
   /// </summary>
   public class DuplicateName : MethodFault
   {
      /// <summary>
      /// The short form leaves Name and Object null, even though the message may name them.
      /// </summary>
      public DuplicateName(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// The taken name comes first, then the object that holds it; passing them in the wrong order
      /// would put a name into Object and an object reference into Name.
      /// </summary>
      public DuplicateName(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage, string name, object obj)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
         // Stored as given; no check is made that it matches the name in the message.
         Name = name;
         // The object that already has the name, as the caller passed it.
         Object = obj;
      }

      /// <summary>
      /// The name that is taken.
      /// </summary>
      public string Name { get; private set; }

      /// <summary>
      /// The object that holds the name.
      /// </summary>
      public object Object { get; private set; }
   }

   /// <summary>
   /// An id is not of the form of the ids of server objects ("Type-Value").
   /// </summary>
   public class InvalidIdFormatException : MethodFault
   {
      /// <summary>
      /// Only a short form exists, so this error never carries a fault cause or fault messages;
      /// both always stay null.
      /// </summary>
      public InvalidIdFormatException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
   }

   /// <summary>
   /// A requested item does not exist.
   /// </summary>
   public class NotFound : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public NotFound(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Passes the fault cause and messages on to MethodFault and adds no fields of its own;
      /// faultMessage defaults to null.
      /// </summary>
      public NotFound(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// The operation is not supported by the server or the object.
   /// </summary>
   public class NotSupported : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public NotSupported(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Adds no fields; this type differs from MethodFault only in its type, which callers can
      /// match on.
      /// </summary>
      public NotSupported(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// The operation cannot be done in the current state of the object.
   /// </summary>
   public class InvalidState : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public InvalidState(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form with no fields of its own; the object's state is not recorded, only the text of
      /// the message.
      /// </summary>
      public InvalidState(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// A datastore path is not in the form "[datastore] folder/file".
   /// </summary>
   public class InvalidDatastorePath : InvalidArgument
   {
      /// <summary>
      /// Chains to the short InvalidArgument constructor, so InvalidProperty stays null.
      /// </summary>
      public InvalidDatastorePath(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Passes null as invalidProperty to the full InvalidArgument constructor, so for this type
      /// InvalidProperty is null in both forms; only the message tells which path was wrong.
      /// </summary>
      public InvalidDatastorePath(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage, null)
      {
      }
   }

   /// <summary>
   /// The user has no permission for the operation.
   /// </summary>
   public class NoPermission : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public NoPermission(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Adds no fields, so the missing privilege and the object it applies to appear only in the
      /// message or the fault messages.
      /// </summary>
      public NoPermission(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// The server refused the operation for a security reason.
   /// </summary>
   public class SecurityError : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public SecurityError(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form, passed through to MethodFault unchanged.
      /// </summary>
      public SecurityError(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// The server lacks the resources for the operation.
   /// </summary>
   public class InsufficientResourcesFault : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public InsufficientResourcesFault(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form with no fields of its own; which resource ran short is known only from the
      /// message and the fault messages.
      /// </summary>
      public InsufficientResourcesFault(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// The hosts of a cluster cannot take the EVC mode asked for it.
   /// </summary>
   public class EVCAdmissionFailedCPUModelForMode : MethodFault
   {
      /// <summary>
      /// Only a full form exists, so every argument must be supplied, including the host, host name
      /// and fault arguments before currentEVCModeKey. Of those four, only currentEVCModeKey is
      /// stored on the error.
      /// </summary>
      public EVCAdmissionFailedCPUModelForMode(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage, object host, string hostName, Exception[] faults, string currentEVCModeKey)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
         // The only field this type sets; the other arguments go to MethodFault or are not kept.
         CurrentEVCModeKey = currentEVCModeKey;
      }

      /// <summary>
      /// The EVC mode that was asked.
      /// </summary>
      public string CurrentEVCModeKey { get; private set; }
   }

   /// <summary>
   /// The request is not valid for the object in its current configuration.
   /// </summary>
   public class InvalidRequest : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data.
      /// </summary>
      public InvalidRequest(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form, passed through to MethodFault.
      /// </summary>
      public InvalidRequest(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }

   /// <summary>
   /// A name (of a setting or an object) is not known to the server.
   /// </summary>
   public class InvalidName : MethodFault
   {
      /// <summary>
      /// Short form, with no fault data; the name that was not known is not kept in a field.
      /// </summary>
      public InvalidName(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// Full form, passed through to MethodFault with no fields of its own, so the unknown name
      /// can be found only in the message or the fault messages.
      /// </summary>
      public InvalidName(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity,
         object targetObject, Exception innerException, string recommendedAction, string connectionId,
         Exception faultCause, string[] faultMessage = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId, faultCause, faultMessage)
      {
      }
   }
}
