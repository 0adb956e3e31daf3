using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of an organization network.
   /// </summary>
   public interface OrgNetworkInterop : OrgNetworkBaseInterop, OrgNetwork
   {
   }
}
