using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Tasks of the cloud server.
   /// </summary>
   public interface TaskService
   {
      /// <summary>
      /// The task with the given id on this connection; throws when there is none.
      /// </summary>
      TaskInterop GetTaskById(string id);
   }
}
