/*
 * Keeps the registered connections in one list under a lock, unique by Uid, and raises
 * ConnectionClosed after a connection is removed.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   internal class ConnectionServiceImpl : CoreConnectionService
   {
      private readonly object _lock = new object();
      private readonly List<VIConnection> _connections = new List<VIConnection>();

      public event Action<VIConnection> ConnectionClosed;

      public IList<VIConnection> ConnectionList
      {
         get
         {
            lock (_lock)
            {
               // Returns a copy, so callers can enumerate it while other threads register or
               // remove connections.
               return new List<VIConnection>(_connections);
            }
         }
      }

      public VIConnection GetConnection(string id)
      {
         lock (_lock)
         {
            return _connections.Find(connection => connection.Uid == id);
         }
      }

      public void RegisterConnection(VIConnection connection)
      {
         if (connection == null)
            throw new ArgumentNullException("connection");
         lock (_lock)
         {
            // A connection whose Uid is already present replaces the old entry at the same
            // position, and no event is raised.
            int index = _connections.FindIndex(existing => existing.Uid == connection.Uid);
            if (index >= 0)
               _connections[index] = connection;
            else
               _connections.Add(connection);
         }
      }

      public void UnregisterConnection(string id)
      {
         VIConnection removed;
         lock (_lock)
         {
            int index = _connections.FindIndex(existing => existing.Uid == id);
            if (index < 0)
               return;
            removed = _connections[index];
            _connections.RemoveAt(index);
         }
         // The event is raised outside the lock, so handlers can call back into this service. An
         // unknown id returns earlier and raises nothing.
         Action<VIConnection> handler = ConnectionClosed;
         if (handler != null)
            handler(removed);
      }
   }
}
