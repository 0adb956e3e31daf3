using System;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// PI server connection; its Uid and Id are the connection id of its client.
   /// </summary>
   internal class PIServerImpl : VersionedObjectImpl, PIServerInterop
   {
      private readonly PIClientImpl _client;

      /// <summary>
      /// Creates an instance
      /// </summary>
      /// <param name="name">Server name as given to connect</param>
      /// <param name="client">Client of the connection</param>
      public PIServerImpl(string name, PIClientImpl client)
      {
         Name = name;
         _client = client;
      }

      public string Name { get; private set; }

      public string Id
      {
         get { return _client.ConnectionId; }
      }

      public string Uid
      {
         get { return _client.ConnectionId; }
      }

      public string User
      {
         get { return _client.ConnectivityService.LoggedInUser; }
      }

      public bool IsConnected
      {
         get { return _client.ConnectivityService.IsConnected; }
      }

      public Uri ServiceUri
      {
         get { return _client.ConnectivityService.ServiceUri; }
      }

      public string SessionSecret
      {
         get { return _client.ConnectivityService.SessionSecret; }
      }

      /// <summary>
      /// Returns true if the objects have the same uid, so a reconnect replaces the earlier server
      /// in the default server list.
      /// </summary>
      public override bool Equals(object obj)
      {
         return obj is VIObjectCore && Uid == ((VIObjectCore)obj).Uid;
      }

      public override int GetHashCode()
      {
         return Uid.GetHashCode();
      }
   }
}
