using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using SdkExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Util10
{
   /// <summary>
   /// Builds the ViCore error types. The message of an error id is looked up in the resources of
   /// the assembly that asks for the error, then in the ViCore implementation resources; an id
   /// with no text anywhere gives the id itself as the message.
   /// </summary>
   public static class ExceptionHelper
   {
      private const string ViCoreImplAssemblyName = "EvteTo.VimAutomation.ViCore.Impl.V1";
      private const string ViCoreImplResourceName = "EvteTo.VimAutomation.ViCore.Impl.Resources.Strings";

      /// <summary>
      /// Reports the error of a failed task to the error service; for WaitForTask.
      /// </summary>
      public static readonly ProgressCallback ErrorReportingProgressCallback = SdkExceptionHelper.ErrorReportingProgressCallback;

      /// <summary>
      /// An <see cref="InvalidArgument"/> for the parameter parameterName; the message is the text
      /// of errorId formatted with messageArgs.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static InvalidArgument NewInvalidArgument(string errorId, string parameterName, params object[] messageArgs)
      {
         return CreateInvalidArgument(Assembly.GetCallingAssembly(), errorId, parameterName, null, messageArgs);
      }

      /// <summary>
      /// An <see cref="InvalidArgument"/> for the parameter parameterName caused by
      /// innerException.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static InvalidArgument NewInvalidArgument(string errorId, string parameterName, Exception innerException, params object[] messageArgs)
      {
         return CreateInvalidArgument(Assembly.GetCallingAssembly(), errorId, parameterName, innerException, messageArgs);
      }

      /// <summary>
      /// A <see cref="ManagedObjectNotFound"/> for the object objectId of type objectType on
      /// server. The message is the text of errorId formatted with objectId, server and objectType.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static ManagedObjectNotFound NewManagedObjectNotFound(string errorId, string objectId, string server, string objectType, Exception innerException = null)
      {
         var message = FormatMessage(Assembly.GetCallingAssembly(), errorId, new object[] { objectId, server, objectType });
         return new ManagedObjectNotFound(errorId, ErrorCategory.ObjectNotFound, message, VimExceptionSeverity.Error,
            objectId, innerException, null, null, null, null, objectId);
      }

      /// <summary>
      /// A <see cref="NotSupported"/> for a capability (e.g. "ServiceContent.LicenseManager") that
      /// the server server of the connection connectionId does not provide.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static NotSupported NewServerCapabilityUnavailableException(string capability, string server, string connectionId)
      {
         const string ErrorId = "ViCore_ExceptionHelper_ServerCapabilityUnavailable";
         var text = GetResourceText(Assembly.GetCallingAssembly(), ErrorId) ?? "The server '{1}' does not provide {0}.";
         var message = string.Format(CultureInfo.CurrentCulture, text, capability, server);
         return new NotSupported(ErrorId, ErrorCategory.NotSupported, message, VimExceptionSeverity.Error,
            server, null, null, connectionId);
      }

      private static InvalidArgument CreateInvalidArgument(Assembly caller, string errorId, string parameterName, Exception innerException, object[] messageArgs)
      {
         var message = FormatMessage(caller, errorId, messageArgs ?? new object[0]);
         return new InvalidArgument(errorId, ErrorCategory.InvalidArgument, message, VimExceptionSeverity.Error,
            null, innerException, null, null, null, null, parameterName);
      }

      /// <summary>
      /// The text of errorId formatted with args. A text with more placeholders than args keeps
      /// its text unformatted.
      /// </summary>
      internal static string FormatMessage(Assembly caller, string errorId, object[] args)
      {
         var text = GetResourceText(caller, errorId) ?? errorId;
         if (args == null || args.Length == 0)
         {
            return text;
         }
         try
         {
            return string.Format(CultureInfo.CurrentCulture, text, args);
         }
         catch (FormatException)
         {
            return text;
         }
      }

      private static string GetResourceText(Assembly caller, string errorId)
      {
         foreach (var manager in GetResourceManagers(caller))
         {
            try
            {
               var text = manager.GetString(errorId);
               if (text != null)
               {
                  return text;
               }
            }
            catch (MissingManifestResourceException)
            {
            }
         }
         return null;
      }

      private static IEnumerable<ResourceManager> GetResourceManagers(Assembly caller)
      {
         if (caller != null)
         {
            foreach (var resourceName in caller.GetManifestResourceNames()
                        .Where(name => name.EndsWith(".resources", StringComparison.Ordinal)))
            {
               yield return new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), caller);
            }
         }
         var impl = AppDomain.CurrentDomain.GetAssemblies()
            .FirstOrDefault(assembly => assembly.GetName().Name == ViCoreImplAssemblyName);
         if (impl != null && impl != caller)
         {
            yield return new ResourceManager(ViCoreImplResourceName, impl);
         }
      }
   }
}
