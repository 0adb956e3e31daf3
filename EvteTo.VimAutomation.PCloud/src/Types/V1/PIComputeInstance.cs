using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   /// <summary>
   /// A compute instance of an on-demand account.
   /// </summary>
   public interface PIComputeInstance : NamedObject
   {
   }
}
