using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// Reads and sets the default VI servers of a PowerShell session: the session variable
   /// global:DefaultVIServers, most recently connected first.
   /// </summary>
   public static class SessionStateManager
   {
      public const string DefaultVIServersVariableName = "global:DefaultVIServers";

      /// <summary>
      /// The default servers of the session; null when the variable is missing or empty.
      /// </summary>
      public static VIServer[] GetDefaultVISeversFromPSVariable(SessionState sessionState)
      {
         var variable = sessionState.PSVariable.Get(DefaultVIServersVariableName);
         if (variable == null || variable.Value == null)
         {
            return null;
         }
         var servers = new List<VIServer>();
         var value = Unwrap(variable.Value);
         var array = value as Array;
         foreach (var item in array ?? new[] { value })
         {
            var server = Unwrap(item);
            var versioned = server as VersionedObjectInterop;
            if (versioned != null && versioned.IsConvertableTo(typeof(VIServer)))
            {
               servers.Add(versioned.ConvertToVersion<VIServer>());
            }
            else if (server is VIServer)
            {
               servers.Add((VIServer)server);
            }
         }
         return servers.Count > 0 ? servers.ToArray() : null;
      }

      /// <summary>
      /// Makes servers the default servers of the session, the first of them also the default server.
      /// </summary>
      public static void SetDefaultVIServers(SessionState sessionState, VIServer[] servers, string defaultServerVariableName)
      {
         sessionState.PSVariable.Set(new PSVariable(DefaultVIServersVariableName, servers, ScopedItemOptions.AllScope));
         sessionState.PSVariable.Set(new PSVariable("global:" + defaultServerVariableName, servers.Length > 0 ? servers[0] : null, ScopedItemOptions.AllScope));
      }

      private static object Unwrap(object value)
      {
         var psObject = value as PSObject;
         return psObject != null ? psObject.BaseObject : value;
      }
   }
}
