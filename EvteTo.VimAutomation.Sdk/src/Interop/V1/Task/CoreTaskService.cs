using System.Collections.Generic;

namespace EvteTo.VimAutomation.Sdk.Interop.V1.Task
{
   /// <summary>
   /// The task service of the core: it waits on, cancels and converts the tasks of every
   /// component, through the provider each task is associated with.
   /// </summary>
   public interface CoreTaskService
   {
      /// <summary>
      /// Blocks until every task has completed, calling progressCallback with the progress and
      /// then once per task with its converted result.
      /// </summary>
      void WaitForTask(IEnumerable<TaskInterop> taskList, ProgressCallback progressCallback);

      /// <summary>
      /// The tasks with the given Uids (all tasks when uids is null) on the given connections
      /// (all connections when connectionUids is null), as the task providers report them.
      /// </summary>
      IList<TaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids);

      void CancelTask(TaskInterop task);

      /// <summary>
      /// The result of a completed task, converted by its provider.
      /// </summary>
      object ConvertResult(TaskInterop task, object taskInfo);

      /// <summary>
      /// From now on the task is polled, cancelled and converted by provider.
      /// </summary>
      void AssociateTaskWithProvider(TaskInterop task, TaskCoreServiceProvider provider);

      /// <summary>
      /// Makes the provider's tasks found by GetTaskList before any task of it is associated.
      /// </summary>
      void RegisterProvider(TaskCoreServiceProvider provider);
   }

   /// <summary>
   /// The part of a component that knows its tasks.
   /// </summary>
   public interface TaskCoreServiceProvider
   {
      IEnumerable<TaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids);

      void BeginTaskCompletionPoll(List<TaskInterop> taskList);

      void EndTaskCompletionPoll();

      /// <summary>
      /// Refreshes the remaining tasks, reports progress and completed results through
      /// progressCallback, and removes the completed (and the lost) tasks from remainingTaskList.
      /// </summary>
      void CheckTaskCompletion(List<TaskInterop> remainingTaskList, out List<TaskInterop> completedTaskList, ProgressCallback progressCallback);

      void CancelTask(TaskInterop task);

      object ConvertResult(TaskInterop task, object taskInfo);
   }
}
