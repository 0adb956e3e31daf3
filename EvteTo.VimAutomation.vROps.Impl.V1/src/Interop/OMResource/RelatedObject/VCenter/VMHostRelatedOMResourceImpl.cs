using System;
using System.Collections.Generic;
using System.Linq;

using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VCenter
{
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

   /// <summary>
   /// Implementation of the <see cref="VMHostRelatedObject"/> interface.
   /// </summary>
   [ResourceKindValue("HostSystem")]
   internal class VMHostRelatedOMResourceImpl : VCenterRelatedOMResourceImpl, VMHostRelatedObject
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="VMHostRelatedOMResourceImpl"/> class.
      /// </summary>
      public VMHostRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      #region VMHostRelatedObject
      /// <summary>
      /// Returns a sequence, since one resource may match zero or several hosts.
      /// </summary>
      public IEnumerable<ViCore.Types.V1.Inventory.VMHost> ToVMHost()
      {
         return GetRelatedObject<ViCore.Types.V1.Inventory.VMHost>();
      }

      #endregion

      /// <summary>
      /// This method is overriden to get the related VMHost for the given ids
      /// </summary>
      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient,
         string[] vCenterObjectIds)
      {
         // The host stream call takes a list rather than an array, hence ToList. The remaining
         // arguments are left as no filter.
         return viClient.InventoryService.GetVMHostStream(vCenterObjectIds.ToList(), null, null, false, null, null, null, null);
      }
   }
}
