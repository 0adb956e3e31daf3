using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling
{
   /// <summary>
   /// Decides about the errors raised inside an error callback scope.
   /// </summary>
   public interface ErrorCallback
   {
      /// <summary>
      /// Returns true when the error has been handled (and is not reported further); false passes
      /// it on to the enclosing callback or to the cmdlet. Throwing the error makes it
      /// terminating.
      /// </summary>
      bool ProcessError(VimException ex);
   }
}
