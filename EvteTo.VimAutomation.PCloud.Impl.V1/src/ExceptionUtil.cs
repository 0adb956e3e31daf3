using System.Net;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// Maps the errors of the REST layer to PIException.
   /// </summary>
   internal static class ExceptionUtil
   {
      /// <summary>
      /// Helper method to convert non-PI exceptions to PI exceptions.
      /// </summary>
      /// <param name="exception">Non PI exception.</param>
      /// <param name="errorId">Error id.</param>
      /// <param name="connectionId">The connection id.</param>
      /// <returns>The same exception if it already is a PIException, otherwise a PIException with
      /// the message of the original one.</returns>
      internal static PIException ConvertException(System.Exception exception, string errorId, string connectionId)
      {
         PIException ex = exception as PIException;

         if (ex == null)
         {
            // A transport failure keeps its WebException as the inner exception, so callers can
            // tell a rejected server certificate (WebExceptionStatus.TrustFailure) from the rest.
            System.Exception innerException = exception.InnerException as WebException ?? exception;
            ex = new PIException(errorId, ErrorCategory.NotSpecified, exception.Message,
               VimExceptionSeverity.Error, null, innerException, null, connectionId);
         }

         return ex;
      }
   }
}
