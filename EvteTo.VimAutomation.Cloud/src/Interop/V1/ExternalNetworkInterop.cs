using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of an external network.
   /// </summary>
   public interface ExternalNetworkInterop : CIObjectInterop, ExternalNetwork
   {
   }
}
