/*
 * Maps an operations-manager resource that mirrors a distributed-switch object to the live object
 * on a connected server. The base class keeps only VD clients whose underlying VI client reports
 * itself connected and matches them by instance UUID against the adapter instance's solution UUID.
 * It builds an id from ResourceKind and SolutionObjectId and asks each matching client for that id
 * through the subclass's GetServerRelatedObjects. The port-group subclass binds the
 * DistributedVirtualPortgroup kind and returns typed port groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.RelatedObject;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VDS
{
   #region Abstract Classes

   internal abstract class VDSRelatedOMResourceImpl : OMResourceImpl
   {
      #region Constructors
      /// <summary>
      /// Each subclass queries one VD client for the objects with the given ids.
      /// </summary>
      protected abstract IEnumerable<VDObject> GetServerRelatedObjects(VDClient vdClient, string[] vdsObjectIds);

      protected VDSRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }
      #endregion //Constructors
      #region Members
      protected IEnumerable<T> GetRelatedObject<T>()
      {
         // The connectivity check is deferred, so it runs again for each client every time the
         // sequence is enumerated.
         var vdsClients = VDServiceFactory.VDCoreService.ClientManager.ClientList.Where(vdClient => vdClient.VIClient.ConnectivityService.IsConnected);
         var omRelatedObjectHelper = new RelatedObjectHelper(Client);
         var vdsUuid = omRelatedObjectHelper.GetSolutionUuid(AdapterInstanceId);
         // There is no type override here: ResourceKind is used directly as the type part of the
         // id.
         var vdsObjectId = MoHelper.GetIdByTypeAndValue(ResourceKind, SolutionObjectId);

         var matchingVds = vdsClients.Where(client => client.VIClient.ConnectivityService.InstanceUuid.Equals(vdsUuid, StringComparison.OrdinalIgnoreCase));
         if (!matchingVds.Any())
         {
            // Reported as InvalidResult, reusing the no-vCenter-connection message text with the
            // resource name filled in.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(new OMException(
               "OM_VDSRelatedOMResourceImpl_GetRelatedObject_Error",
               ErrorCategory.InvalidResult,
               string.Format(Resources.Strings.OM_VCenterRelatedOMResourceImpl_GetRelatedObject_NoVCenterConnection, Name),
               VimExceptionSeverity.Moderate,
               this));
         }

         // Deferred like the vCenter variant: queries run on enumeration, and Cast<T> throws then
         // if a client yields a non-T object.
         return matchingVds
            .Where(vdsClient => vdsClient != null)
            .SelectMany(vdsClient => GetServerRelatedObjects(vdsClient, new[] { vdsObjectId }))
            .Cast<T>();
      }
      #endregion //Members
   }
   #endregion //Abstract Class

   #region VD Port Group Class
   /// <summary>
   /// Maps the DistributedVirtualPortgroup resource kind to this class.
   /// </summary>
   [ResourceKindValue("DistributedVirtualPortgroup")]
   internal class VDPortgroupRelatedOMREsourceImpl : VDSRelatedOMResourceImpl,
      VDPortgroupRelatedObject
   {
      #region Constructors
      public VDPortgroupRelatedOMREsourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }
      #endregion //Constructors
      #region Members

      protected override IEnumerable<VDObject> GetServerRelatedObjects(VDClient vdClient, string[] vdsObjectIds)
      {
         return vdClient.VDPortgroupService.GetVDPortgroup(vdsObjectIds);
      }

      public IEnumerable<VDPortgroupInterop> ToVDPortgroup()
      {
         return GetRelatedObject<VDPortgroupInterop>();
      }
      #endregion //Members
   }
   #endregion //VDPortGroup Class
}
