using System;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// Base of the errors of the cloud component. An error the server reported carries it as
   /// <see cref="ExtensionData"/>.
   /// </summary>
   public class CIException : VimException
   {
      /// <summary>
      /// Every argument is passed to the base constructor unchanged.
      /// </summary>
      public CIException(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }

      /// <summary>
      /// The error the server reported (a <see cref="Error"/> view), or null when the error was
      /// raised on the client.
      /// </summary>
      public virtual object ExtensionData
      {
         get { return null; }
      }

      /// <summary>
      /// True when the server refused the operation because the user lacks the rights for it
      /// (the server error has the major code 403).
      /// </summary>
      public bool IsAccessViolationException()
      {
         var serverError = ExtensionData as Error;
         return serverError != null && serverError.MajorErrorCode == 403;
      }
   }
}
