/*
 * Turns exceptions from server calls into the module's typed errors. Both conversion paths reduce
 * their input to a fault name, the fault object if any, a server message and an inner exception.
 * Create then builds the message from the error id's resource text and picks the error class and
 * category from the fault name. Every error carries the client's connection id.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using VimExceptionType = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Turns the faults of the server binding (and the SOAP faults of the internal APIs) into the
   /// ViCore error of the fault's kind. The message is the resource text of the error id with the
   /// server's message in {0}; the server's message alone when the id has no text.
   /// </summary>
   public class ErrorServiceImpl : ErrorService
   {
      private readonly VimClient _client;

      public ErrorServiceImpl(VimClient client)
      {
         _client = client;
      }

      public VimExceptionType ConvertRawServerException(string errorId, Exception serverException)
      {
         return ConvertRawServerException(errorId, ErrorCategory.NotSpecified, serverException);
      }

      public VimExceptionType ConvertRawServerException(string errorId, ErrorCategory errorCategory, Exception serverException)
      {
         // An already converted error passes through unchanged and keeps its own id and category,
         // so converting it again does not wrap it.
         if (serverException is VimExceptionType converted)
         {
            return converted;
         }
         var vimException = serverException as EvteTo.Vim.VimException;
         if (vimException != null && vimException.MethodFault != null)
         {
            return Create(errorId, errorCategory, FaultName(vimException.MethodFault), vimException.MethodFault, vimException.Message, vimException);
         }
         var soapException = serverException as SoapException;
         // Without a binding fault, the name is the first SOAP detail element with its "Fault"
         // suffix cut off, so "InvalidArgumentFault" becomes "InvalidArgument". Other exceptions
         // give no name.
         string name = soapException?.Detail?.FirstChild?.LocalName;
         if (name != null && name.EndsWith("Fault", StringComparison.Ordinal))
         {
            name = name.Substring(0, name.Length - "Fault".Length);
         }
         return Create(errorId, errorCategory, name, null, serverException.Message, serverException);
      }

      public VimExceptionType CreateException(string errorId, ErrorCategory errorCategory, EvteTo.Vim.MethodFault fault)
      {
         // With no fault messages, the fault's type name serves as the message. Because a fault is
         // present, unlisted names end in a MethodFault error, not a ViError.
         string message = fault.FaultMessage == null ? FaultName(fault) : string.Join(" ", fault.FaultMessage.Select(m => m.Message));
         return Create(errorId, errorCategory, FaultName(fault), fault, message, null);
      }

      /// <summary>The name of the nearest type of the fault that has a ViCore error.</summary>
      private static string FaultName(EvteTo.Vim.MethodFault fault)
      {
         // Walks from the fault's runtime type up through its bases. It returns the first name
         // that is also a type in the namespace of the MethodFault error class, so a fault subtype
         // maps to its nearest listed ancestor, at latest "MethodFault".
         for (Type type = fault.GetType(); type != typeof(object); type = type.BaseType)
         {
            if (typeof(MethodFault).Assembly.GetType(typeof(MethodFault).Namespace + "." + type.Name) != null)
            {
               return type.Name;
            }
         }
         return null;
      }

      private VimExceptionType Create(string errorId, ErrorCategory category, string faultName, EvteTo.Vim.MethodFault fault, string serverMessage, Exception inner)
      {
         string message = serverMessage;
         // The resource text gets the server message as {0}, so "Cannot create folder. {0}" with
         // "Access denied" gives "Cannot create folder. Access denied". Text that fails to format,
         // such as text using {1}, is used as it is.
         string text = ResourceHelper.ResourceService.GetString(errorId);
         if (text != null)
         {
            try
            {
               message = string.Format(CultureInfo.CurrentCulture, text, serverMessage);
            }
            catch (FormatException)
            {
               message = text;
            }
         }
         string connectionId = _client.ConnectionId;
         var severity = VimExceptionSeverity.Error;
         string[] faultMessage = fault?.FaultMessage?.Select(m => m.Message).ToArray();
         // Each listed name maps to its own error class with a fixed category. Only the default
         // case keeps the category passed in.
         switch (faultName)
         {
            case "ManagedObjectNotFound":
               // Only binding faults carry an object. For SOAP faults the id is null.
               string id = fault == null ? null : InteropHelper.ConvertToStringId(((EvteTo.Vim.ManagedObjectNotFound)fault).Obj);
               return new ManagedObjectNotFound(errorId, ErrorCategory.ObjectNotFound, message, severity, id, inner, null, connectionId, null, faultMessage, id);
            case "InvalidArgument":
               return new InvalidArgument(errorId, ErrorCategory.InvalidArgument, message, severity, null, inner, null, connectionId, null, faultMessage,
                  (fault as EvteTo.Vim.InvalidArgument)?.InvalidProperty);
            case "DuplicateName":
               var duplicate = fault as EvteTo.Vim.DuplicateName;
               return new DuplicateName(errorId, ErrorCategory.InvalidOperation, message, severity, null, inner, null, connectionId, null, faultMessage,
                  duplicate?.Name, duplicate == null ? null : InteropHelper.ConvertToStringId(duplicate.Object));
            case "NotFound":
               return new NotFound(errorId, ErrorCategory.ObjectNotFound, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "NotSupported":
               return new NotSupported(errorId, ErrorCategory.NotSupported, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "InvalidState":
               return new InvalidState(errorId, ErrorCategory.InvalidOperation, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "InvalidRequest":
               return new InvalidRequest(errorId, ErrorCategory.InvalidOperation, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "InvalidName":
               return new InvalidName(errorId, ErrorCategory.InvalidArgument, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "InvalidDatastorePath":
               return new InvalidDatastorePath(errorId, ErrorCategory.InvalidArgument, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "NoPermission":
               return new NoPermission(errorId, ErrorCategory.Permission, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "SecurityError":
               return new SecurityError(errorId, ErrorCategory.SecurityError, message, severity, null, inner, null, connectionId, null, faultMessage);
            case "InsufficientResourcesFault":
               return new InsufficientResourcesFault(errorId, ErrorCategory.ResourceUnavailable, message, severity, null, inner, null, connectionId, null, faultMessage);
            default:
               // A ViError only when there is no fault, no fault name and no SOAP fault. Any other
               // reported fault becomes a general MethodFault error.
               return faultName == null && fault == null && !(inner is SoapException)
                  ? new ViError(errorId, category, message, severity, null, inner, null, connectionId)
                  : new MethodFault(errorId, category, message, severity, null, inner, null, connectionId, null, faultMessage);
         }
      }
   }
}
