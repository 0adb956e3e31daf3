using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// The interop side of a network pool.
   /// </summary>
   public interface NetworkPoolInterop : CIObjectInterop, NetworkPool
   {
   }
}
