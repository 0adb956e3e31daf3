using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of an organization vDC.
   /// </summary>
   public interface OrgVdcInterop : CIObjectInterop, OrgVdc
   {
   }
}
