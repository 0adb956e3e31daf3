using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VCenter
{
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

   /// <summary>
   /// Implementation of the <see cref="VmRelatedObject"/> interface.
   /// </summary>
   [ResourceKindValue("VirtualMachine")]
   internal class VMRelatedOMResourceImpl : VCenterRelatedOMResourceImpl, VmRelatedObject
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="VMRelatedOMResourceImpl"/> class.
      /// </summary>
      public VMRelatedOMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      #region VMRelatedObject
      /// <summary>
      /// Returns a sequence, since one resource may match zero or several virtual machines.
      /// </summary>
      public IEnumerable<ViCore.Types.V1.Inventory.VirtualMachine> ToVirtualMachine()
      {
         return GetRelatedObject<ViCore.Types.V1.Inventory.VirtualMachine>();
      }

      #endregion
      /// <summary>
      /// This method is overriden to get the related Vm for the given ids
      /// </summary>
      protected override IEnumerable<VIObject> GetServerRelatedObjects(VIAutomation viClient,
          string[] vCenterObjectIds)
      {
         // The argument order differs from the other streams, with false last, so check the
         // signature before you change it.
         return viClient.InventoryService.GetVMStream(vCenterObjectIds, null, null, null, false);
      }

    

    
   }
}
