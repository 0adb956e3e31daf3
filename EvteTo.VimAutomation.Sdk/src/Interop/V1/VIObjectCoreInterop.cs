using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// The interop side of <see cref="VIObjectCore"/>: what the cmdlet layer hands to workers,
   /// grouped by the connection part of the Uid.
   /// </summary>
   public interface VIObjectCoreInterop : VIObjectCore, VersionedObjectInterop
   {
   }
}
