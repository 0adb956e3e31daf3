using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A task running on a cloud server.
   /// </summary>
   public interface CITaskInterop : TaskInterop
   {
      /// <summary>
      /// What the cmdlet that started the task wants to know about it; null for a task the
      /// module did not start.
      /// </summary>
      CmdletTaskInfo CmdletTaskInfo { get; }
   }
}
