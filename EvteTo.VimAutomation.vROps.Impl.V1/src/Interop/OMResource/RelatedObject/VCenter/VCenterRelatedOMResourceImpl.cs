/*
 * Maps an operations-manager resource that mirrors a vCenter inventory object back to the live
 * object on a connected vCenter server. The abstract base finds connected servers whose instance
 * UUID matches the solution UUID of the resource's adapter instance. It builds a managed-object id
 * from MoRefType and SolutionObjectId and asks each matching server for objects with that id,
 * through the subclass's GetServerRelatedObjects. Each subclass binds one or more resource kinds
 * with ResourceKindValue attributes, picks the inventory or storage call to make, and exposes a
 * typed To method that casts the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VCenter
{
   #region Abstract Classes

   internal abstract class VCenterRelatedOMResourceImpl : OMResourceImpl
   {
      protected abstract IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient,
         string[] vCenterObjectIds);

      protected VCenterRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      /// <summary>
      /// Defaults to the resource kind as the type part of the managed-object id; a subclass
      /// overrides it when several resource kinds share one vCenter type.
      /// </summary>
      protected virtual string MoRefType
      {
         get
         {
            return ResourceKind;
         }
      }

      /// <summary>
      /// The result is a deferred LINQ chain, so no server is queried until the caller enumerates
      /// it. If no server matches, the error goes to ProcessError, and if that call returns, an
      /// empty sequence follows. Cast&lt;T&gt; throws on enumeration if a server yields an object
      /// that is not a T.
      /// </summary>
      protected IEnumerable<T> GetRelatedObject<T>()
      {
         var vcs = ViCoreServiceFactory.ViCoreService.ClientManager.ConnectedServerList;
         var omRelatedObjectHelper = new RelatedObjectHelper(Client);
         var vcenterUuid = omRelatedObjectHelper.GetSolutionUuid(AdapterInstanceId);
         var vcenterObjectId = MoHelper.GetIdByTypeAndValue(MoRefType, SolutionObjectId);

         // The UUID comparison ignores case. Because Where is deferred, both Any() and the
         // returned query enumerate the connected server list again.
         var matchingVcenters = vcs.Where(s => s.InstanceUuid.Equals(vcenterUuid, StringComparison.OrdinalIgnoreCase));
         if (!matchingVcenters.Any())
         {
            // Reported with ResourceUnavailable and the resource's Name in the message; whether
            // execution goes on past this point is decided by ProcessError.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(new OMException(
               "OM_VCenterRelatedOMResourceImpl_GetRelatedObject_NoVCenterConnection",
               ErrorCategory.ResourceUnavailable,
               string.Format(Resources.Strings.OM_VCenterRelatedOMResourceImpl_GetRelatedObject_NoVCenterConnection,
                  Name),
               VimExceptionSeverity.Moderate,
               this));
         }

         // Each matching server gets a one-element id array, and the results of several matching
         // servers are concatenated in server order.
         return matchingVcenters
            .Where(server => server != null)
            .SelectMany(server => GetServerRelatedObjects(server.Client, new[] { vcenterObjectId }))
            .Cast<T>();
      }
   }
   #endregion

   #region Cluster Class
   /// <summary>
   /// The attribute maps the ClusterComputeResource kind to this class; GetCluster below is called
   /// with every filter except the id set to null.
   /// </summary>
   [ResourceKindValue("ClusterComputeResource")]
   internal class ClusterRelatedOMResourceImpl : VCenterRelatedOMResourceImpl,
      ClusterRelatedObject
   {
      public ClusterRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      public IEnumerable<Cluster> ToCuster()
      {
         return GetRelatedObject<Cluster>();
      }

      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient, string[] vCenterObjectIds)
      {
         return viClient.InventoryService.GetCluster(vCenterObjectIds, name: null, parent: null,
            noRecursion: false, vmhost: null, virtualmachine: null);
      }
   }
   #endregion

   #region Datacenter Class
   [ResourceKindValue("Datacenter")]
   internal class DatacenterRelatedOMResourceImpl : VCenterRelatedOMResourceImpl,
      DatacenterRelatedObject
   {
      public DatacenterRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient, string[] vCenterObjectIds)
      {
         return viClient.InventoryService.GetDatacenter(dcId: vCenterObjectIds, name: null, parent: null,
            noRecursion: false, cluster: null, virtualmachine: null, vmhost: null);
      }

      public IEnumerable<Datacenter> ToDatacenter()
      {
         return GetRelatedObject<Datacenter>();
      }
   }
   #endregion

   #region DatastoreCluster Class
   /// <summary>
   /// The StoragePod resource kind maps to datastore clusters, which are looked up by id alone with
   /// the second argument null.
   /// </summary>
   [ResourceKindValue("StoragePod")]
   internal class DatastoreClusterRelatedOMResourceImpl : VCenterRelatedOMResourceImpl,
      DatastoreClusterRelatedObject
   {
      public DatastoreClusterRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient, string[] vCenterObjectIds)
      {
         return viClient.StorageService.GetDatastoreClusterStream(vCenterObjectIds, null);
      }

      public IEnumerable<DatastoreCluster> ToDatastoreCluster()
      {
         return GetRelatedObject<DatastoreCluster>();
      }
   }
   #endregion

   #region Datastore Class
   [ResourceKindValue("Datastore")]
   internal class DatastoreRelatedOMResourceImpl : VCenterRelatedOMResourceImpl,
      DatastoreRelatedObject
   {
      public DatastoreRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      public IEnumerable<Datastore> ToDatastore()
      {
         return GetRelatedObject<Datastore>();
      }

      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient, string[] vCenterObjectIds)
      {
         // Only the id filter is set, and refresh is false.
         return viClient.StorageService.GetDatastore(vc: null, name: null, id: vCenterObjectIds, refresh: false);
      }
   }
   #endregion

   #region Folder Class
   /// <summary>
   /// Five folder resource kinds map to this class. Because MoRefType is overridden to "Folder",
   /// the id is always built with the Folder type: a VMFolder resource, for example, still yields a
   /// Folder id.
   /// </summary>
   [ResourceKindValue("Folder")]
   [ResourceKindValue("VMFolder")]
   [ResourceKindValue("NetworkFolder")]
   [ResourceKindValue("DatastoreFolder")]
   [ResourceKindValue("HostFolder")]
   internal class FolderRelatedOMResourceImpl : VCenterRelatedOMResourceImpl,
      FolderRelatedObject
   {
      public FolderRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      protected override string MoRefType
      {
         get
         {
            return "Folder";
         }
      }

      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient, string[] vCenterObjectIds)
      {
         return viClient.InventoryService.GetFolderStream(vCenterObjectIds, name: null, parent: null,
            noRecursion: false, folderType: null);
      }

      public IEnumerable<Folder> ToFolder()
      {
         return GetRelatedObject<Folder>();
      }
   }
   #endregion
}
