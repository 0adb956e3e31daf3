/*
 * Cmdlet task info that adds no state; the constructor only forwards the task name and async flag
 * to CmdletTaskInfoImpl.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.Task;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
   public class VirtualDeviceDestroyerTaskInfoImpl : CmdletTaskInfoImpl
   {
      #region Constructors

      public VirtualDeviceDestroyerTaskInfoImpl(CmdletTaskName name, bool isRequestedAsync)
         : base(name, isRequestedAsync)
      {
      }

      #endregion
   }
}
