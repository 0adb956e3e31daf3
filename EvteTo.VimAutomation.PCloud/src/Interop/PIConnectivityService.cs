using System;

namespace EvteTo.VimAutomation.PCloud.Interop
{
   /// <summary>
   /// The session of one PI client with its server.
   /// </summary>
   public interface PIConnectivityService
   {
      /// <summary>
      /// True while the session is open.
      /// </summary>
      bool IsConnected { get; }

      /// <summary>
      /// The user the session was opened for.
      /// </summary>
      string LoggedInUser { get; }

      /// <summary>
      /// The address of the server the session is open on.
      /// </summary>
      Uri ServiceUri { get; }

      /// <summary>
      /// Throws a VimException when the session is not open.
      /// </summary>
      void AssertIsConnected();

      /// <summary>
      /// Closes the session on the server.
      /// </summary>
      void Disconnect();
   }
}
