/*
 * Routes each error through conversion to VimException, the thread's error callback scope and the
 * current cmdlet, in that order.
 */
using System;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   internal class ErrorServiceImpl : CoreErrorService
   {
      public void ProcessError(Exception exception)
      {
         if (exception == null)
            throw new ArgumentNullException("exception");
         // A DistributedTerminatingException is rethrown as it is, bypassing conversion and the
         // callback scopes.
         if (exception is DistributedTerminatingException)
            throw exception;

         VimException vimException = ExceptionHelper.ToVimException(exception, null);
         if (ErrorCallbackScope.Dispatch(vimException))
            return;
         if (vimException.IsTerminating)
            throw vimException;
         CmdletContext.WriteNonTerminatingError(vimException);
      }

      public void ProcessErrorEnsureNonTerminating(VimException exception)
      {
         if (exception == null)
            throw new ArgumentNullException("exception");
         // The severity is lowered on the caller's own exception object before it goes through
         // ProcessError.
         if (exception.IsTerminating)
            exception.Severity = VimExceptionSeverity.NonTerminating;
         ProcessError(exception);
      }
   }
}
