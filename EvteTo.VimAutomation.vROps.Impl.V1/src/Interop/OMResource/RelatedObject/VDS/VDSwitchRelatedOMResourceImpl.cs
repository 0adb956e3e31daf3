using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VDS
{
   using EvteTo.VimAutomation.Vds.Interop.V1;
   using EvteTo.VimAutomation.Vds.Interop.V1.RelatedObject;
   using EvteTo.VimAutomation.Vds.Types.V1;

   /// <summary>
   /// Implementation of the <see cref="VDSwitchRelatedObject"/> interface.
   /// </summary>
   [ResourceKindValue("EvtetoDistributedVirtualSwitch")]
   internal class VDSwitchRelatedOMResourceImpl : VDSRelatedOMResourceImpl, VDSwitchRelatedObject
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="VDSwitchRelatedOMResourceImpl" /> class.
      /// </summary>
      public VDSwitchRelatedOMResourceImpl(
         string connectionId,
         string id,
         Lazy<Types.V1.OMResource> lazyObject)
         : base(connectionId, id, lazyObject)
      {
      }

      #region VDSwitchRelatedObjectBase
      /// <summary>
      /// Returns the interop type instead of the public switch type, unlike the vCenter related
      /// classes.
      /// </summary>
      public IEnumerable<VDSwitchInterop> ToVDSwitch()
      {
         return GetRelatedObject<VDSwitchInterop>();
      }

      #endregion

      /// <summary>
      /// This method is overriden to get the related VDSwitch for the given ids
      /// </summary>
      protected override IEnumerable<VDObject> GetServerRelatedObjects(VDClient vdClient,
          string[] vdsObjectIds)
      {          
         // Asks the distributed switch service directly by id, with no extra filters.
         return vdClient.VDSwitchService.GetVDSwitchById(vdsObjectIds);
      }

     
   }
}
