using System.Collections.Generic;
using EvteTo.VimAutomation.Vds.Types.V1.RelatedObject;

namespace EvteTo.VimAutomation.Vds.Interop.V1.RelatedObject
{
   /// <summary>
   /// An object of another product that finds the distributed port groups it relates to.
   /// </summary>
   public interface VDPortgroupRelatedObject : VDPortgroupRelatedObjectBase
   {
      IEnumerable<VDPortgroupInterop> ToVDPortgroup();
   }

   /// <summary>
   /// An object of another product that finds the distributed switches it relates to.
   /// </summary>
   public interface VDSwitchRelatedObject
   {
      IEnumerable<VDSwitchInterop> ToVDSwitch();
   }
}
