using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   /// <summary>
   /// A PI object; its Uid starts with the id of the connection it came from.
   /// </summary>
   public interface PIObjectCoreInterop : VIObjectCoreInterop
   {
      /// <summary>
      /// The client of the connection the object belongs to.
      /// </summary>
      PIClient Client { get; }
   }
}
