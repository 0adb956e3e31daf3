using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using VimExceptionType = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   /// <summary>
   /// Turns the faults of the server binding into the errors of the module.
   /// </summary>
   public interface ErrorService
   {
      /// <summary>
      /// The error of the module for a fault of the server, with the message of errorId.
      /// </summary>
      VimExceptionType ConvertRawServerException(string errorId, System.Exception serverException);

      /// <summary>
      /// Like the two-argument overload, with errorCategory for a fault that has no category of
      /// its own.
      /// </summary>
      VimExceptionType ConvertRawServerException(string errorId, ErrorCategory errorCategory, System.Exception serverException);

      /// <summary>
      /// The error of the module for a fault the server reported inside a result.
      /// </summary>
      VimExceptionType CreateException(string errorId, ErrorCategory errorCategory, EvteTo.Vim.MethodFault fault);
   }

   public partial interface ConnectivityService
   {
      /// <summary>
      /// The binding client of the session.
      /// </summary>
      EvteTo.Vim.VimClient ViNetClient { get; }
   }

   public partial interface MoCacheService
   {
      void AddToCache(EvteTo.Vim.ManagedObjectReference moRef, VIObjectInterop item);
   }
}
