/*
 * Creates, renames and reads custom attribute definitions and their per-object values, and narrows
 * inventory lists to items related to other given items. Each annotation method builds its own
 * CustomFieldManager view over the connection's service content, calls the server, wraps raw
 * server failures with the error service, and then re-reads state to build its return value. Each
 * filter method gathers the managed object references linked to input items from this same
 * connection, reporting and skipping an item whose lookup throws a VimException. It then hands
 * those references to ApplyFilter, a lazy iterator that yields each entity whose id matches one of
 * them by both type and value.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using VimPropertyFilterSpec = EvteTo.Vim.PropertyFilterSpec;

using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;

using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using CustomFieldManager = EvteTo.Vim.CustomFieldsManager;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using PsCommonUtil = EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil;
using EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
#endregion

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class InventoryServiceImpl : InventoryService
   {
      #region "Annotations"
      /// <summary>
      /// Create (declare) a Custom Attribute.
      /// </summary>
      /// <param name="name">The name of the Custom Attribute.</param>
      /// <param name="targetType">A list of inventory object types the Custom Attribute can be used with.</param>
      /// <returns>A list of CustomAttribute components one per specified target type.</returns>
      /// <exception cref="VimException">Raised if an error occurs during
      /// the custom attribute creation.</exception>
      public CustomAttributeInterop[] NewAnnotation(string name, CustomAttributeTargetType[] targetType)
      {
         // Collects one CustomAttributeImpl per definition the server creates; it is returned as
         // an array, and an empty array only if the loop below has no entries.
         var result = new List<CustomAttributeInterop>();

         // Enusure VC API call.
         if (_client.ConnectivityService.IsEsxSession())
            throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_NewAnnotation_VCServerOnly", ErrorCategory.NotSupported, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);

         // Create CustomFieldManager View.
         var cfMgr = new CustomFieldManager(_client.ConnectivityService.ViNetClient, _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

         // Creates a new annotation for the given target type(s).
         if (_client.ConnectivityService.IsApiVersionSupported(2, 5))
         {
            // On API 2.5 and later, a null or empty target list makes one definition with no
            // managed object type, which the server treats as applying to every object type; its
            // target type is left null.
            if (targetType == null || targetType.Length == 0)
            {
               try
               {

                  var newAnnotation = cfMgr.AddCustomFieldDef(name, null, null, null);
                  result.Add(new CustomAttributeImpl(newAnnotation.Key, newAnnotation.Name, null, _client));
               }
               catch (Exception ex)
               {
                  throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_NewAnnotation", ErrorCategory.NotSpecified, ex);
               }
            }
            else
            {
               // Each target type gets its own server definition under the same name. If one call
               // fails, the exception is thrown and the definitions already added in earlier
               // iterations are not removed here.
               foreach (var targetTypeEntry in targetType)
               {
                  // Turns the enum member name, such as "VMHost", into the API managed type name
                  // through ToolkitToApiTypeName.
                  var managedTargetType = ToolkitToApiTypeName(targetTypeEntry.ToString());
                  try
                  {
                     var newAnnotation = cfMgr.AddCustomFieldDef(name, managedTargetType, null, null);
                     // The target type on the result is mapped back from the type the server
                     // reports, not copied from the request.
                     result.Add(new CustomAttributeImpl(newAnnotation.Key, newAnnotation.Name, ApiToToolkitTypeName(newAnnotation.ManagedObjectType), _client));
                  }
                  catch (Exception ex)
                  {
                     throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_NewAnnotation", ErrorCategory.NotSpecified, ex);
                  }
               }
            }
         }
         else
         {
            // Before API 2.5 target types are ignored and a single global definition is made; a
            // failure here is not passed through ConvertRawServerException.
            var newAnnotation = cfMgr.AddCustomFieldDef(name, null, null, null);
            result.Add(new CustomAttributeImpl(newAnnotation.Key, newAnnotation.Name, null, _client));
         }

         return result.ToArray();
      }

      /// <summary>
      /// Convert toolkit type names to managed type.
      /// </summary>
      /// <param name="toolkitTypeName">Type name from toolkit.</param>
      /// <returns>API managed type name.</returns>
      private string ToolkitToApiTypeName(string toolkitTypeName)
      {
         // Builds a type name by putting the toolkit name in place of "VirtualMachine" in the
         // assembly-qualified name of the Inventory VirtualMachine type. For example "Cluster"
         // resolves to the Inventory Cluster type in that same assembly, so only types living
         // beside VirtualMachine can be found.
         var type = Type.GetType(typeof(EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine).AssemblyQualifiedName.Replace("VirtualMachine", toolkitTypeName));
         // The API type name comes from the class info that MoServiceImpl keeps for the resolved
         // type.
         var classInfo = MoServiceImpl.GetClassInfoForType(type);
         return classInfo.TypeName;
      }

      /// <summary>
      /// Convert API managed type name to toolkit.
      /// </summary>
      /// <param name="apiTypeName">API managed type name.</param>
      /// <returns>Toolkit type name.</returns>
      private CustomAttributeTargetType? ApiToToolkitTypeName(string apiTypeName)
      {
         CustomAttributeTargetType? result = null;
         // Names other than the six below fall through and leave the result null. The toolkit uses
         // different names for two of them: "HostSystem" becomes VMHost and
         // "ClusterComputeResource" becomes Cluster.
         switch (apiTypeName)
         {
            case "VirtualMachine": result = CustomAttributeTargetType.VirtualMachine; break;
            case "ResourcePool": result = CustomAttributeTargetType.ResourcePool; break;
            case "Folder": result = CustomAttributeTargetType.Folder; break;
            case "HostSystem": result = CustomAttributeTargetType.VMHost; break;
            case "ClusterComputeResource": result = CustomAttributeTargetType.Cluster; break;
            case "Datacenter": result = CustomAttributeTargetType.Datacenter; break;
         }
         return result;
      }


      /// <summary>
      /// Retrieve attribute definition by key.
      /// </summary>
      /// <param name="key">Attribute Definition key.</param>
      /// <returns>Matching Custom Attribute.</returns>
      private CustomAttributeInterop GetAnnotationByKey(int key)
      {
         // Reads every definition with no name, type or id filters, then picks the one with the
         // given key. Array.Find gives null when no key matches.
         var list = SdkCommonUtil.CollectStreamToArray(GetAnnotation(null, null, null, false));
         return Array.Find(list, obj => obj.Key == key);
      }

      /// <summary>
      /// Rename a Custom Attribute.
      /// </summary>
      /// <param name="customAttribute">An attribute definition object to rename.</param>
      /// <param name="name">The new name of the custom attribute.</param>
      /// <returns>Renamed attribute definition.</returns>
      /// <exception cref="VimException">Raised if an error occurs during
      /// the custom attribute renaming.</exception>
      public CustomAttributeInterop SetAnnotation(CustomAttributeInterop customAttribute, string name)
      {
         // Create CustomFieldManager View
         var cfMgr = new CustomFieldManager(_client.ConnectivityService.ViNetClient, _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

         // The key is read before renaming because a rename leaves the key unchanged, so it can be
         // used afterwards to re-read the definition.
         var key = customAttribute.Key;

         try
         {
            cfMgr.RenameCustomFieldDef(key, name);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_SetAnnotation_ViError", ex);
         }

         // Re-reads the definition from the server so the returned object carries the new name
         // rather than the caller's old copy.
         return GetAnnotationByKey(key);
      }

      /// <summary>
      /// Get all Custom Attribute values a certain inventory object has.
      /// </summary>
      /// <param name="name">The name of the Custom Attributes that are returned. If <c>null</c> or empty all Custom Attributes of the entity will be returned.</param>
      /// <param name="entity">Entity (inventory item) for whom Custom Attributes are searched.</param>
      /// <param name="reportErrorIfNotFound">If true and some of the Custom Attributes in <paramref name="name"/>
      /// are not found for the entity the method throws <see cref="VimException"/> exception.</param>
      /// <returns>List of all Custom Attributes with their values.</returns>
      /// <exception cref="VimException">Raised if an error occurs during
      /// the custom attribute searching.</exception>
      public IEnumerable<AnnotationInterop> GetAnnotationValue(string[] name, InventoryItemInterop entity, bool reportErrorIfNotFound)
      {
         // Starts from every attribute value the entity has; the stream is only read when the
         // caller enumerates it.
         var custom = GetAnnotationValue(entity);

         // Names narrow the stream only when at least one is given; otherwise all values are
         // returned. With reportErrorIfNotFound, a requested name that is missing raises an error
         // while the stream is read.
         if (!SdkCommonUtil.IsEmpty(name))
         {
            custom = PsCommonUtil.FilterStream(custom, "Name", name, reportErrorIfNotFound, true);
         }

         return custom;
      }

      /// <summary>
      /// Get all Custom Attribute values for a certain inventory object.
      /// </summary>
      /// <param name="entity">Entity (inventory item) for whom Custom Attributes are searched.</param>
      private IEnumerable<AnnotationInterop> GetAnnotationValue(InventoryItemInterop entity)
      {
         // Builds the stream of values from the entity through GetAnnotationInteropStream.
         return GetAnnotationInteropStream(entity);
      }

      /// <summary>
      /// Set the value of a Custom Attribute for a certain inventory object.
      /// </summary>
      /// <param name="entity">Entity (inventory item) for whom Custom Attributes are searched.</param>
      /// <param name="name">The name of the Custom Attribute to set. This parameter cannot be empty or <c>null</c>.</param>
      /// <param name="value">The new value of the Custom Attribute.</param>
      /// <returns>List of all Custom Attributes with their values.</returns>
      /// <exception cref="VimException">Raised if an error occurs during the custom attribute creation.</exception>
      public IEnumerable<AnnotationInterop> SetAnnotationValue(InventoryItemInterop entity, string name, string value)
      {
         // Ensure VC API is called.
         if (_client.ConnectivityService.IsEsxSession())
            throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_SetCustomField_CVServerOnly", ErrorCategory.NotSupported, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId);

         // Create CustomFieldManager View
         var cfMgr = new CustomFieldManager(_client.ConnectivityService.ViNetClient, _client.ConnectivityService.ViNetClient.ServiceContent.CustomFieldsManager);

         try
         {
            // Refreshes only the "field" property of the view, so cfMgr.Field holds the server's
            // current list of definitions before it is searched.
            cfMgr.UpdateViewData("field");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_SetAnnotationValue_ViError", ex);
         }

         // Searches in the received list for the key corresponding to the name provided by the user
         var key = -1;
         var customFields = cfMgr.Field;

         // A server with no definitions at all is reported the same way as a name that is not
         // found.
         if (customFields == null)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_SetAnnotationValue_AnnotationNotFound", ErrorCategory.ObjectNotFound, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, name);
         }

         // The managed type of the entity, such as "VirtualMachine", decides which type-specific
         // definitions may be used for it.
         var toReferenceObjectType = InteropHelper.ConvertToMoRef(entity.Id).Type;

         foreach (var customField in customFields)
         {
            if (customField.Name == name)
            {
               // A definition matches if it is global (null type) or made for the entity's own
               // type; the first match in server order wins. For example, with "Owner" defined
               // only for HostSystem, setting "Owner" on a virtual machine finds nothing and
               // throws below.
               if ((customField.ManagedObjectType == null || customField.ManagedObjectType == toReferenceObjectType))
               {
                  key = customField.Key;
                  break;
               }
            }
         }

         // The key stays at -1 when no definition matched by name and type.
         if (key < 0)
         {
            throw ExceptionHelper.CreateClientSideException("Client20_InventoryServiceImpl_SetAnnotationValue_AnnotationNotFound", ErrorCategory.ObjectNotFound, null, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, name);
         }

         try
         {
            // The value is written with the key found above. It goes to the entity's managed
            // object reference, built again from its id.
            cfMgr.SetField(InteropHelper.ConvertToMoRef(entity.Id), key, value);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_InventoryServiceImpl_SetAnnotationValue_ViError", ex);
         }

         // Returns just the attribute that was set. Passing false for reportErrorIfNotFound means
         // a missing value yields an empty stream instead of an error.
         return GetAnnotationValue(new[] { name }, entity, false);
      }
      #endregion

      #region Apply filters

      /// <summary>
      /// Lazily yields each datastore user that uses at least one of the given storage resources,
      /// keeping input order. A user with a null DatastoreIdList is checked by its single
      /// DatastoreId. The break makes sure a user matching several resources is yielded only once.
      /// </summary>
      private IEnumerable<DatastoreUser> ApplyDatastoreFilter(IEnumerable<DatastoreUser> objectList, IList<StorageResourceInterop> storageResourcesList)
      {
         foreach (var dsUser in objectList)
         {
            foreach (
               var storageResource in
                  storageResourcesList.Where(storageResource => (dsUser.DatastoreIdList ?? new[] { dsUser.DatastoreId }).Contains(storageResource.Id)))
            {
               yield return dsUser;
               break;
            }
         }
      }

      /// <summary>
      /// Lazily yields the entities, in their own order, whose id converts to a reference equal in
      /// both Type and Value to some entry in moRefList. Type and Value must both match, so a
      /// reference with the right value but another type, such as a host's parent that is not a
      /// cluster, matches nothing. moRefList is scanned again for every entity, so a list that is
      /// itself lazy would be enumerated many times.
      /// </summary>
      private static IEnumerable<T> ApplyFilter<T>(IEnumerable<ManagedObjectReference> moRefList, IEnumerable<T> entityList) where T : VIObjectInterop
      {
         foreach (var entity in entityList)
         {
            var entityRef = InteropHelper.ConvertToMoRef(entity.Id);

            var currentRef =
               moRefList.FirstOrDefault(
                  item =>
                  item.Type == entityRef.Type &&
                  item.Value == entityRef.Value);

            if (currentRef != null)
               yield return entity;
         }
      }

      /// <summary>
      /// Keeps the resource pools that directly hold at least one of the given VMs. The server is
      /// asked for each VM's "resourcePool" property.
      /// </summary>
      private IEnumerable<ResourcePoolInterop> ApplyVmFilter(IEnumerable<ResourcePoolInterop> poolList, IEnumerable<VirtualMachineInterop> vmList)
      {
         // Keyed by reference value, so that many VMs in the same pool add it only once.
         var tempDictionary = new Dictionary<string, ManagedObjectReference>();
         foreach (var vm in vmList)
         {
            // Skip entities of other connections.
            if (!vm.Client.Equals(_client))
               continue;

            try
            {
               var vmResourcePool =
                  (ManagedObjectReference)_client.MoService.GetMoSingleProperty(
                     InteropHelper.ConvertToMoRef(vm.Id),
                     "resourcePool");
               // A VM whose resourcePool property is null adds nothing.
               if (vmResourcePool != null && !tempDictionary.ContainsKey(vmResourcePool.Value))
               {
                  tempDictionary.Add(vmResourcePool.Value, vmResourcePool);
               }
            }
            catch (VimException ve)
            {
               // Only VimException is caught. It is reported and the loop goes on, so one failing
               // VM does not stop the others being checked. Any other exception ends the whole
               // method.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
            }
         }

         return ApplyFilter(new List<ManagedObjectReference>(tempDictionary.Values), poolList);
      }

      /// <summary>
      /// Lazily yields the hosts whose State is in hostStateList, in source order. A null list
      /// yields no hosts at all rather than all of them, and an empty list does the same.
      /// </summary>
      private static IEnumerable<VMHostInterop> ApplyHostStateFilter(IEnumerable<VMHostInterop> source, IList<VMHostState> hostStateList)
      {
         if (hostStateList == null)
            yield break;
         foreach (var host in source)
         {
            if (hostStateList.Contains(host.State) == false)
               continue;

            yield return host;
         }
      }
      /// <summary>
      /// Keeps the clusters that hold any of the given VMs. This overload takes an array and is
      /// internal, unlike the other ApplyVmFilter overloads.
      /// </summary>
      internal IEnumerable<ClusterInterop> ApplyVmFilter(IEnumerable<ClusterInterop> clusterList, VirtualMachineInterop[] vmList)
      {
         var tempDictionary = new Dictionary<string, ManagedObjectReference>();
         foreach (var vm in vmList)
         {
            if (vm.Client.Equals(_client))
            {
               try
               {
                  var result = GetClusterByVm(vm);
                  if (result != null)
                  {
                     // The first property of the first result is read as a reference. It is kept
                     // only when its type is ClusterComputeResource, so a VM whose value points to
                     // some other type adds no cluster.
                     if (((ManagedObjectReference)result[0].PropSet[0].Val).Type == "ClusterComputeResource")
                     {
                        var mo = (ManagedObjectReference)result[0].PropSet[0].Val;
                        if (!tempDictionary.ContainsKey(mo.Value))
                        {
                           tempDictionary.Add(mo.Value, mo);
                        }
                     }
                  }
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(new List<ManagedObjectReference>(tempDictionary.Values), clusterList);
      }

      private IEnumerable<DatacenterInterop> ApplyVmFilter(IEnumerable<DatacenterInterop> dcList, IList<VirtualMachineInterop> vmList)
      {
         var tempDictionary = new Dictionary<string, ManagedObjectReference>();
         foreach (var vm in vmList)
         {
            if (vm.Client.Equals(_client))
            {
               try
               {
                  // The first returned object is taken as the VM's datacenter and deduplicated by
                  // its reference value.
                  var result = GetDatacenterByVm(vm.Id);
                  if (result != null && !tempDictionary.ContainsKey(result[0].Obj.Value))
                  {
                     tempDictionary.Add(result[0].Obj.Value, result[0].Obj);
                  }
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(new List<ManagedObjectReference>(tempDictionary.Values), dcList);
      }


      private IEnumerable<VMHostInterop> ApplyVmFilter(IEnumerable<VMHostInterop> hostList, IList<VirtualMachineInterop> vmList)
      {
         var tempDictionary = new Dictionary<string, ManagedObjectReference>();
         foreach (var vm in vmList)
         {
            if (vm.Client.Equals(_client))
            {
               try
               {
                  // The host comes from the VM's own VMHostId, so no server call is made. This is
                  // why several VMs on one host are deduplicated by the reference value.
                  var hostRef = InteropHelper.ConvertToMoRef(vm.VMHostId);
                  if (!tempDictionary.ContainsKey(hostRef.Value))
                  {
                     tempDictionary.Add(hostRef.Value, hostRef);
                  }
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(new List<ManagedObjectReference>(tempDictionary.Values), hostList);
      }

      /// <summary>
      /// Keeps the clusters that are the parent of any given host. The server is asked for each
      /// host's "parent" property.
      /// </summary>
      private IEnumerable<ClusterInterop> ApplyHostFilter(IEnumerable<ClusterInterop> clusterList, VMHostInterop[] hostList)
      {
         // A plain list, so duplicates may be added. They do no harm, because ApplyFilter only
         // checks whether some matching entry exists.
         var tempList = new List<ManagedObjectReference>();
         foreach (var host in hostList)
         {
            if (host.Client.Equals(_client))
            {
               try
               {
                  var hostMoRef = InteropHelper.ConvertToMoRef(host.Id);
                  var result = _client.MoService.GetMoPropertyList(
                     hostMoRef,
                     "HostSystem",
                     new[] { "parent" });
                  if (result != null)
                  {
                     tempList.Add((ManagedObjectReference)result[0].PropSet[0].Val);
                  }
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(tempList, clusterList);
      }

      /// <summary>
      /// Keeps the datacenters that contain any of the given clusters. The first object returned by
      /// the traversal query is used for each cluster.
      /// </summary>
      private IEnumerable<DatacenterInterop> ApplyClusterFilter(ClusterInterop[] clusterList, IEnumerable<DatacenterInterop> datacenterList)
      {
         var tempList = new List<ManagedObjectReference>();
         foreach (var cluster in clusterList)
         {
            if (cluster.Client.Equals(_client))
            {
               try
               {
                  var result = GetDatacenterMoByCluster(cluster);
                  // Only VimException is caught around this step, so an empty query result, which
                  // would fail at index 0, is not handled here.
                  tempList.Add(result[0].Obj);
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(tempList, datacenterList);
      }

      /// <summary>
      /// Keeps the datacenters that contain any of the given hosts. The lookup goes through
      /// GetDatacenterMoByVmHost, and the first object it returns is used.
      /// </summary>
      private IEnumerable<DatacenterInterop> ApplyHostFilter(IEnumerable<VMHostInterop> hostList, IEnumerable<DatacenterInterop> datacenterList)
      {
         var tempList = new List<ManagedObjectReference>();

         foreach (var host in hostList)
         {
            if (host.Client.Equals(_client))
            {
               try
               {
                  var result = GetDatacenterMoByVmHost(host);
                  tempList.Add(result[0].Obj);
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(tempList, datacenterList);
      }

      /// <summary>
      /// Keeps the hosts under the given pools, but only where the lookup's first object has type
      /// "ComputeResource". The first reference in its array-valued property is taken as the host.
      /// Pools that yield any other object type add nothing.
      /// </summary>
      private IEnumerable<VMHostInterop> ApplyResourcePoolFilter(IEnumerable<VMHostInterop> hostList, IList<ResourcePoolInterop> poolList)
      {
         var tempDictionary = new Dictionary<string, ManagedObjectReference>();
         foreach (var pool in poolList)
         {
            if (pool.Client.Equals(_client))
            {
               try
               {
                  var result = GetVmHostByResourcePool(pool);
                  if (result != null)
                  {
                     if (result[0].Obj.Type == "ComputeResource")
                     {
                        ManagedObjectReference mo = ((ManagedObjectReference[])result[0].PropSet[0].Val)[0];
                        if (!tempDictionary.ContainsKey(mo.Value))
                        {
                           tempDictionary.Add(mo.Value, mo);
                        }
                     }
                  }
               }
               catch (VimException ve)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ve);
               }
            }
         }

         return ApplyFilter(new List<ManagedObjectReference>(tempDictionary.Values), hostList);
      }

      private ObjectContent[] GetDatacenterMoByCluster(ClusterInterop cluster)
      {
         // This selection spec refers to "folderTraversalSpec" by name. Both traversals below hand
         // off to it, which lets the walk repeat upward through nested parent folders.
         var fSelSpec = new SelectionSpec { Name = "folderTraversalSpec" };
         var tFolder = CreateFolderTraversalSpec();
         tFolder.SelectSet = new[] { fSelSpec };
         // Steps from the cluster to its parent, and from there into the folder traversal.
         var csrSpec = new TraversalSpec()
         {
            Type = "ClusterComputeResource",
            Path = "parent",
            Skip = false,
            SelectSet = new[] { fSelSpec }
         };
         // The cluster is where the walk starts. Skip means the cluster itself is not returned.
         var oSpec = new EvteTo.Vim.ObjectSpec()
         {
            Obj = InteropHelper.ConvertToMoRef(cluster.Id),
            Skip = true,
            SelectSet = new SelectionSpec[] { tFolder, csrSpec }
         };
         // Only Datacenter objects reached by the walk are returned, each with just its name
         // property.
         var dcProp = new PropertySpec()
         {
            All = false,
            PathSet = new[] { "name" },
            Type = "Datacenter"
         };
         var fSpec = new VimPropertyFilterSpec()
         {
            ObjectSet = new[] { oSpec },
            PropSet = new[] { dcProp }
         };
         // Returns whatever the property collector finds. The callers read element 0 of the result
         // as the datacenter.
         return _client.QueryService.RetrieveProperties(new[] { fSpec });
      }
      #endregion
   }
}
