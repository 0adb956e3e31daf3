using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A named object of a cloud server with its server id and the href of its REST resource.
   /// </summary>
   public interface CIObjectInterop : CIObjectCoreInterop, CIObject, VIObjectInterop
   {
   }
}
