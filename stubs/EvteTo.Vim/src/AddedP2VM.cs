// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects added for the VM, guest and device jobs.

namespace EvteTo.Vim
{
   /// <summary>Data object <c>VirtualPCIController</c>.</summary>
   public class VirtualPCIController : VirtualController
   {
   }
}
