using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// The interop side of <see cref="VIObject"/>.
   /// </summary>
   public interface VIObjectInterop : VIObjectCoreInterop, VIObject, NamedObjectInterop
   {
   }
}
