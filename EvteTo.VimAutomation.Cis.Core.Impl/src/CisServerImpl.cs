using System;
using System.Management.Automation;
using System.Net.Http;
using EvteTo.VimAutomation.Cis.Core.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1
{
   /// <summary>
   /// CIS server connection; its Uid and Id are the connection id of its client, its name the
   /// server as given to connect.
   /// </summary>
   internal class CisServerImpl : CisServerInterop
   {
      private readonly CisClientImpl _client;

      public CisServerImpl(string name, CisClientImpl client)
      {
         Name = name;
         _client = client;
      }

      public string Name { get; private set; }

      public string Id
      {
         get { return _client.Uid; }
      }

      public string Uid
      {
         get { return _client.Uid; }
      }

      public int RefCount
      {
         get { return _client.RefCount; }
      }

      /// <summary>
      /// Port and user are reported only while connected.
      /// </summary>
      public int? Port
      {
         get { return IsConnected ? _client.ConnectionService.Port : (int?)null; }
      }

      public string User
      {
         get { return IsConnected ? _client.ConnectionService.User : null; }
      }

      public bool IsConnected
      {
         get { return _client.ConnectionService.IsConnected; }
      }

      public Uri ServiceUri
      {
         get { return new Uri(_client.ConnectionService.ServiceUri); }
      }

      public string SessionSecret
      {
         get
         {
            char[] sessionId = _client.ConnectionService.SessionId;
            return sessionId == null ? null : new string(sessionId);
         }
      }

      /// <summary>
      /// The session resource as the server reported it at login (its user and creation time).
      /// </summary>
      public PSObject CisResource
      {
         get { return _client.ConnectionService.Session; }
      }

      /// <summary>
      /// The session resource as the server reports it now (e.g. its last access time); null when
      /// not connected.
      /// </summary>
      public PSObject CisResourceState
      {
         get { return IsConnected ? (PSObject)_client.ConnectionService.Invoke(HttpMethod.Get, "session") : null; }
      }

      public T ConvertToVersion<T>()
      {
         return (T)(object)this;
      }

      public bool IsConvertableTo(Type toType)
      {
         return toType.IsInstanceOfType(this);
      }

      /// <summary>
      /// Returns true if the objects have the same uid, so a reconnect replaces the earlier server.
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
