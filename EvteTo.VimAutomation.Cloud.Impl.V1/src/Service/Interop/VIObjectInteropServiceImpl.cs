/*
 * Turns cloud-side object references into vSphere inventory objects such as datastores, resource
 * pools, virtual machines, port groups and switches. Each public method keeps only the references
 * of one type string, groups them by server href with GetServerToRefMap, then lets GetViObjects
 * walk the groups, obtain the client for each server and run a retrieval delegate on the ids built
 * by GetIds. When a server's client cannot be obtained, the error is converted and handed to the
 * error service, and that server is skipped. Results are lazy iterator streams, so no server
 * lookup or retrieval happens until the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using CoreServiceFactory = EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory;
using Datastore = EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.Datastore;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Interop
{
   internal class VIObjectInteropServiceImpl : BaseServiceImpl
   {
        public VIObjectInteropServiceImpl(CIClientImpl client)
            : base(client)
        {
        }

        /// <summary>
        /// Iterator that yields one server group at a time: it builds the ids, obtains the client,
        /// then streams the delegate's results wrapped in ErrorHandledStream before moving to the
        /// next server. Because it uses yield, client lookups and error reporting happen during
        /// enumeration, not when the public method is called.
        /// </summary>
        private IEnumerable<T> GetViObjects<T>(Dictionary<String,
                KeyValuePair<VimServer, List<VimObjectRef>>> mapServerObjects,
            ViObjectRetrival<T> retrieveObjects)
        {
            foreach (var serverVimObjectsLookup in mapServerObjects)
            {
                VimServer vimServer = serverVimObjectsLookup.Value.Key;
                // Each id is the mapped vim type name and the MoRef joined by a hyphen; for
                // example, a mapped type "T" and MoRef "m-7" give "T-m-7".
                List<String> ids = GetIds(serverVimObjectsLookup.Value.Value);

                VIAutomation viClient;
                try
                {
                    viClient = InteropUtil.GetViClient(vimServer);
                }
                catch (Exception ex)
                {
                    // The same message key is used no matter which object type is being retrieved.
                    var cloudException = ExceptionUtil.ConvertException(ex,
                     "CloudImpl_VIObjectInteropServiceImpl_GetDatastore_Error", Client.ConnectionId);
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(cloudException);
                    // Skipping rather than rethrowing lets objects from the remaining servers
                    // still be yielded.
                    continue;
                }

                foreach (var vimObject in new Sdk.Util10.ErrorHandling.ErrorHandledStream<T>(retrieveObjects(viClient, ids)))
                {
                    yield return vimObject;
                }
            }
        }

        /// <summary>
        /// Groups matching references by the href of their server, pairing each group with the
        /// server view fetched for it. References of other types are dropped, and duplicates are
        /// kept, so a repeated reference yields a repeated id.
        /// </summary>
        private Dictionary<String, KeyValuePair<VimServer, List<VimObjectRef>>> GetServerToRefMap(
            IEnumerable<VimObjectRef> references, String vimObjectType)
        {
            var mapServerObjects = new Dictionary<String, KeyValuePair<VimServer, List<VimObjectRef>>>();
            foreach (var reference in references)
            {
                // The comparison ignores case, so a reference typed "datastore" still matches
                // "DATASTORE".
                if (!vimObjectType.Equals(reference.VimObjectType, StringComparison.OrdinalIgnoreCase)) continue;

                KeyValuePair<VimServer, List<VimObjectRef>> keyValuePair;
                // The server view is fetched only on the first reference of each href; later
                // references reuse the stored pair.
                if (!mapServerObjects.TryGetValue(reference.VimServerRef.Href, out keyValuePair))
                {
                    var vimServer = Client.ConnectivityService.ViewClient.GetView<VimServer>(
                        reference.VimServerRef.Href);
                        keyValuePair = new KeyValuePair<VimServer, List<VimObjectRef>>(vimServer,
                            new List<VimObjectRef>());
                        mapServerObjects.Add(reference.VimServerRef.Href, keyValuePair);
                }
                // KeyValuePair is a struct copy, but its Value is the same list object held in the
                // dictionary, so this add updates the stored group.
                keyValuePair.Value.Add(reference);
            }

            return mapServerObjects;
        }

        public IEnumerable<Datastore> GetDatastore(VimObjectRef[] references)
        {
            var mapServerObjects = GetServerToRefMap(references, "DATASTORE");

            // The delegate returns the interop type, and UpcastStream exposes the stream as the
            // public Datastore type.
            return Sdk.Util10.CommonUtil.UpcastStream<DatastoreInterop, Datastore>(
                GetViObjects(mapServerObjects,
                             delegate(VIAutomation client, List<string> ids)
                                 {
                                     // The ids go in the third argument, with the other filters
                                     // left null and the flag false.
                                     return client.StorageService.GetDatastoreStream(
                                         null, null, ids.ToArray(), false);
                                 }));
        }

        public IEnumerable<ResourcePool> GetResourcePool(VimObjectRef[] references)
        {
            var mapServerObjects = GetServerToRefMap(references, "RESOURCE_POOL");

            return Sdk.Util10.CommonUtil.UpcastStream<ResourcePoolInterop, ResourcePool>(GetViObjects(
                mapServerObjects, delegate(VIAutomation client, List<string> ids)
                                      {
                                          // Here the ids are the first argument, unlike the
                                          // datastore call.
                                          return client.InventoryService.GetResourcePoolStream(
                                              ids.ToArray(), null, null, false, null);
                                      }));
        }

        public IEnumerable<VirtualMachine> GetVirtualMachine(VimObjectRef[] references)
        {
            var mapServerObjects = GetServerToRefMap(references, "VIRTUAL_MACHINE");

            return Sdk.Util10.CommonUtil.UpcastStream<VirtualMachineInterop, VirtualMachine>(
                GetViObjects(mapServerObjects, delegate(VIAutomation client, List<string> ids)
                                                   {
                                                       // The ids are the first argument, with every other
                                                       // filter null or false.
                                                       return client.InventoryService.GetVM(ids.ToArray(), null,
                                                                                            null, null, false, null, null);
                                                   }));
        }

        /// <summary>
        /// Runs two passes over the same references, NETWORK then DV_PORTGROUP, so the list must be
        /// enumerable twice. The second map is only built after the first stream has been fully
        /// enumerated.
        /// </summary>
        public IEnumerable<VirtualPortGroupBase> GetVirtualPortGroup(IList<VimObjectRef> references)
        {
            //call the api to retrieve the network first
            var referenceMap = GetServerToRefMap(references, "NETWORK");

            var stream = GetVirtualPortGroupByNetwork(referenceMap);
            foreach (var element in stream)
            {
                yield return element;
            }

            // A reference whose type is neither NETWORK nor DV_PORTGROUP is ignored by both
            // passes.
            referenceMap = GetServerToRefMap(references, "DV_PORTGROUP");

            var viStream = GetDistributedPortgroup(referenceMap);
            foreach (var element in viStream)
            {
                yield return element;
            }
        }

        private IEnumerable<VirtualPortGroupBase> GetVirtualPortGroupByNetwork(
            Dictionary<String, KeyValuePair<VimServer, List<VimObjectRef>>> serverToRefMap)
        {
            return GetViObjects<VirtualPortGroupBase>(serverToRefMap, GetVirtualPortGroupByIds);
        }

        private static IEnumerable<VirtualPortGroupBase> GetVirtualPortGroupByIds(VIAutomation viClient,
                                                                                  List<String> ids)
        {
            foreach (var id in ids)
            {
                // One network id can map to several port groups, and all of them are flattened
                // into the output.
                IEnumerable<VirtualPortGroupBaseInterop> portGroups = viClient.VirtualNetworkService.GetVirtualPortgroupBaseByNetworkId(id);
                foreach (var element in portGroups)
                {
                    yield return element;
                }
            }
        }

        private IEnumerable<VirtualPortGroupBase> GetDistributedPortgroup(
            Dictionary<String, KeyValuePair<VimServer, List<VimObjectRef>>> serverToRefMap)
        {
            return GetViObjects<VirtualPortGroupBase>(serverToRefMap, GetDvPortGroupByIds);
        }

        private static IEnumerable<VirtualPortGroupBase> GetDvPortGroupByIds(VIAutomation viClient,
                                                                             List<String> ids)
        {
            foreach (var id in ids)
            {
                // One result per id, in the order of the ids.
                yield return viClient.VirtualNetworkService.GetDistributedPortgroupById(id);
            }
        }
        
        /// <summary>
        /// Returns the core switch type directly, with no upcast step, because the delegate already
        /// yields VirtualSwitchBase.
        /// </summary>
        public IEnumerable<VirtualSwitchBase> GetVirtualSwitch(VimObjectRef[] references)
        {
            var mapServerObjects = GetServerToRefMap(references, "DV_SWITCH");
            return GetViObjects<VirtualSwitchBase>(mapServerObjects, GetVirtualSwitchByIds);            
        }

        private static IEnumerable<VirtualSwitchBase> GetVirtualSwitchByIds(VIAutomation viClient,
                                                                            List<String> ids)
        {
            foreach (var id in ids)
            {
                yield return viClient.VirtualNetworkService.GetDistributedSwitchById(id);
            }
        }

        /// <summary>
        /// Same two-pass order as GetVirtualPortGroup, but the objects come from the distributed
        /// switch service instead of the core networking service.
        /// </summary>
        public IEnumerable<Vds.Interop.V1.VDPortgroupInterop> GetVDPortgroup(IList<VimObjectRef> references)
        {
            var serverToRefMap = GetServerToRefMap(references, "NETWORK");
            var stream = GetViObjects<Vds.Interop.V1.VDPortgroupInterop>(serverToRefMap, GetVDPortgroupByNetworkId);
            foreach (var vdPortgroup in stream)
            {
                yield return vdPortgroup;
            }

            serverToRefMap = GetServerToRefMap(references, "DV_PORTGROUP");
            // Reuses the variable; the first stream has already been consumed by the loop above.
            stream = GetViObjects<Vds.Interop.V1.VDPortgroupInterop>(serverToRefMap, GetVDPortgroupById);
            foreach (var vdPortgroup in stream)
            {
                yield return vdPortgroup;
            }
        }

        private IEnumerable<Vds.Interop.V1.VDPortgroupInterop> GetVDPortgroupByNetworkId(
            VIAutomation client,
            List<string> ids)
        {
            // The distributed switch client is found by the core client's connection id, so both
            // must belong to the same server connection.
            var vimClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(client.ConnectionId);
            return vimClient.VDPortgroupService.GetVDPortgroupByNetworkId(ids.ToArray());
        }

        private IEnumerable<Vds.Interop.V1.VDPortgroupInterop> GetVDPortgroupById(VIAutomation client, List<string> ids)
        {
            var vimClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(client.ConnectionId);
            // Unlike the network variant, these ids are treated as port group ids rather than
            // network ids.
            return vimClient.VDPortgroupService.GetVDPortgroup(ids.ToArray());
        }

        public IEnumerable<Vds.Interop.V1.VDSwitchInterop> GetVDSwitch(VimObjectRef[] references)
        {
            var serverToRefMap = GetServerToRefMap(references, "DV_SWITCH");
            return GetViObjects<Vds.Interop.V1.VDSwitchInterop>(serverToRefMap, GetVDSwitchByIds);
        }

        private IEnumerable<Vds.Interop.V1.VDSwitchInterop> GetVDSwitchByIds(VIAutomation viclient, List<string> ids)
        {
            var vimClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(viclient.ConnectionId);
            // The id list is passed as is, not converted to an array like the other calls.
            return vimClient.VDSwitchService.GetVDSwitchById(ids);
        }

        /// <summary>
        /// Signature every retrieval step shares: a connected client and the ids of the references
        /// grouped under that client's server.
        /// </summary>
        private delegate IEnumerable<T> ViObjectRetrival<T>(VIAutomation viClient, List<string> ids);

        private static String GetId(VimObjectRef vimObjectRef)
        {
           // The cloud type name is translated through InteropUtil.CloudRefTypeToVimType before
           // being joined to the MoRef.
           return String.Format("{0}-{1}", InteropUtil.CloudRefTypeToVimType[vimObjectRef.VimObjectType], vimObjectRef.MoRef);
        }
        
        /// <summary>
        /// Ids are built in the same order as the references were added to the group.
        /// </summary>
        private static List<string> GetIds(IEnumerable<VimObjectRef> vimObjectRefs)
        {
            var ids = new List<string>();
            foreach (var vimObjectRef in vimObjectRefs)
            {
                ids.Add(GetId(vimObjectRef));
            }
            return ids;
        }
    }
}
