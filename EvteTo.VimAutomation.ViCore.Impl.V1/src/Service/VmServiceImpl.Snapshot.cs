using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmServiceImpl
   {
      /// <summary>
      /// Reverts the machine of snapshot to that snapshot.
      /// </summary>
      public TaskInterop UpdateVm(SnapshotInterop snapshot, bool isRequestedAsync)
      {
         return _updateHelper.UpdateVm((SnapshotImpl)snapshot, isRequestedAsync);
      }
   }
}
