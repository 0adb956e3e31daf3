using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   /// <summary>
   /// A billing service group that compute instances belong to.
   /// </summary>
   public interface PIServiceGroup : NamedObject
   {
   }
}
