using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of a VM of a vApp template.
   /// </summary>
   public interface CIVMTemplateInterop : CIObjectInterop, CIVMTemplate
   {
   }
}
