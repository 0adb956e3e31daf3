using System;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Util10.ErrorHandling
{
   /// <summary>
   /// Routes the errors that the error service receives on this thread, while the scope is open,
   /// to a callback first. Scopes nest: an error the inner callback does not handle goes to the
   /// outer one. Use it only in a using statement.
   /// </summary>
   public class ErrorCallbackScope : IDisposable
   {
      [ThreadStatic]
      private static ErrorCallbackScope s_current;

      private readonly ErrorCallback _callback;
      private readonly ErrorCallbackScope _outer;
      private bool _disposed;

      public ErrorCallbackScope(ErrorCallback callback)
      {
         if (callback == null)
            throw new ArgumentNullException("callback");
         _callback = callback;
         _outer = s_current;
         s_current = this;
      }

      public ErrorCallbackScope(StandardErrorCallback callback)
         : this((ErrorCallback)callback)
      {
      }

      /// <summary>
      /// A scope inside which every error stops the operation (is thrown).
      /// </summary>
      public static ErrorCallbackScope CreateTerminatingScope()
      {
         return new ErrorCallbackScope(new StandardErrorCallback(null).SetTerminatingType(typeof(Exception)));
      }

      /// <summary>
      /// The innermost open scope of this thread, or null.
      /// </summary>
      internal static ErrorCallbackScope Current
      {
         get { return s_current; }
         set { s_current = value; }
      }

      /// <summary>
      /// Offers the error to the callbacks from the innermost scope outwards; true when one of
      /// them handled it. A callback may throw the error to make it terminating.
      /// </summary>
      internal static bool Dispatch(VimException exception)
      {
         for (ErrorCallbackScope scope = s_current; scope != null; scope = scope._outer)
         {
            if (scope._callback.ProcessError(exception))
               return true;
         }
         return false;
      }

      public void Dispose()
      {
         if (_disposed)
            return;
         _disposed = true;
         if (s_current == this)
            s_current = _outer;
      }
   }
}
