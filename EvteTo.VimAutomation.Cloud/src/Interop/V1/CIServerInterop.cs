using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of a cloud server connection.
   /// </summary>
   public interface CIServerInterop : CIServer, VIObjectInterop
   {
   }
}
