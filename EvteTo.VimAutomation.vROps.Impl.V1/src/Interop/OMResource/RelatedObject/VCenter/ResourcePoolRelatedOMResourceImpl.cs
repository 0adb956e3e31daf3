using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VCenter
{
   /// <summary>
   /// Implementation of the <see cref="ResourcePoolRelatedObject"/> interface.
   /// </summary>
   [ResourceKindValue("ResourcePool")]
   internal class ResourcePoolRelatedOMResourceImpl : VCenterRelatedOMResourceImpl, ResourcePoolRelatedObject
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ResourcePoolRelatedOMResourceImpl"/> class.
      /// </summary>
      public ResourcePoolRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      #region ResourcePoolRelatedObject
      /// <summary>
      /// Each vROps resource can map to several inventory objects, so this returns a sequence,
      /// possibly empty, rather than a single pool.
      /// </summary>
      public IEnumerable<ViCore.Types.V1.Inventory.ResourcePool> ToResourcePool()
      {
         return GetRelatedObject<ViCore.Types.V1.Inventory.ResourcePool>();
      }

      #endregion
      /// <summary>
      /// This method is overriden to get the related ResourcePool for the given ids
      /// </summary>
      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient,
          string[] vCenterObjectIds)
      {
         // The ids passed in are vCenter object ids, not vROps resource ids. The trailing nulls
         // and false leave the other filters of the stream call unused.
         return viClient.InventoryService.GetResourcePoolStream(vCenterObjectIds, null, null, false, null);
      }

     
   }
}
