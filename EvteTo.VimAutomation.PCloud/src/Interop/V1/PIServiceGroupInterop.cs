/*
 * Gives a service group the PI object members: client, href and id.
 */
using EvteTo.VimAutomation.PCloud.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   public interface PIServiceGroupInterop : PIObjectInterop, PIServiceGroup
   {
   }
}
