/*
 * Converts a ViewException from the vROps views layer into an OMException with critical severity
 * and an unspecified category. The original is kept as the inner exception, and the optional
 * connection id is attached.
 */
using Spring.Rest.Client;
using System;
using EvteTo.VimAutomation.vROps.Impl.Resources;
using EvteTo.VimAutomation.vROps.Types.V1;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using VimExceptionSeverity = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity;
using ViewException = EvteTo.VimAutomation.VROps.Views.ViewException;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   internal class ExceptionHelper
   {
      public static OMException ConvertViewException(
         string errorId,
         ViewException ex,
         string connectionId = null)
      {
         if (ex == null)
         {
            throw new ArgumentNullException("ex");
         }
         string exMsg;
         string exResponseBody = null;
         HttpResponseException innerEx = ex.InnerException as HttpResponseException;
         // When the server sent no structured error but the cause is an HTTP response failure, the
         // message is built from the HTTP message with the localized default format. The raw
         // response body is kept as hostResponse. Otherwise ex.Message is used and hostResponse
         // stays null.
         if (ex.ServerError == null && innerEx != null)
         {
            exMsg = string.Format(Strings.OM_ExceptionHelper_ViewException_DefaultMessage, innerEx.Message);
            exResponseBody = innerEx.GetResponseBodyAsString();
         }
         else
         {
            exMsg = ex.Message;
         }

         OMException viExEx = new OMException(
            errorId,
            ErrorCategory.NotSpecified,
            exMsg,
            VimExceptionSeverity.Critical,
            targetObj: null,
            innerEx: ex,
            sessionId: null,
            connectionId: connectionId,
            hostResponse: exResponseBody);

         return viExEx;
      }
   }
}
