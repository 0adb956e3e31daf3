using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   /// <summary>
   /// A virtual data center of a subscription account; found by name.
   /// </summary>
   public interface PIDatacenter : NamedObject
   {
   }
}
