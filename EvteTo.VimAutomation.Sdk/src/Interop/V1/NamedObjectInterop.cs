using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// An object that an object-by-name lookup can return.
   /// </summary>
   public interface NamedObjectInterop : NamedObject
   {
   }
}
