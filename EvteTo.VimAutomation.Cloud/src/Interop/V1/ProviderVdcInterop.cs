using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of a provider vDC.
   /// </summary>
   public interface ProviderVdcInterop : CIObjectInterop, ProviderVdc
   {
   }
}
