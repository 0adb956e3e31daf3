/*
 * Lists the hosts that hold the high-availability coordinating role in a cluster, picking the
 * lookup by server API version. From 5.0 on, it asks the server for host views under the cluster
 * whose HA state equals master. Older servers give a list of primary host names instead, so every
 * host in the cluster is fetched and kept when its network host name is in that list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using EvteTo.Vim;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1;
using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
using Impl = EvteTo.VimAutomation.ViCore.Impl.V1;
using Types = EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class InventoryServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.InventoryService
   {
      public enum VMContainerType { Parent, Datastore };

      /// <summary>
      /// This is an iterator, so no server call runs until the caller enumerates the result.
      /// </summary>
      private IEnumerable<VMHost> GetClusterPrimaryHosts(ClusterInterop cluster)
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         // Both branches use this wrapper: the newer one as the search root, the older one to
         // query HA runtime info.
         var clusterMoRef = new ClusterComputeResource(viNetClient, InteropHelper.ConvertToMoRef(cluster.Id));
         if (_client.ConnectivityService.IsApiVersionSupported(5, 0))
         {
            NameValueCollection filter = new NameValueCollection();
            // The value is anchored with ^ and $ so only an exact state match qualifies.
            filter.Add("runtime.dasHostState.state", "^" + ClusterDasFdmAvailabilityState.master + "$");

            var reachableHosts = _client.ConnectivityService.ViNetClient.FindEntityViews(
               typeof(HostSystem),
               clusterMoRef.MoRef,
               filter,
               new[] { "runtime.dasHostState.state" });

            if(reachableHosts != null)
            {
               foreach (var vmHost in reachableHosts)
               {
                  // Each result becomes a VMHostImpl built only from its UID, since only the state
                  // property was requested.
                  var hostUid = _client.MoService.GetUid(vmHost.MoRef);
                  var vHost = new Inventory.VMHostImpl(hostUid);
                  yield return vHost;
               }
            }
         }
         else
         {
            // If DasHostInfo is a different type, this cast throws InvalidCastException. A null
            // value passes through and is handled below.
            var clusterDasConfigInfo = (ClusterDasAamHostInfo)clusterMoRef.RetrieveDasAdvancedRuntimeInfo().DasHostInfo;

            if(clusterDasConfigInfo != null && clusterDasConfigInfo.PrimaryHosts != null)
            {
               var primaryHosts = new List<string>(clusterDasConfigInfo.PrimaryHosts);

               foreach(var vmHost in GetVMHostStream(null, // names
                                                     null, // ids
                                                     new VIContainerInterop[] { cluster }, // containers
                                                     true,
                                                     (IList<Interop.V1.DatastoreManagement.StorageResourceInterop>)null, // storage
                                                     null, // states
                                                     null, // resource pools
                                                     null)) // vms
               {
                  // This makes one network lookup per cluster host.
                  var vmHostNetwork = _client.VirtualNetworkService.GetVmHostNetwork(vmHost);

                  // Matching is exact, case-sensitive string equality against the reported host
                  // name.
                  if(primaryHosts.Contains(vmHostNetwork.HostName))
                  {
                     yield return vmHost;
                  }
               }
            }
         }
      }
   }
}
