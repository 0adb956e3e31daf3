using System;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.vROps.Impl.V1.Service;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMServerImpl : OMObjectImpl,
      EvteTo.VimAutomation.vROps.Interop.V1.OMServerInterop
   {
      private readonly OMClient _client;

      /// <summary>
      /// The connection id of the client is both Id and Uid, so the server is found again by
      /// GetClientByConnectionId(Uid); the name is the server as given to connect.
      /// </summary>
      public OMServerImpl(string server, OMClient client)
         : base(() => server, client.Uid, client.Uid)
      {
         _client = client;
      }

      public int RefCount
      {
         get { return _client.RefCount; }
      }

      /// <summary>
      /// Property for accessing the Port of the connection to the server.
      /// </summary>
      public int? Port
      {
         get
         {
            // Port is reported only while connected, so callers see null rather than a stale value
            // after disconnect.
            if (_client.ConnectionService.IsConnected)
            {
               return _client.ConnectionService.Port;
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Property for accessing the IsConnected property of the connection to the server.
      /// </summary>
      public bool IsConnected
      {
         get { return _client.ConnectionService.IsConnected; }
      }

      /// <summary>
      /// Property for accessing the ServiceUri property of the connection to the server.
      /// </summary>
      public Uri ServiceUri
      {
         get { return _client.ConnectionService.ServiceUri;; }
      }

      /// <summary>
      /// Property for accessing the SessionId property of the connection to the server.
      /// </summary>
      public string SessionSecret
      {
         get { return _client.ConnectionService.SessionId; }
      }

      /// <summary>
      /// Property for accessing the User property of the connection to the server.
      /// </summary>
      public string User
      {
         get
         {
            // Like Port, the user name is hidden once the connection is closed.
            return _client.ConnectionService.IsConnected ? _client.ConnectionService.User : null;
         }
      }
      
      /// <summary>
      /// Property for accessing the AuthSource property of the connection to the server.
      /// </summary>
      public string AuthSource
      {
         get { return _client.ConnectionService.AuthSource; }
      }

      /// <summary>
      /// Both lock methods are deliberately empty; calling them has no effect.
      /// </summary>
      public void LockUpdates()
      {
      }

      public void UnlockUpdates()
      {
      }

		/// <summary>
		/// Gets the underlying API object of the underlying data access library.
		/// </summary>
		public object ExtensionData { get; private set; }

	}
}
