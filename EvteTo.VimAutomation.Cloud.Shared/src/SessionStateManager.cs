/*
 * Keeps a PowerShell session variable, named by the constructor, that holds the array of default
 * server objects. The getter unwraps PSObject wrappers and converts each item to the requested
 * version; the add and remove methods read that array, edit it as a list and write the variable
 * back.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Host;

using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.Cloud.Shared
{
   public class SessionStateManager
   {
      private string _cloudServersVarName;

      public SessionStateManager(string cloudServersVarName)
      {
         _cloudServersVarName = cloudServersVarName;
      }

      public T[] GetDefaultCloudSeversFromPSVariable<T>(SessionState sessionState)
      {
         // Stays null when the variable is missing, holds null, is not an array or is empty.
         T[] session = null;
         var psVariable = sessionState.PSVariable.Get(_cloudServersVarName);
         if (psVariable != null && psVariable.Value != null)
         {
            var value = GetValueComingFromPSVariable(psVariable.Value) as System.Array;
            if (value != null && value.Length > 0)
            {
               var servers = new List<T>();
               foreach (var item in value)
               {
                  // Each item is unwrapped again because array elements can themselves be PSObject
                  // wrappers; null items are skipped.
                  var server = (T)GetValueComingFromPSVariable(item);
                  if (server != null)
                  {
                     servers.Add(((VersionedObjectInterop)server).ConvertToVersion<T>());
                  }
               }
               session = servers.ToArray();
            }
         }
         return session;
      }

      public void RemoveServerFromDefaultCloudSeversPSVariable<T>(T server, SessionState sessionState, PSHost host)
      {
         T[] valueFromSession = GetDefaultCloudSeversFromPSVariable<T>(sessionState);
         if (valueFromSession != null)
         {
            List<T> servers = new List<T>(valueFromSession);
            // Remove deletes only the first equal entry, and the variable is rewritten even when
            // nothing matched.
            if (servers.Contains(server))
            {
               servers.Remove(server);
            }
            // Written through the name-based Set, without the AllScope option that the add method
            // applies.
            sessionState.PSVariable.Set(_cloudServersVarName, servers.ToArray());
         }
      }

      public void AddServerToDefaultCloudServersPSVariable<T>(List<T> server, SessionState session, PSHost host)
      {
         List<T> servers = new List<T>();
         
         // Add already existed servers to the list
         T[] valueFromSession = GetDefaultCloudSeversFromPSVariable<T>(session);
         if (valueFromSession != null)
         {
            servers.AddRange(valueFromSession);
         }

         // Remove newly connected servers from existed list
         foreach (T s in server)
         {
            if (servers.Contains(s))
            {
               servers.Remove(s);
            }
         }

         // Add newly connected servers to the list
         foreach (T s in server)
         {
            // Example: existing A, B with new B, C leaves A after the removal loop, then inserting
            // each new server at the front gives C, B, A.
            servers.Insert(0, s);
         }
         SetAllScopePSVariable(session, _cloudServersVarName, servers.ToArray());
      }

      private object GetValueComingFromPSVariable(object obj)
      {
         return obj is PSObject ? ((PSObject)obj).BaseObject : obj;
      }

      private void SetAllScopePSVariable(SessionState session, string variableName, object value)
      {
         // AllScope makes the variable visible in child scopes too.
         session.PSVariable.Set(new PSVariable(variableName, value, ScopedItemOptions.AllScope));
      }
   }
}
