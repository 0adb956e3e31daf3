using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// Reads the VI server side of cloud objects that mirror VI server objects. The views know no
   /// VI server connection, so the layer that holds those connections sets
   /// <see cref="ViewByRefResolver"/>. The VI server clients are those of the open VI server
   /// connections (<see cref="GetViClient"/>).
   /// </summary>
   public static class InteropUtil
   {
      /// <summary>
      /// The managed object type of the VI server for each object type that the cloud server
      /// writes in a VI object reference (<see cref="VimObjectRef.VimObjectType"/>). The VI
      /// server object ids are the managed object type, a dash and the managed object reference.
      /// </summary>
      public static readonly Dictionary<string, string> CloudRefTypeToVimType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
      {
         { "DATASTORE", "Datastore" },
         { "RESOURCE_POOL", "ResourcePool" },
         { "VIRTUAL_MACHINE", "VirtualMachine" },
         { "NETWORK", "Network" },
         { "DV_PORTGROUP", "DistributedVirtualPortgroup" },
         { "DV_SWITCH", "EvtetoDistributedVirtualSwitch" },
      };

      /// <summary>
      /// Returns the client of the open VI server connection to the VI server that the cloud
      /// server registered as <paramref name="vimServer"/>: the connection whose server instance
      /// uuid is the uuid of the registration, else the connection to the host of its url.
      /// </summary>
      /// <param name="vimServer">The VI server as the cloud server registered it.</param>
      /// <returns>The client of the connection to that VI server.</returns>
      /// <exception cref="CloudException">No connection to that VI server is open.</exception>
      public static VIAutomation GetViClient(VimServer vimServer)
      {
         if (vimServer == null)
         {
            throw new ArgumentNullException("vimServer");
         }
         string host = null;
         Uri url;
         if (!String.IsNullOrEmpty(vimServer.Url) && Uri.TryCreate(vimServer.Url, UriKind.Absolute, out url))
         {
            host = url.Host;
         }

         List<VIAutomation> clients = ViCoreServiceFactory.ViCoreService.ClientManager.ClientList;
         VIAutomation hostMatch = null;
         foreach (VIAutomation client in clients)
         {
            if (client == null || client.ConnectivityService == null || !client.ConnectivityService.IsConnected)
            {
               continue;
            }
            if (!String.IsNullOrEmpty(vimServer.Uuid) &&
                String.Equals(client.ConnectivityService.InstanceUuid, vimServer.Uuid, StringComparison.OrdinalIgnoreCase))
            {
               return client;
            }
            if (hostMatch == null && host != null &&
                String.Equals(client.ConnectivityService.ServerAddress, host, StringComparison.OrdinalIgnoreCase))
            {
               hostMatch = client;
            }
         }
         if (hostMatch != null)
         {
            return hostMatch;
         }
         throw new CloudException(
            String.Format(Resources.Strings.Views_InteropUtil_GetViClient_NotConnected, vimServer.Name, vimServer.Url));
      }

      /// <summary>
      /// Returns the VI server view of the object a reference points at, with the requested
      /// properties: arguments are the reference, the client of the cloud server and the property
      /// names.
      /// </summary>
      public static Func<VimObjectRef, CloudClient, string[], object> ViewByRefResolver { get; set; }

      /// <summary>
      /// Returns the VI server view of the object <paramref name="vimObjectRef"/> points at.
      /// </summary>
      /// <param name="vimObjectRef">The reference to the VI server object.</param>
      /// <param name="client">The client of the cloud server the reference comes from.</param>
      /// <param name="properties">The properties to read, or null for all.</param>
      /// <returns>The view of the VI server object.</returns>
      /// <exception cref="InvalidOperationException">No resolver is set.</exception>
      public static object GetViewByRef(VimObjectRef vimObjectRef, CloudClient client, string[] properties)
      {
         if (vimObjectRef == null)
         {
            throw new ArgumentNullException("vimObjectRef");
         }
         Func<VimObjectRef, CloudClient, string[], object> resolver = ViewByRefResolver;
         if (resolver == null)
         {
            throw new InvalidOperationException(
               String.Format(Resources.Strings.Views_InteropUtil_GetViewByRef_NoResolver, vimObjectRef.MoRef));
         }
         return resolver(vimObjectRef, client, properties);
      }
   }
}
