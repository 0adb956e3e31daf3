/*
 * Lists, creates, updates and removes standard port groups on host virtual switches, and looks up
 * distributed port groups, all through the single client passed to the constructor. A listing
 * request first splits the caller's ids into distinguished-name uids and simple ids, then runs a
 * container-based lookup, and finally narrows the stream lazily by name, id, uid and, when tags
 * are given, by tagged uids. Standard port groups are read from each host's network system and
 * mapped to VirtualPortGroupImpl objects that keep the host id, network system id and switch key.
 * Write operations go to a HostNetworkSystem view built from the stored network system id. Each
 * write then re-reads the group by name so that the caller gets the state the server holds.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System.Collections.Generic;
   using System.Linq;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
   using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Util10Ps;
   using EvteTo.Vim;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
   using ManagedObjectNotFound = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound;

   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      private const int IPv6_DEFAULT_PREFIX_LENGTH = 64;
      private const string MANUAL_IPv6_ADDRESS_TYPE = "manual";
      private const int DEFAULT_NUMBER_OF_PORTS = 64;

      #region Constructors

      /// <summary>
      /// Every server call goes through this client: inventory and tagging, MoService, the
      /// connectivity service's ViNetClient, the query service, and ConnectionId for error
      /// messages.
      /// </summary>
      private readonly Impl.V1.VimClient _client;

      public VirtualNetworkServiceImpl(Impl.V1.VimClient client)
      {
         _client = client;
      }
      #endregion

      #region IVirtualPortGroupService Members

      /// <summary>
      /// When tagList is null or empty, uidList stays null and the untagged result is returned
      /// unchanged. When tags are given but neither standard nor distributed is set, uidList also
      /// stays null, so tags then have no effect.
      /// </summary>
      public IEnumerable<VirtualPortGroupBaseInterop> GetVirtualPortGroup(
         string[] nameList,
         string[] idList,
         List<VIObjectInterop> containerList,
         bool standard,
         bool distributed,
         IList<TagInterop> tagList)
      {
         string[] uidList = null;
         if (!EvteTo.VimAutomation.Sdk.Util10.CommonUtil.IsEmpty(tagList))
         {
            if (standard)
            {
               // For standard groups the ids from the tagging service go straight into the uid
               // list without conversion.
               uidList = _client.InventoryService.TaggingService
                  .GetObjectIdListByTag<VirtualPortGroupInterop>(tagList);
            }
            if (distributed)
            {
               // Distributed groups come back as ids; the filter below compares uids.
               var distributedUidList = _client.InventoryService.TaggingService
                  .GetObjectIdListByTag<DistributedPortGroupInterop>(tagList)
                  .Select(id => _client.MoService.MoRefToUid(InteropHelper.ConvertToMoRef(id), "DistributedPortgroup")).ToArray();
               // With both kinds requested the lists are joined, so uidList ends as the standard
               // uids followed by the converted distributed uids.
               uidList = uidList == null ? distributedUidList : uidList.Concat(distributedUidList).ToArray();
            }
         }

         // The tag filter wraps this stream and adds no query of its own, so it only runs when the
         // caller enumerates the result.
         var vpgs = GetVirtualPortGroup(nameList, idList, containerList, standard, distributed);
         // Tags narrow the result for each requested kind, because the uid list holds the tagged
         // uids of standard and distributed groups as requested.
         // When both kinds are requested, the uid filter runs over the combined stream, so
         // every group must match a tagged uid of its own kind to be kept.
         return uidList == null ? vpgs : vpgs.FilterStream("Uid", uidList, false);
      }

      /// <summary>
      /// Simple ids are used twice: they go to the container lookup and are applied again as an Id
      /// filter afterwards. Uids are only applied afterwards, as a filter.
      /// </summary>
      public IEnumerable<VirtualPortGroupBaseInterop> GetVirtualPortGroup(
         string[] nameList,
         string[] idList,
         List<VIObjectInterop> containerList,
         bool standard,
         bool distributed)
      {
         List<string> uidList;
         List<string> simpleIdList;
         // Both output lists are always created, so a null idList gives two empty lists and the id
         // and uid filters below are skipped.
         SeparateIdList(idList, out uidList, out simpleIdList);

         var portGroup = GetVirtualPortGroup(simpleIdList, containerList, standard, distributed);
         portGroup = FilterStreamByIdName(portGroup, nameList, simpleIdList, uidList);

         return portGroup;
      }


      /// <summary>
      /// The container's runtime type picks the lookup. A null container reaches the datacenter
      /// overload as null, which yields nothing, so the result is an empty stream and not every
      /// host. A switch base that is not a VirtualSwitchInterop matches no branch, and the method
      /// then returns null.
      /// </summary>
      private IEnumerable<VirtualPortGroupInterop> GetStandardPortGroup(VIObjectInterop container)
      {
         IEnumerable<VirtualPortGroupInterop> stream = null;

         if (container == null || container is DatacenterInterop)
         {
            stream = GetVirtualPortGroup(container as DatacenterInterop);
         }
         else if (container is VMHostInterop)
         {
            stream = GetVirtualPortGroup(container as VMHostInterop);
         }
         else if (container is VirtualMachineInterop)
         {
            stream = GetVirtualPortGroup(container as VirtualMachineInterop);
         }
         else if (container is VirtualSwitchBaseInterop && container is VirtualSwitchInterop)
         {
            // A null name is passed, so the switch overload is not narrowed to one port group
            // name.
            stream = GetVirtualPortGroup(container as VirtualSwitchInterop, null);
         }

         return stream;
      }

      /// <summary>
      /// Filters are stacked lazily in the order name, id, uid, and each wraps the stream before
      /// it. The id and uid filters are added only for non-empty lists, while a non-null but empty
      /// nameList still adds a Name filter. A null stream is returned as null.
      /// </summary>
      private static IEnumerable<T> FilterStreamByIdName<T>(
         IEnumerable<T> stream,
         string[] nameList,
         List<string> idList,
         List<string> uidList)
      {
         var streamFiltered = stream;
         if (stream != null)
         {
            // Filter by names
            if (nameList != null)
            {
               streamFiltered = streamFiltered.FilterStream(
                  "Name",
                  nameList,
                  true);
            }

            // Filter by simple ids
            if (idList != null && idList.Count > 0)
            {
               streamFiltered = streamFiltered.FilterStream(
                  "Id",
                  idList,
                  false);
            }

            // Filter by uids
            if (uidList != null && uidList.Count > 0)
            {
               streamFiltered = streamFiltered.FilterStream(
                  "Uid",
                  uidList,
                  true,
                  false);
            }
         }
         return streamFiltered;
      }

      private static void SeparateIdList(IEnumerable<string> mixedIdList, out List<string> uidList, out List<string> idList)
      {
         // Separate the uid-s from the simple ids list.
         idList = new List<string>();
         // Each entry goes to exactly one list, and input order is kept within each list.
         uidList = new List<string>();
         if (mixedIdList != null)
         {
            foreach (var id in mixedIdList)
            {
               if (DistinguishedName.IsDistinguishedName(id))
               {
                  uidList.Add(id);
               }
               else
               {
                  idList.Add(id);
               }
            }
         }
      }

      /// <summary>
      /// Accepts hosts, datacenters, virtual machines and any switch base. Other types are reported
      /// through the error service, and the method returns false instead of throwing. The container
      /// must be non-null, because its runtime type name is put into the message.
      /// </summary>
      private bool TryValidateVirtualPortGroupContainer(VIObjectInterop container)
      {
         if (!(container is VMHostInterop)
             && !(container is DatacenterInterop)
             && !(container is VirtualMachineInterop)
             && !(container is VirtualSwitchBaseInterop))
         {
            // erroneous type of container was passed as argument
            CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
               "Client20_VirtualNetworkServiceImpl_GetVirtualPortGroup_InvalidContainerType",
               VimException.ErrorCategory.InvalidArgument,
               null,
               null,
               typeof(VimException.VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               new object[] { container.GetType().Name }));
            return false;
         }
         return true;
      }


      public IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroup(VMHostInterop vmHost)
      {
         // The network system id and the port group list are fetched as soon as this method runs,
         // because they are arguments, while the mapping to VirtualPortGroupImpl is deferred until
         // enumeration.
         return HostPortGroupListToVirtualPortGroupList(vmHost.Id, GetNetworkSystemIdByHostId(vmHost.Id), GetHostPortGroupList(vmHost.Id));
      }

      /// <summary>
      /// As an iterator, this runs the host query only when the result is enumerated, and it yields
      /// each host's port groups in the order the hosts come back.
      /// </summary>
      private IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroup(DatacenterInterop datacenter)
      {
         if (datacenter == null)
         {
            yield break;
         }

         // Retrieve all vmHosts.
         var hostList = _client.InventoryService.GetVMHost(null, null, new VIContainerInterop[] { datacenter }, true, null, null, null, null);
         foreach (var host in hostList)
         {
            var stream = GetVirtualPortGroup(host);
            foreach (var result in stream)
            {
               yield return result;
            }
         }
      }

      public IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroup(VirtualSwitchInterop virtualSwitch, string name)
      {
         // The switch must be a VirtualSwitchImpl, because the network system id is read from that
         // class. Any other implementation throws InvalidCastException.
         return GetVirtualPortGroup(virtualSwitch.Key, ((VirtualSwitchImpl)virtualSwitch).NetworkSystemId, virtualSwitch.VMHostId, name);
      }

      /// <summary>
      /// The uid holds both keys: the VMHost RDN gives the host id and the VirtualPortGroup RDN
      /// gives the port group key. Only the two needed host properties are fetched, and the group
      /// is then matched by key within config.network.portgroup.
      /// </summary>
      public VirtualPortGroupInterop GetVirtualPortGroup(string uid)
      {
         var hostId = DistinguishedName.GetRdnValue(uid, "VMHost");
         var portGroupKey = DistinguishedName.GetRdnValue(uid, "VirtualPortGroup");

         var hostMoRef = InteropHelper.ConvertToMoRef(hostId);
         var host = new HostSystem(_client.ConnectivityService.ViNetClient, hostMoRef);
         var properties = new [] { "configManager.networkSystem", "config.network.portgroup" };
         try
         {
            host.UpdateViewData(properties);
         }
         catch (EvteTo.Vim.VimException exc)
         {
            // A server fault is rethrown as a wrapped ViError that carries the uid and the port
            // group key.
            throw ExceptionHelper.CreateServerWrapperException(
               "ViCore_VirtualNetworkServiceImpl_GetVirtualPortGroup_ViError",
               VimException.ErrorCategory.InvalidOperation,
               uid,
               exc,
               typeof(VimException.ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               new object[] { portGroupKey });
         }

         var networkSystemId = InteropHelper.ConvertToStringId(host.ConfigManager.NetworkSystem);
         var hostPortGroup = System.Array.Find(host.Config.Network.Portgroup, group => group.Key == portGroupKey);
         if (hostPortGroup == null)
         {
            // A host that loads but has no group with this key raises ObjectNotFound, not a null
            // result.
            throw ExceptionHelper.CreateClientSideException(
               "ViCore_VirtualNetworkServiceImpl_GetVirtualPortGroup_PortGroupNotFound",
               VimException.ErrorCategory.ObjectNotFound,
               uid,
               null,
               typeof(ManagedObjectNotFound),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               new object[] { portGroupKey });
         }

         return HostPortGroupToVirtualPortGroup(hostPortGroup, hostId, networkSystemId);
      }
      #endregion

      #region IVirtualPortGroupBaseActions Members (int)
      public VirtualPortGroupInterop NewVirtualPortGroup(VirtualSwitchInterop virtualSwitch, string name, int? vLanId)
      {
         // The result is read back by name on the same switch, so the returned object carries the
         // key and port list that the server assigned.
         CreatePortGroup(virtualSwitch, name, vLanId);

         var result = GetVirtualPortGroup(virtualSwitch, name).CollectStreamToArray();
         // Call to GetVirtualPortGroup should never return an empty or null array, because vPortGroup was just created.
         return result[0];
      }

      public void RemoveVirtualPortGroup(VirtualPortGroupInterop virtualPortGroup)
      {
         // Removal is by name on the network system recorded in the impl, so the object must be a
         // VirtualPortGroupImpl.
         RemovePortGroup(InteropHelper.ConvertToMoRef(((VirtualPortGroupImpl)virtualPortGroup).NetworkSystemId), virtualPortGroup.Name);
      }

      public VirtualPortGroupInterop SetVirtualPortGroup(VirtualPortGroupInterop virtualPortGroup, string name, int? vLanId)
      {
         // The current state is re-read by the group's present name, and exactly one match is
         // required. Both zero matches and several matches raise ObjectNotFound.
         var vPortGroupList = (GetVirtualPortGroup(virtualPortGroup.VirtualSwitchId, ((VirtualPortGroupImpl)virtualPortGroup).NetworkSystemId, virtualPortGroup.VMHostId, virtualPortGroup.Name)).CollectStreamToArray();
         if (vPortGroupList != null && vPortGroupList.Length == 1)
         {
            virtualPortGroup = vPortGroupList[0];
         }
         else
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VMHostServiceImpl_SetVirtualPortGroup_ObjectNotFound",
               VimException.ErrorCategory.ObjectNotFound,
               null,
               null,
               typeof(VimException.VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               new object[0]);
         }

         // A null or empty name keeps the current name, and a null vLanId keeps the current VLAN.
         // For example, name "" with vLanId 10 keeps the name and sets VLAN 10. The switch name is
         // taken from the port group, because no switch object is passed.
         var hostPortGroupSpec = InitializePortGroupSpec(string.IsNullOrEmpty(name) ? virtualPortGroup.Name : name,
                    null, vLanId.HasValue ? vLanId.Value : virtualPortGroup.VLanId, virtualPortGroup);

         var networkSystemId = ((VirtualPortGroupImpl)virtualPortGroup).NetworkSystemId;
         var networkSystemMoRef = InteropHelper.ConvertToMoRef(networkSystemId);
         var networkSystem = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemMoRef);
         // UpdatePortGroup is keyed by the old name, so a rename works because the spec carries
         // the new name.
         networkSystem.UpdatePortGroup(virtualPortGroup.Name, hostPortGroupSpec);

         // The group is read back under the name it now has, which is the new one if a name was
         // given.
         return GetVirtualPortGroup(virtualPortGroup.VirtualSwitchId, networkSystemId, virtualPortGroup.VMHostId, string.IsNullOrEmpty(name) ? virtualPortGroup.Name : name).CollectStreamToArray()[0];
      }
      #endregion

      #region IVirtualPortGroupBaseActions Members (string)

      /// <summary>
      /// Port groups come from the network system, narrowed by name, and only those whose Vswitch
      /// equals virtualSwitchKey are kept. Each result gets the caller's host id, not a value read
      /// from the group.
      /// </summary>
      public IEnumerable<VirtualPortGroupInterop> GetVirtualPortGroup(string virtualSwitchKey, string networkSystemId, string hostId, string name)
      {
         foreach (var hostPortGroup in GetHostPortGroupList(networkSystemId, name))
         {
            if (hostPortGroup.Vswitch == virtualSwitchKey)
            {
               yield return new VirtualPortGroupImpl(hostPortGroup.Key, HostPortGroupPortToPortGroupPort(hostPortGroup.Port), hostPortGroup.Spec.VlanId, hostPortGroup.Spec.VswitchName, hostPortGroup.Spec.Name, networkSystemId, hostId, hostPortGroup.Vswitch, _client, hostPortGroup);
            }
         }
      }

      /// <summary>
      /// A null list yields an empty stream, and each group is mapped lazily as the caller
      /// enumerates.
      /// </summary>
      private IEnumerable<VirtualPortGroupInterop> HostPortGroupListToVirtualPortGroupList(string hostId, string networkSystemId, IEnumerable<HostPortGroup> hostPortGroupList)
      {
         if (hostPortGroupList != null)
         {
            foreach (HostPortGroup hostPortGroup in hostPortGroupList)
            {
               yield return HostPortGroupToVirtualPortGroup(hostPortGroup, hostId, networkSystemId);
            }
         }
      }

      private VirtualPortGroupInterop HostPortGroupToVirtualPortGroup(HostPortGroup hostPortGroup, string hostId, string networkSystemId)
      {
         VirtualPortGroupInterop virtualPortGroup = null;
         // A null input gives a null result instead of an exception.
         if (hostPortGroup != null)
         {
            virtualPortGroup = new VirtualPortGroupImpl(hostPortGroup.Key, HostPortGroupPortToPortGroupPort(hostPortGroup.Port), hostPortGroup.Spec.VlanId, hostPortGroup.Spec.VswitchName, hostPortGroup.Spec.Name, networkSystemId, hostId, hostPortGroup.Vswitch, _client, hostPortGroup);
         }
         return virtualPortGroup;
      }

      private static PortGroupPortInterop[] HostPortGroupPortToPortGroupPort(IEnumerable<HostPortGroupPort> hostPortGroupPortList)
      {
         var portGroupPortList = new List<PortGroupPortInterop>();
         if (hostPortGroupPortList != null)
         {
            foreach (var portGroupPort in hostPortGroupPortList)
            {
               portGroupPortList.Add(new PortGroupPortImpl(portGroupPort.Key, portGroupPort.Type, portGroupPort.Mac));
            }
         }

         // Both a null input and an empty input give null, not an empty array, so a group with no
         // ports exposes a null port list.
         if (portGroupPortList.Count == 0)
         {
            return null;
         }

         return (portGroupPortList.ToArray());
      }

      private void CreatePortGroup(VirtualSwitchInterop virtualSwitch, string name, int? vLanId)
      {
         // With no existing group passed, the switch supplies the switch name, and a null vLanId
         // becomes VLAN 0.
         var hostPortGroupSpec = InitializePortGroupSpec(name, virtualSwitch, vLanId, null);
             
         var networkSystemMoRef = InteropHelper.ConvertToMoRef(((VirtualSwitchImpl)virtualSwitch).NetworkSystemId);
         var networkSystem = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemMoRef);
         networkSystem.AddPortGroup(hostPortGroupSpec);
      }

      /// <summary>
      /// Name falls back to portGroup.Name when null. The switch name comes from virtualSwitch if
      /// given, otherwise from the port group. VLAN comes from vLanId, then from the port group,
      /// then 0. So a caller must pass a port group whenever the name or the switch is null. For
      /// example, Create(switch, "pg", null) gives name "pg" and VlanId 0.
      /// </summary>
      private static HostPortGroupSpec InitializePortGroupSpec(string name, VirtualSwitchInterop virtualSwitch, int? vLanId, VirtualPortGroupInterop portGroup)
      {
         var hostPortGroupSpec = new HostPortGroupSpec();
         hostPortGroupSpec.Name = name ?? portGroup.Name;
         hostPortGroupSpec.VswitchName = virtualSwitch != null ? virtualSwitch.Name : portGroup.VirtualSwitchName;
         if (vLanId.HasValue)
         {
            hostPortGroupSpec.VlanId = vLanId.Value;
         }
         else if (portGroup != null)
         {
            hostPortGroupSpec.VlanId = portGroup.VLanId;
         }
         else
         {
            hostPortGroupSpec.VlanId = 0;
         }

         // Each spec gets a new empty HostNetworkPolicy, and nothing is copied over from the
         // current group's policy.
         hostPortGroupSpec.Policy = new HostNetworkPolicy();

         return (hostPortGroupSpec);
      }

      private void RemovePortGroup(ManagedObjectReference networkSystemRef, string name)
      {
         var networkSystem = new HostNetworkSystem(_client.ConnectivityService.ViNetClient, networkSystemRef);
         networkSystem.RemovePortGroup(name);
      }
      #endregion

      #region IDistributedPortGroupService Members

      private IEnumerable<DistributedPortGroupInterop> GetDistributedPortgroupByIdList(string[] idList)
      {
         // Ids that resolve to null are skipped, so the output can be shorter than idList. idList
         // must be non-null, because foreach over null throws.
         foreach (var id in idList)
         {
            var distributedPortgroup = GetDistributedPortgroupById(id);
            if (distributedPortgroup != null)
            {
               yield return distributedPortgroup;
            }
         }
      }

      public DistributedPortGroupInterop GetDistributedPortgroupById(string id)
      {
         // The API version is checked against 4.0 before any query is built.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         DistributedPortGroupInterop result = null;

         var propertyFilterSpec = GetDistributedPortgroupByIdFilterSpec(id);
         // Only the first match is used, and an empty or null result gives null.
         var dpgArray = GetDistributedPortgroup(propertyFilterSpec, true).CollectStreamToArray();
         if (dpgArray != null && dpgArray.Length > 0)
         {
            result = dpgArray[0];
         }

         return result;
      }

      /// <summary>
      /// Looks up any network object by id. When the server returns exactly one object whose type
      /// names a distributed port group (compared case-insensitively), the result is a one-item
      /// array from the distributed lookup, and that item is null if the lookup finds nothing. Any
      /// other network is treated as a standard port group. Any other content count returns null.
      /// </summary>
      public IEnumerable<VirtualPortGroupBaseInterop> GetVirtualPortgroupBaseByNetworkId(string id)
      {
         IEnumerable<VirtualPortGroupBaseInterop> result;

         var propertyFilterSpec = GetNetworkByIdFilterSpec(id);
         var contents = _client.QueryService.RetrieveProperties(new[] { propertyFilterSpec });

         if (contents != null && contents.Length == 1)
         {
            if (DistributedPortGroupImpl.ClassInfo.TypeName.Equals(contents[0].Obj.Type, System.StringComparison.OrdinalIgnoreCase))
            {
               result = new[] { GetDistributedPortgroupById(InteropHelper.ConvertToStringId(contents[0].Obj)) };
            }
            else
            {
               var network = new Network(_client.ConnectivityService.ViNetClient, contents[0].Obj);
               network.SetViewData(contents[0], null);

               var hostObjList = new List<VIObjectInterop>();

               // Builds a minimal VMHost object from a uid for each host that sees this network,
               // so the standard lookup can use those hosts as containers.
               foreach (var host in network.Host)
               {
                  var hostId = InteropHelper.ConvertToStringId(host);
                  var vmhostUid = DistinguishedName.AppendRdn(_client.ConnectionId, "VMHost", hostId);
                  hostObjList.Add(new VMHostImpl(vmhostUid));
               }

               // Standard port groups share the network's name, so filtering by that name across
               // the hosts that see the network finds them. Distributed groups are excluded.
               result = GetVirtualPortGroup(new string[] { network.Name }, null, hostObjList, true, false);
            }
         }
         else
         {
            result = null;
         }

         return result;
      }

      /// <summary>
      /// The filter fetches every property of this single object, and with Skip false the object
      /// itself is included in the results.
      /// </summary>
      private PropertyFilterSpec GetNetworkByIdFilterSpec(string id)
      {
         var moref = InteropHelper.ConvertToMoRef(id);

         var result = new PropertyFilterSpec();
         var propertySpec = new PropertySpec
         {
            Type = moref.Type,
            All = true
         };
         var objectSpec = new ObjectSpec
         {
            Skip = false,
            Obj = moref
         };

         result.PropSet = new[] { propertySpec };
         result.ObjectSet = new[] { objectSpec };
         return result;
      }

      private IEnumerable<DistributedPortGroupInterop> GetDistributedPortgroup(VIObjectInterop container)
      {
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         var moref = container != null ? InteropHelper.ConvertToMoRef(container.Id) : null;

         PropertyFilterSpec propertyFilterSpec;
         // A distributed switch container selects the filter scoped to that switch. Any other
         // container, or none (moref null), uses the general distributed network filter.
         if (moref != null && container is DistributedSwitchInterop)
         {
            propertyFilterSpec = GetDistributedPortgroupByDvSwitchIdFilterSpec(moref);
         }
         else
         {
            propertyFilterSpec = GetDvNetworkFilterSpec(moref, true);
         }

         // Datacenter data is extracted only for a container that is neither null nor a
         // datacenter. For example, a VMHost gives true, and both a Datacenter and null give
         // false.
         var extractDatacenterData = container != null && !(container is DatacenterInterop);
         return GetDistributedPortgroup(propertyFilterSpec, extractDatacenterData);
      }

      /// <summary>
      /// Maps each network moref string to the moref string of the datacenter that lists it. A null
      /// content list gives an empty dictionary.
      /// </summary>
      private Dictionary<string, string> ExtractDatacenterNetworkFromContentList(IEnumerable<ObjectContent> contentList)
      {
         var datacenterNetworkList = new Dictionary<string, string>();
         if (contentList != null)
         {
            foreach (var dcMo in contentList)
            {
               ExtractDatacenterNetworkFromContent(datacenterNetworkList, dcMo);
            }
         }
         return datacenterNetworkList;
      }

      private static void ExtractDatacenterNetworkFromContent(Dictionary<string, string> datacenterNetworkList, ObjectContent objectContent)
      {
         // Only Datacenter contents are read, with a case-sensitive type compare, and every other
         // object type is ignored.
         if (objectContent.Obj.Type == DatacenterImpl.ClassInfo.TypeName)
         {
            var propertiesDictionary = MoGetterHelper.ExtractProperties(objectContent.PropSet);

            if (propertiesDictionary.ContainsKey("network"))
            {
               var networkList = (ManagedObjectReference[])propertiesDictionary["network"];
               foreach (var network in networkList)
               {
                  // The indexer overwrites, so if two datacenters list the same network, the last
                  // one read wins.
                  datacenterNetworkList[network.ToString()] = objectContent.Obj.ToString();
               }
            }
         }
      }
      #endregion

      #region private helpers
      public DistributedPortGroupPortBinding GetPortBindingFromDistributedPortGroupType(
         DistributedVirtualPortgroupPortgroupType portgroupType)
      {
         // earlyBinding maps to Static, lateBinding maps to Dynamic and ephemeral maps to
         // Ephemeral. Any other value also maps to Static.
         switch (portgroupType)
         {
            case DistributedVirtualPortgroupPortgroupType.earlyBinding:
               return DistributedPortGroupPortBinding.Static;
            case DistributedVirtualPortgroupPortgroupType.lateBinding:
               return DistributedPortGroupPortBinding.Dynamic;
            case DistributedVirtualPortgroupPortgroupType.ephemeral:
               return DistributedPortGroupPortBinding.Ephemeral;
            default:
               return DistributedPortGroupPortBinding.Static;
         }
      }
      #endregion
   }
}
