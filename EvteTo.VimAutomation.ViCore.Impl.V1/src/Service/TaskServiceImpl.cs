/*
 * Looks up, waits for and cancels server tasks of the current connection. GetTaskCore fetches
 * tasks from the core task service for this connection's id and keeps only the server tasks,
 * optionally of one state. The GetTask overloads then pass each result through the per-instance
 * TaskCache, and the lookups by id or description build on that. Waiting and cancelling go to the
 * core task service, except that WaitForTaskTerminating wraps the wait in a terminating error
 * scope.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System.Linq;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Util10.Task;
   using System;
   using System.Collections.Generic;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using CmdletTaskInfo = EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskInfo;
   using ProgressCallback = EvteTo.VimAutomation.Sdk.Interop.V1.Task.ProgressCallback;


   public class TaskServiceImpl : TaskService
   {
      private readonly VimClient _client;
      /// <summary>
      /// Belongs to this service instance, and only GetTaskCore prunes it, when it is called
      /// without a state.
      /// </summary>
      private readonly TaskCache _taskCache = new TaskCache();

      public TaskServiceImpl(VimClient client)
      {
         _client = client;
      }


      #region GetTask

      public TaskInterop[] GetTask(TaskState? state, CmdletTaskInfoProvider cmdletTaskInfoProvider)
      {

         TaskImpl[] tasks = GetTaskCore(state, new string[] { _client.ConnectionId });

         for (int i = 0; i < tasks.Length; i++ )
         {
            // The object that GetSetTask returns replaces the fetched task in the array, so
            // callers receive that object.
            tasks[i] = _taskCache.GetSetTask(tasks[i], cmdletTaskInfoProvider);
         }

         return tasks;
      }

      public TaskInterop[] GetTask(TaskState? state, CmdletTaskInfo cmdletTaskInfo)
      {
         TaskImpl[] tasks = GetTaskCore(state, new string[] { _client.ConnectionId });
         for (int i = 0; i < tasks.Length; i++)
         {
            tasks[i] = _taskCache.GetSetTask(tasks[i], cmdletTaskInfo);
         }
         return tasks;
      }

      public TaskInterop GetTaskById(string uid, CmdletTaskInfoProvider cmdletTaskInfoProvider)
      {
         if(uid == null)
            throw new ArgumentNullException("id");

         TaskImpl task = null;

         // Need to pass null as an argument so the result to be cached
         foreach(TaskImpl t in GetTask(null))
         {
            // The uid is reduced to its relative distinguished name value before it is compared
            // with each task's Id.
            if (t.Id == DistinguishedName.GetRdnValue(uid))
            {
               // The provider runs only for the matching task. With a null provider the task's
               // CmdletTaskInfo is left as it is, and with no match the method returns null.
               if (cmdletTaskInfoProvider != null)
               {
                  ((TaskInterop)t).CmdletTaskInfo = cmdletTaskInfoProvider(t);
               }
               task = t;
               break;
            }
         }

         return task;
      }

      public TaskInterop GetTaskById(string uid, CmdletTaskInfo cmdletTaskInfo)
      {
         // Turns the fixed info into a provider that ignores the task it is given.
         return 
            GetTaskById(
               uid, 
               task => cmdletTaskInfo);
      }

      public TaskInterop GetTaskByDescriptionId(TaskState? taskState, string taskDescriptionId)
      {
         if (taskDescriptionId == null)
            throw new ArgumentNullException("taskDescriptionId");

         TaskInterop task = null;
         // An id the server has no label for matches no task.
         string description = _client.StaticDataService.GetTaskDescription(taskDescriptionId);
         foreach (var t in GetTask(taskState))
         {
            // The first task whose Description is the label of the id wins; null when none does.
            if (!string.IsNullOrEmpty(description) && t.Description == description)
            {
               task = t;
               break;
            }
         }
         return task;

      }

      private TaskImpl[] GetTaskCore(TaskState? state, IList<string> connectionUidList)
      {
         // Fetches all tasks of the connection whatever their state, and the state filter is
         // applied afterwards.
         IList<TaskInterop> tasks = CommonUtil.DowncastList<EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop, TaskInterop>(CoreServiceFactory.CoreService.TaskService.GetTaskList(null, connectionUidList));

         if(!state.HasValue)
         {
            // Drops cache entries for tasks missing from this full list. A state-filtered call
            // skips this step.
            _taskCache.CleanupByAliveServerObjectList(tasks);
         }

         List<TaskImpl> taskList = new List<TaskImpl>();
         // Only the server tasks; the client-side tasks of the connection are left out.
         foreach (TaskImpl t in tasks.OfType<TaskImpl>())
         {
            // A null state keeps every server task.
            if(!state.HasValue || state.Value == t.State)
               taskList.Add(t);
         }
         return taskList.ToArray();
      }

      public TaskInterop[] GetTask(TaskState? state)
      {
         return GetTask(state, (CmdletTaskInfoProvider)null);
      }

      #endregion

      public void WaitForTaskTerminating(TaskInterop task, ProgressCallback progressCallback)
      {
         // A null task returns at once, without waiting or reporting anything.
         if(task == null)
            return;

         using (var errorScope = ErrorCallbackScope.CreateTerminatingScope())
         {
            // The caller's progress callback runs before the completed task's exception is
            // handled, so it still sees the final result.
            _client.TaskService.WaitForTask(task, (waitedTask, result, isCompleted) =>
            {
               if (progressCallback != null)
                  progressCallback(waitedTask, result, isCompleted);
               // the error of the task goes to the error service, which throws it in this scope
               if (isCompleted && result is Exception)
                  CoreServiceFactory.CoreService.ErrorService.ProcessError((Exception)result);
            });
         }
      }

      public void WaitForTask(TaskInterop task, ProgressCallback progressCallback)
      {
         // Unlike WaitForTaskTerminating, this wait does not pass a failed task's exception to the
         // error service.
         CoreServiceFactory.CoreService.TaskService.WaitForTask(new TaskInterop[] { task }, progressCallback);
      }

      public void StopTask(TaskInterop task)
      {
         // Forwards the cancel request to the core task service unchanged.
         CoreServiceFactory.CoreService.TaskService.CancelTask(task);
      } 

   }
}
