using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// An object of a cloud server; its Uid starts with the id of the connection it came from. It
   /// can be presented as its interop version (ConvertToVersion).
   /// </summary>
   public interface CIObjectCore : VIObjectCore, VersionedObjectInterop
   {
   }
}
