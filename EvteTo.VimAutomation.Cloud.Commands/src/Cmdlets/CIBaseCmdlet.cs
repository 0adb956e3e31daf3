using System;
using System.Collections.Generic;
using System.Reflection;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;

namespace EvteTo.VimAutomation.Cloud.Commands.Cmdlets
{
   /// <summary>
   /// Base class of the cloud server cmdlets: the connections come from the Server parameter or
   /// from the default cloud servers of the session, and the work runs with the cloud client of
   /// each connection.
   /// </summary>
   public abstract class CIBaseCmdlet : BaseCmdlet
   {
      private const string CLOUD_SERVERS_VAR_NAME = "global:DefaultCIServers";
      internal static readonly SessionStateManager _sessionStateManager = new SessionStateManager(CLOUD_SERVERS_VAR_NAME);

      /// <remarks>
      /// Must not return null. Must throw an exception to indicate errors.
      /// </remarks>
      protected override List<VIConnection> TryGetDefaultConnectionList()
      {
         var servers = _sessionStateManager.GetDefaultCloudSeversFromPSVariable<CIServer>(SessionState);
         if (servers == null || servers.Length == 0)
         {
            // Throws the not-connected error, so null is never returned.
            MessageHelper.ThrowNotConnectedError();
         }
         return servers.UpcastList<CIServer, VIConnection>();
      }

      /// <remarks>
      /// Do not throw an exception from this method. Use MessageHelper to report errors instead.
      /// </remarks>
      protected sealed override List<TaskInterop> DoWork(VIConnection connection, List<VIObjectCoreInterop> moList)
      {
         // A null connection gives a null client, which the derived DoWork must handle.
         CIClient client = null;
         if (connection != null)
         {
            client = CIServiceFactory.CICoreService.ClientManager.GetClientByConnectionId(connection.Id);
         }
         return DoWork(client, moList);
      }

      /// <summary>
      /// Actual work done by the cmdlet on one cloud server.
      /// </summary>
      /// <returns>The tasks to wait on, or null.</returns>
      protected abstract List<TaskInterop> DoWork(CIClient client, List<VIObjectCoreInterop> moList);

      /// <summary>
      /// The servers of the public "Server" property of the cmdlet; null when the cmdlet has no
      /// such property, it is not set, or its type is not a connection type.
      /// </summary>
      public override List<VIConnection> ConnectionListFromParameter
      {
         get
         {
            List<VIConnection> connectionListFromParameter = null;

            PropertyInfo serverParameter = GetType().GetProperty("Server");
            if (serverParameter != null)
            {
               object val = serverParameter.GetValue(this, null);
               if (val != null && IsVIConnectionParameter(serverParameter))
               {
                  connectionListFromParameter = new List<VIConnection>(
                     serverParameter.PropertyType.IsArray ?
                        (VIConnection[])val :
                        new[] { (VIConnection)val });
               }
            }
            return connectionListFromParameter;
         }
      }

      private static bool IsVIConnectionParameter(PropertyInfo parameter)
      {
         Type paramType = parameter.PropertyType.IsArray ?
            parameter.PropertyType.GetElementType() :
            parameter.PropertyType;

         return typeof(VIConnection).IsAssignableFrom(paramType);
      }
   }
}
