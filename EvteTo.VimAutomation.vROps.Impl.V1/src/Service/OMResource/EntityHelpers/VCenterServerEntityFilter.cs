/*
 * Builds a VCenterEntityFilter for a server entity, passing the fixed resource kind constant and
 * null to the base constructor.
 */
namespace EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers
{
   internal class VCenterServerEntityFilter : VCenterEntityFilter
   {
      private const string VCenterResourceKind = "EvteToAdapter Instance";

      public VCenterServerEntityFilter(ViCore.Interop.V1.VIServerInterop entity)
         :base(entity, VCenterResourceKind, null)
      {
      }
   }
}
