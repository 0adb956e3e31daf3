/*
 * Streams inventory entities that match given criteria: HA primary hosts of clusters, datastore
 * users tied to given storage resources, entities matching managed object references, hosts in
 * given states, datastores by id or name, and the annotations of one item. Most methods are
 * iterators that yield each match as it is found, so their server calls and error reporting run
 * only while the caller enumerates. Cluster, datastore-cluster and annotation lookups go through
 * the client's MoService. Failed lookups and non-HA clusters are passed to the core error service.
 * The only instance state these methods touch is _client.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.Vim;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class InventoryServiceImpl : InventoryService
   {
      /// <summary>
      /// With null clusters, asks the server for every HA-enabled cluster and yields each one's
      /// primary hosts. Otherwise it looks up each given cluster, reports a client-side
      /// InvalidArgument error for any that is not HA-enabled, and skips it.
      /// </summary>
      public virtual IEnumerable<VMHost> GetHAPrimaryVMHostStream(ClusterInterop[] clusters)
      {
         // The cluster parameter is an array of cluster objects

         if (clusters == null)
         {
            // Get the Stream of HA enabled clusters at first
            var requiredProperties = new Dictionary<string, string>();
            // Only clusters whose dasConfig.enabled is true are requested, which is why this
            // branch runs no HA check of its own.
            requiredProperties.Add("configuration.dasConfig.enabled", "true");

            // Only "name" is fetched, because each view is used just for its MoRef, which is
            // turned into the uid of a ClusterImpl.
            var viewArrayIList = _client.MoService.GetViNetEntityView(
               typeof(ClusterComputeResource).Name, null, requiredProperties, new string[] { "name" });

            if (viewArrayIList != null)
            {
               foreach (var view in viewArrayIList)
               {
                  var uidOfCurrentCluster = _client.MoService.GetUid(view.MoRef);
                  var cluster = new ClusterImpl(uidOfCurrentCluster);

                  foreach (var host in GetClusterPrimaryHosts(cluster)) 
                  {
                     yield return host;
                  }
               }
            }
         }
         else
         {
            // An array of clusters is passed, only process those

            foreach (var c in clusters)
            {
               // The cluster is looked up again by its id, and HAEnabled is read from that result
               // rather than from the passed object.
               var cluster = _client.MoService.GetMoById<ClusterInterop>(c.Id);

               // Comparing with != true rejects false and, if the property is nullable, null as
               // well.
               if (cluster.HAEnabled != true)
               {
                  VimException e = ExceptionHelper.CreateClientSideException(
                     "Client20_InventoryServiceImpl_GetHAPrimaryVMHost_HAClusterRequired",
                     ErrorCategory.InvalidArgument,
                     null,
                     null,
                     typeof(VimException),
                     ResourceHelper.ResourceService,
                     null,
                     ((VIObject)cluster).Name);

                  CoreServiceFactory.CoreService.ErrorService.ProcessError(e);

                  continue; // Skip this cluster as the argument condition was not met
               }

               foreach (var h in GetClusterPrimaryHosts(cluster)) 
               {
                  yield return h;
               }
            }
         }
      }

      #region Datastore

      /// <summary>
      /// Builds one list of datastore ids from the storage resources and then yields each user in
      /// objectList that has at least one id in that list. A datastore cluster adds the ids of its
      /// childEntity references, and a datastore adds its own id. For example, a cluster holding
      /// ds-1 and ds-2 plus datastore ds-5 give [ds-1, ds-2, ds-5]. A user with [ds-9, ds-2, ds-5]
      /// is then yielded once, because of the break.
      /// </summary>
      public virtual IEnumerable<DatastoreUser> GetDatastoreUserListFromStorageResource(IEnumerable<DatastoreUser> objectList, IList<StorageResourceInterop> storageResourcesList)
      {
         var entityIdList = new List<string>();
         foreach (var storageResource in storageResourcesList)
         {
            if (storageResource is DatastoreClusterInterop)
            {
               ManagedObjectReference[] childEntities = null;
               try
               {
                  // If reading childEntity fails, the error is reported and this cluster adds no
                  // ids. A null result or a result that is not an array is also ignored.
                  childEntities = _client.MoService.GetMoSingleProperty(storageResource.Id, "childEntity") as ManagedObjectReference[];
               }
               catch (VimException e)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               }

               if (childEntities != null)
               {
                  foreach (ManagedObjectReference childEntity in childEntities)
                  {
                     entityIdList.Add(InteropHelper.ConvertToStringId(childEntity));
                  }
               }
            }
            else if (storageResource is DatastoreInterop)
            {
               entityIdList.Add(storageResource.Id);
            }
         }

         // List.Contains is a linear scan, so the work grows with users × their datastore ids ×
         // collected ids.
         foreach (var objDatastoreUser in objectList)
         {
            foreach (var dsInfo in objDatastoreUser.DatastoreIdList)
            {
               if (entityIdList.Contains(dsInfo))
               {
                  yield return objDatastoreUser;
                  break;
               }
            }
         }
      }

      #endregion

      /// <summary>
      /// Gets the entities whose ids match the given managed object references.
      /// </summary>
      public static IEnumerable<T> GetEntityStreamByMoRef<T>(IEnumerable<ManagedObjectReference> moRefList, IEnumerable<T> entityList) where T : VIObjectInterop
      {
         // The outer loop runs over moRefList, so results follow moRef order. entityList is
         // enumerated again for each moRef, and an entity matched by two equal moRefs is yielded
         // twice.
         foreach (var moRef in moRefList)
         {
            foreach (var entity in entityList)
            {
               if (InteropHelper.ConvertToStringId(moRef) == ((VIObject)entity).Id)
               {
                  yield return entity;
               }
            }
         }
      }

      /// <summary>
      /// Gets the hosts whose state is one of the given states.
      /// </summary>
      /// <returns>Hosts in one of the given states.</returns>
      public virtual IEnumerable<VMHostInterop> GetHAPrimaryVMHostStream(IList<VMHostState> hostStateList, IEnumerable<VMHostInterop> source)
      {
         // A null state list or a null source gives an empty stream instead of throwing. Each host
         // is yielded at most once, in source order, when its State equals any listed state.
         if (hostStateList != null && source != null)
         {
            foreach (var entity in source)
            {
               foreach (var hostState in hostStateList)
               {
                  if (entity.State == hostState)
                  {
                     yield return entity;
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// The datastores of the inventory, searched from its root (vimType DataCenter: through the
      /// datacenters), whose ids match idList or whose names match nameList; objectList itself
      /// when neither list is given. The caller keeps those of the objects of objectList.
      /// </summary>
      public IList<ViCore.Interop.V1.VIObjectCoreInterop> GetEntityList(VimType vimType, IList<ViCore.Interop.V1.VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, ViObjectPropertyReference propertyReference)
      {
         // With no names and no ids, the same objectList instance is returned.
         if ((nameList == null || nameList.Count == 0) && (idList == null || idList.Length == 0))
         {
            return objectList;
         }
         // Otherwise ContainerGetter searches with a null container and a class map holding only
         // DatastoreImpl's class info. vimType, objectList and propertyReference take no part in
         // this search.
         return new ContainerGetter<VIObjectInterop>().Get(_client, null, true, idList, nameList,
            new Dictionary<Type, ManagedClassInfo> { { DatastoreImpl.ClassInfo.Type, DatastoreImpl.ClassInfo } })
            .Cast<ViCore.Interop.V1.VIObjectCoreInterop>().ToList();
      }

      /// <summary>
      /// Get annotation list of an inventory item.
      /// </summary>
      public virtual IEnumerable<AnnotationInterop> GetAnnotationInteropStream(ViCore.Interop.V1.Inventory.InventoryItemInterop entity)
      {
         // The class info supplies the type name, so that only the entity's customValue property
         // is read.
         var classInfo = MoServiceImpl.GetClassInfoForMO(entity);
         ObjectContent[] props = _client.MoService.GetMoPropertyList(InteropHelper.ConvertToMoRef(entity.Id), classInfo.TypeName, new string[] { "customValue" });

         // Retrieve the custom field definitions pulled from the server.
         var definitionList = _client.MoService.GetCustomFieldDefinitions();

         // Get the custom fields for the specific entity
         var customFieldDictionary = QueryServiceImpl.GetItemCustomFields(definitionList, props[0]);

         // Yields one AnnotationImpl per custom field, built from the field's key and value, the
         // entity's id and uid, and the client.
         foreach (KeyValuePair<string, string> customField in customFieldDictionary)
         {
            yield return new AnnotationImpl(
              entity.Id
              , entity.Uid    // uid
              , customField.Key
              , customField.Value
              , _client
           );
         }
      }
   }
}
