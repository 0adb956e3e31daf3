using System;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using VimExceptionSeverity = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   /// <summary>
   /// Turns the failures of server calls into OMException, tagged with the client's connection id.
   /// </summary>
   internal class OMErrorServiceImpl : OMErrorService
   {
      private readonly OMClientImpl _client;

      internal OMErrorServiceImpl(OMClientImpl client)
      {
         _client = client;
      }

      /// <inheritdoc/>
      public OMException ConvertException(string errorId, Exception exception)
      {
         return ConvertException(errorId, ErrorCategory.NotSpecified, exception);
      }

      /// <summary>
      /// An OMException is returned as it is; a view exception keeps the server's error text; any
      /// other exception becomes the inner exception of a new OMException with its message.
      /// </summary>
      public OMException ConvertException(string errorId, ErrorCategory errorCategory, Exception exception)
      {
         if (exception == null)
         {
            throw new ArgumentNullException("exception");
         }

         var omException = exception as OMException;
         if (omException != null)
         {
            return omException;
         }

         var viewException = exception as ViewException;
         if (viewException != null)
         {
            return ExceptionHelper.ConvertViewException(errorId, viewException, _client.ConnectionService.ConnectionId);
         }

         return new OMException(
            errorId,
            errorCategory,
            exception.Message,
            VimExceptionSeverity.Error,
            targetObj: null,
            innerEx: exception,
            sessionId: null,
            connectionId: _client.ConnectionService.ConnectionId);
      }
   }
}
