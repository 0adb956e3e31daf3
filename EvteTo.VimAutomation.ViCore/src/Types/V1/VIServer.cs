using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Types.V1
{
   /// <summary>
   /// A connection to a VI server (a management server or a single host).
   /// </summary>
   public interface VIServer : VIConnection
   {
      /// <summary>
      /// The session key of the connection; a new connection can reuse it.
      /// </summary>
      string SessionId { get; }

      /// <summary>
      /// The user name the session is logged in with.
      /// </summary>
      string User { get; }

      /// <summary>
      /// The port of the server.
      /// </summary>
      int Port { get; }

      /// <summary>
      /// The API version of the server, e.g. "6.0".
      /// </summary>
      string Version { get; }
   }
}
