/*
 * Marks client-side errors as a VimException subtype that can be caught on its own; it keeps no
 * state of its own.
 */
using System;

namespace EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException
{
   /// <summary>
   /// The base of the client-side errors of the products.
   /// </summary>
   public class ViError : VimException
   {
      /// <summary>
      /// Passes every argument unchanged to VimException; severity defaults to Error, which
      /// IsTerminating treats as non-terminating.
      /// </summary>
      public ViError(string errorId, ErrorCategory errorCategory, string message, VimExceptionSeverity severity = VimExceptionSeverity.Error,
         object targetObject = null, Exception innerException = null, string recommendedAction = null, string connectionId = null)
         : base(errorId, errorCategory, message, severity, targetObject, innerException, recommendedAction, connectionId)
      {
      }
   }
}
