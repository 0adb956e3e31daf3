/*
 * Makes a PI server connection an interop type without adding members.
 */
using EvteTo.VimAutomation.PCloud.Types;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   public interface PIServerInterop : PIServer
   {
   }
}
