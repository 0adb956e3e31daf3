using System;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Util10.ErrorHandling
{
   /// <summary>
   /// Builds the errors of the module from resource texts, and writes messages to the cmdlet of
   /// the current thread.
   /// </summary>
   public static class ExceptionHelper
   {
      /// <summary>
      /// An error found by the client. The message is the resource text of errorId formatted with
      /// msgArgs; the exception is of exceptionType (VimException or a subclass with the
      /// VimException constructor).
      /// </summary>
      public static VimException CreateClientSideException(string errorId, ErrorCategory errorCategory, object targetObject, Exception innerException,
         Type exceptionType, ResourceService resourceService, string connectionId, params object[] msgArgs)
      {
         return CreateException(errorId, errorCategory, targetObject, innerException, exceptionType, resourceService, connectionId, msgArgs);
      }

      /// <summary>
      /// An error found by the client that belongs to no connection; the message is the resource
      /// text of errorId.
      /// </summary>
      public static VimException CreateClientSideException(string errorId, ErrorCategory errorCategory, object targetObject, Exception innerException,
         Type exceptionType, ResourceService resourceService)
      {
         return CreateException(errorId, errorCategory, targetObject, innerException, exceptionType, resourceService, null, null);
      }

      /// <summary>
      /// An error of the server (innerException) as the module reports it; built like
      /// <see cref="CreateClientSideException"/>.
      /// </summary>
      public static VimException CreateServerWrapperException(string errorId, ErrorCategory errorCategory, object targetObject, Exception innerException,
         Type exceptionType, ResourceService resourceService, string connectionId, params object[] msgArgs)
      {
         return CreateException(errorId, errorCategory, targetObject, innerException, exceptionType, resourceService, connectionId, msgArgs);
      }

      /// <summary>
      /// An exception that, thrown, stops the cmdlet for all its connections with the error.
      /// </summary>
      public static Exception MakeDistributedTerminatingError(VimException exception)
      {
         return new DistributedTerminatingException(exception);
      }

      public static void WriteWarning(string id, string message)
      {
         CmdletContext.WriteWarning(message);
      }

      public static void WriteVerbose(string id, string message)
      {
         CmdletContext.WriteVerbose(message);
      }

      public static void WriteDebug(string id, string message)
      {
         CmdletContext.WriteDebug(message);
      }

      /// <summary>
      /// A progress callback that reports the error of a failed task (its result is then an
      /// exception) to the error service.
      /// </summary>
      public static void ErrorReportingProgressCallback(TaskInterop task, object result, bool isCompleted)
      {
         var exception = result as Exception;
         if (isCompleted && exception != null)
         {
            CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
         }
      }

      /// <summary>
      /// Any exception as a VimException: a VimException as is, the error of a distributed
      /// terminating error, else a new one around it.
      /// </summary>
      internal static VimException ToVimException(Exception exception, string connectionId)
      {
         var vimException = exception as VimException;
         if (vimException != null)
            return vimException;
         var distributed = exception as DistributedTerminatingException;
         if (distributed != null)
            return distributed.Error;
         return new VimException("Core_Exception_Unexpected", ErrorCategory.NotSpecified, exception.Message, VimExceptionSeverity.Error,
            null, exception, null, connectionId);
      }

      private static VimException CreateException(string errorId, ErrorCategory errorCategory, object targetObject, Exception innerException,
         Type exceptionType, ResourceService resourceService, string connectionId, object[] msgArgs)
      {
         string text = resourceService == null ? null : resourceService.GetString(errorId);
         string message;
         if (text == null)
         {
            message = msgArgs == null || msgArgs.Length == 0 ? errorId : errorId + ": " + string.Join(", ", msgArgs);
         }
         else
         {
            message = msgArgs == null || msgArgs.Length == 0 ? text : string.Format(text, msgArgs);
         }

         Type type = exceptionType ?? typeof(VimException);
         if (!typeof(VimException).IsAssignableFrom(type))
            throw new ArgumentException(string.Format("{0} is not a VimException.", type), "exceptionType");

         foreach (ConstructorInfo constructor in type.GetConstructors())
         {
            ParameterInfo[] parameters = constructor.GetParameters();
            if (parameters.Length < 3 || parameters[0].ParameterType != typeof(string) ||
                parameters[1].ParameterType != typeof(ErrorCategory) || parameters[2].ParameterType != typeof(string))
               continue;

            var arguments = new object[parameters.Length];
            arguments[0] = errorId;
            arguments[1] = errorCategory;
            arguments[2] = message;
            bool usable = true;
            for (int i = 3; i < parameters.Length && usable; i++)
            {
               ParameterInfo parameter = parameters[i];
               if (parameter.ParameterType == typeof(VimExceptionSeverity))
                  arguments[i] = VimExceptionSeverity.Error;
               else if (parameter.ParameterType == typeof(Exception))
                  arguments[i] = innerException;
               else if (parameter.ParameterType == typeof(object))
                  arguments[i] = targetObject;
               else if (parameter.ParameterType == typeof(string) && parameter.Name == "connectionId")
                  arguments[i] = connectionId;
               else if (parameter.HasDefaultValue)
                  arguments[i] = parameter.DefaultValue;
               else if (!parameter.ParameterType.IsValueType)
                  arguments[i] = null;
               else
                  usable = false;
            }
            if (usable)
               return (VimException)constructor.Invoke(arguments);
         }
         throw new ArgumentException(string.Format("{0} has no constructor (string errorId, ErrorCategory, string message, ...).", type), "exceptionType");
      }
   }

   /// <summary>
   /// Carries an error that stops the cmdlet for all its connections.
   /// </summary>
   internal class DistributedTerminatingException : Exception
   {
      private readonly VimException _error;

      internal DistributedTerminatingException(VimException error)
         : base(error.Message, error)
      {
         _error = error;
      }

      internal VimException Error
      {
         get { return _error; }
      }
   }
}
