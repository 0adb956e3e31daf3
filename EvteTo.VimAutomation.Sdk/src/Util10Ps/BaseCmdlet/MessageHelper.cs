using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using PsErrorCategory = System.Management.Automation.ErrorCategory;
using VimErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// Writes the errors and warnings of a cmdlet. The static members write to the cmdlet running
   /// on the current thread, so that code that is not a cmdlet can use them.
   /// </summary>
   public class MessageHelper
   {
      private static readonly HashSet<string> s_shownOnceWarnings = new HashSet<string>();

      private readonly PSCmdlet _cmdlet;
      private readonly ParameterBackupHelper _parameterBackupHelper;

      public MessageHelper(PSCmdlet cmdlet, ParameterBackupHelper parameterBackupHelper)
      {
         if (cmdlet == null)
            throw new ArgumentNullException("cmdlet");
         _cmdlet = cmdlet;
         _parameterBackupHelper = parameterBackupHelper;
      }

      /// <summary>
      /// Writes the exception as a non-terminating error; an exception that is not a VimException
      /// is reported on connectionId.
      /// </summary>
      public void WriteNonTerminatingError(Exception exception)
      {
         WriteNonTerminatingError(exception, null);
      }

      public void WriteNonTerminatingError(Exception exception, string connectionId)
      {
         WriteNonTerminatingEventToUi(ExceptionHelper.ToVimException(exception, connectionId));
      }

      /// <summary>
      /// The error as a non-terminating error record, or as a warning when its severity is
      /// Warning.
      /// </summary>
      public void WriteNonTerminatingEventToUi(VimException exception)
      {
         if (exception.Severity == VimExceptionSeverity.Warning)
            _cmdlet.WriteWarning(exception.Message);
         else
            _cmdlet.WriteError(CreateErrorRecord(exception));
      }

      public void WriteWarningMessage(string message)
      {
         _cmdlet.WriteWarning(message);
      }

      /// <summary>
      /// Throws the terminating error of a cmdlet that has no server to work on.
      /// </summary>
      public void ThrowNotConnectedError()
      {
         throw new VimException("Core_BaseCmdlet_NotConnected", VimErrorCategory.ResourceUnavailable,
            "You are not currently connected to any servers. Please connect first using a Connect cmdlet.",
            VimExceptionSeverity.Terminating);
      }

      /// <summary>
      /// Writes the warning with the cmdlet of the current thread, when that cmdlet displays
      /// obsolete warnings; with once, a message is shown only once in the session.
      /// </summary>
      public static void WriteObsoleteWarning(string message, bool once)
      {
         CmdletOutput cmdlet = CmdletContext.Current;
         if (cmdlet == null || !cmdlet.DisplayObsoleteWarnings)
            return;
         if (once)
         {
            lock (s_shownOnceWarnings)
            {
               if (!s_shownOnceWarnings.Add(message))
                  return;
            }
         }
         cmdlet.WriteWarning(message);
      }

      /// <summary>
      /// Writes the warning with the cmdlet of the current thread.
      /// </summary>
      public static void WriteWarning(string message)
      {
         CmdletContext.WriteWarning(message);
      }

      /// <summary>
      /// The PowerShell error record of the error.
      /// </summary>
      internal static ErrorRecord CreateErrorRecord(VimException exception)
      {
         var record = new ErrorRecord(exception, exception.ErrorId ?? exception.GetType().FullName,
            ToPsErrorCategory(exception.ErrorCategory), exception.TargetObject);
         if (exception.RecommendedAction != null)
         {
            record.ErrorDetails = new ErrorDetails(exception.Message);
            record.ErrorDetails.RecommendedAction = exception.RecommendedAction;
         }
         return record;
      }

      private static PsErrorCategory ToPsErrorCategory(VimErrorCategory category)
      {
         switch (category)
         {
            case VimErrorCategory.NotFound:
               return PsErrorCategory.ObjectNotFound;
            case VimErrorCategory.ArgumentOutOfRange:
            case VimErrorCategory.UserInput:
            case VimErrorCategory.Argument:
               return PsErrorCategory.InvalidArgument;
            case VimErrorCategory.NotSupported:
               return PsErrorCategory.NotImplemented;
            case VimErrorCategory.IO:
               return PsErrorCategory.ReadError;
            case VimErrorCategory.Permission:
               return PsErrorCategory.PermissionDenied;
            case VimErrorCategory.OperationFailed:
               return PsErrorCategory.InvalidOperation;
            case VimErrorCategory.ServerError:
            case VimErrorCategory.General:
            case VimErrorCategory.Fault:
            case VimErrorCategory.Default:
               return PsErrorCategory.NotSpecified;
         }
         PsErrorCategory psCategory;
         return Enum.TryParse(category.ToString(), out psCategory) ? psCategory : PsErrorCategory.NotSpecified;
      }
   }
}
