using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   /// <summary>
   /// A connection to an OM server.
   /// </summary>
   public interface OMServer : VIConnection, OMObjectCore, ExtensionData
   {
      string User { get; }

      /// <summary>
      /// Null while not connected.
      /// </summary>
      int? Port { get; }

      /// <summary>
      /// How many connects share this connection; it is closed when the count drops to 0.
      /// </summary>
      int RefCount { get; }

      string AuthSource { get; }

      void LockUpdates();

      void UnlockUpdates();
   }
}
