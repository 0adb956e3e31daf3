using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A network of an organization vDC.
   /// </summary>
   public interface OrgVdcNetworkInterop : OrgNetworkBaseInterop, OrgVdcNetwork
   {
      /// <summary>
      /// The organization vDC the network belongs to.
      /// </summary>
      OrgVdc OrgVdc { get; }
   }
}
