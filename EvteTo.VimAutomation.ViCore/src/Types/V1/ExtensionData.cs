namespace EvteTo.VimAutomation.ViCore.Types.V1
{
   /// <summary>
   /// An object that carries the server's view of itself. Between LockUpdates and UnlockUpdates
   /// the view is not refreshed from the server.
   /// </summary>
   public interface ExtensionData
   {
      /// <summary>
      /// The server view (an EvteTo.Vim view) behind this object.
      /// </summary>
      object ExtensionData { get; }

      void LockUpdates();

      void UnlockUpdates();
   }
}
