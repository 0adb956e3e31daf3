/*
 * Wraps one VI server connection. The name, port, session id and service instance view are fixed
 * when it is built. The user, version, instance uuid, connected state and service URI are read
 * from the client's config and connectivity service each time they are asked for, so they follow
 * the live connection rather than a snapshot.
 */
using System;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// A connection to a VI server. Its Uid and Id are the connection id of its client, which ties
   /// it to its entry in the connection service.
   /// </summary>
   public class VIServerImpl : VersionedObjectImpl, VIServerInterop
   {
      private readonly string _name;
      private readonly int _port;
      private readonly string _sessionId;
      private readonly VimClient _client;
      private readonly EvteTo.Vim.ServiceInstance _extensionData;

      public VIServerImpl(string name, int port, string sessionId, VIAutomation client, EvteTo.Vim.ServiceInstance extensionData)
      {
         _name = name;
         _port = port;
         _sessionId = sessionId;
         // The cast requires a VimClient; any other VIAutomation implementation makes the
         // constructor throw InvalidCastException.
         _client = (VimClient)client;
         _extensionData = extensionData;
      }

      public string Name { get { return _name; } }

      public string Uid { get { return _client.ConnectionId; } }

      public string Id { get { return _client.ConnectionId; } }

      public VIAutomation Client { get { return _client; } }

      public int Port { get { return _port; } }

      public string SessionId { get { return _sessionId; } }

      public string SessionSecret { get { return _sessionId; } }

      public string User { get { return _client.Config.Username; } }

      public string Version { get { return _client.ConnectivityService.ViNetClient.ServiceContent.About.Version; } }

      /// <summary>
      /// A server that reports no instance uuid yields an empty string here, while Version passes a
      /// null through unchanged.
      /// </summary>
      public string InstanceUuid { get { return _client.ConnectivityService.ViNetClient.ServiceContent.About.InstanceUuid ?? string.Empty; } }

      public bool IsConnected { get { return _client.ConnectivityService.IsConnected; } }

      public Uri ServiceUri { get { return _client.ServerUri; } }

      public object ExtensionData { get { return _extensionData; } }

      public override string ToString()
      {
         return _name;
      }
   }
}
