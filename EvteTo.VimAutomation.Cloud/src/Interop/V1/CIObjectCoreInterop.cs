using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// An object of a cloud server; its Uid starts with the id of the connection it came from.
   /// </summary>
   public interface CIObjectCoreInterop : CIObjectCore, VIObjectCoreInterop
   {
      /// <summary>
      /// The client of the connection the object belongs to.
      /// </summary>
      CIClient Client { get; }
   }
}
