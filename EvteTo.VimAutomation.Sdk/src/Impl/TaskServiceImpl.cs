/*
 * Tracks, under one lock, which provider owns each task by Uid and which providers exist, and uses
 * this to route listing, cancelling, result conversion and waiting. WaitForTask groups tasks by
 * owning provider and opens a completion poll on each. It then loops every half second: providers
 * remove their completed tasks, while tasks with no known owner are checked by State here. Every
 * poll that was begun is ended in the finally block, even when a check or a callback throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Impl
{
   /// <summary>
   /// Waits on tasks by polling their providers. A task that no provider was associated with is
   /// followed through its own State.
   /// </summary>
   internal class TaskServiceImpl : CoreTaskService
   {
      /// <summary>
      /// Pause between rounds of WaitForTask; a task that finishes just after a check is noticed up
      /// to this long later.
      /// </summary>
      private const int PollIntervalMilliseconds = 500;

      private readonly object _lock = new object();
      private readonly Dictionary<string, TaskCoreServiceProvider> _providerByTaskUid = new Dictionary<string, TaskCoreServiceProvider>();
      private readonly List<TaskCoreServiceProvider> _providers = new List<TaskCoreServiceProvider>();

      public void AssociateTaskWithProvider(TaskInterop task, TaskCoreServiceProvider provider)
      {
         if (task == null)
            throw new ArgumentNullException("task");
         if (provider == null)
            throw new ArgumentNullException("provider");
         lock (_lock)
            _providerByTaskUid[task.Uid] = provider;
         // Associating a task also registers its provider, so that provider is queried by later
         // GetTaskList calls.
         RegisterProvider(provider);
      }

      public void RegisterProvider(TaskCoreServiceProvider provider)
      {
         if (provider == null)
            throw new ArgumentNullException("provider");
         lock (_lock)
         {
            if (!_providers.Contains(provider))
               _providers.Add(provider);
         }
      }

      public IList<TaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids)
      {
         var result = new List<TaskInterop>();
         // Tasks are deduplicated by Uid across providers; the first provider that returns a Uid
         // keeps it.
         var seen = new HashSet<string>();
         // no connections given: the connected ones of every component
         connectionUids = connectionUids ?? CoreServiceFactory.CoreService.ConnectionService.ConnectionList.Where(c => c.IsConnected).Select(c => c.Uid).ToList();
         foreach (TaskCoreServiceProvider provider in GetProviders())
         {
            IEnumerable<TaskInterop> tasks = provider.GetTaskList(uids, connectionUids);
            if (tasks == null)
               continue;
            foreach (TaskInterop task in tasks)
            {
               if (task != null && seen.Add(task.Uid))
               {
                  // A task found through a provider stays with it for polls and results.
                  lock (_lock)
                     _providerByTaskUid[task.Uid] = provider;
                  result.Add(task);
               }
            }
         }
         return result;
      }

      public void CancelTask(TaskInterop task)
      {
         if (task == null)
            throw new ArgumentNullException("task");
         TaskCoreServiceProvider provider = GetProvider(task);
         if (provider == null)
         {
            // A task with no recorded provider cannot be cancelled; the error carries the task as
            // its target object.
            throw new VimException("Core_TaskService_CancelTask_NotSupported", ErrorCategory.NotSupported,
               string.Format("The task '{0}' cannot be cancelled.", task.Name), VimExceptionSeverity.Error, task);
         }
         provider.CancelTask(task);
      }

      public object ConvertResult(TaskInterop task, object taskInfo)
      {
         if (task == null)
            throw new ArgumentNullException("task");
         TaskCoreServiceProvider provider = GetProvider(task);
         // Without a provider, the task info is returned unchanged.
         return provider == null ? taskInfo : provider.ConvertResult(task, taskInfo);
      }

      public void WaitForTask(IEnumerable<TaskInterop> taskList, ProgressCallback progressCallback)
      {
         if (taskList == null)
            return;
         // A null callback becomes one that does nothing, so later code calls it without checks.
         ProgressCallback callback = progressCallback ?? delegate { };

         var remainingByProvider = new Dictionary<TaskCoreServiceProvider, List<TaskInterop>>();
         var remainingWithoutProvider = new List<TaskInterop>();
         var seen = new HashSet<string>();
         foreach (TaskInterop task in taskList)
         {
            // Null entries and repeated Uids are skipped, so a task listed twice is waited on
            // once.
            if (task == null || !seen.Add(task.Uid))
               continue;
            TaskCoreServiceProvider provider = GetProvider(task);
            if (provider == null)
            {
               remainingWithoutProvider.Add(task);
               continue;
            }
            List<TaskInterop> list;
            if (!remainingByProvider.TryGetValue(provider, out list))
            {
               list = new List<TaskInterop>();
               remainingByProvider.Add(provider, list);
            }
            list.Add(task);
         }

         var polling = new List<TaskCoreServiceProvider>();
         try
         {
            foreach (KeyValuePair<TaskCoreServiceProvider, List<TaskInterop>> entry in remainingByProvider)
            {
               // The provider gets a copy at begin, because the original list is the one passed to
               // CheckTaskCompletion and shrinks as tasks complete.
               entry.Key.BeginTaskCompletionPoll(new List<TaskInterop>(entry.Value));
               // Added only after Begin returns, so a provider whose Begin throws is not sent
               // EndTaskCompletionPoll.
               polling.Add(entry.Key);
            }

            while (true)
            {
               bool anyRemaining = false;
               foreach (KeyValuePair<TaskCoreServiceProvider, List<TaskInterop>> entry in remainingByProvider)
               {
                  if (entry.Value.Count == 0)
                     continue;
                  List<TaskInterop> completed;
                  // The loop relies on the provider removing finished tasks from entry.Value; it
                  // ends only when every list is empty. The completed out list is not used here.
                  entry.Key.CheckTaskCompletion(entry.Value, out completed, callback);
                  anyRemaining |= entry.Value.Count > 0;
               }

               // Walked backwards so RemoveAt does not skip the next task. An unfinished task gets
               // a progress call with a null result each round; a finished one gets one final call
               // with its result and is dropped.
               for (int i = remainingWithoutProvider.Count - 1; i >= 0; i--)
               {
                  TaskInterop task = remainingWithoutProvider[i];
                  if (IsFinal(task.State))
                  {
                     remainingWithoutProvider.RemoveAt(i);
                     callback(task, GetResultByState(task), true);
                  }
                  else
                  {
                     callback(task, null, false);
                  }
               }
               anyRemaining |= remainingWithoutProvider.Count > 0;

               if (!anyRemaining)
                  break;
               Thread.Sleep(PollIntervalMilliseconds);
            }
         }
         finally
         {
            foreach (TaskCoreServiceProvider provider in polling)
               provider.EndTaskCompletionPoll();
         }
      }

      /// <summary>
      /// Success, Error, Done and Failed end the wait; any other state keeps the task in the loop.
      /// </summary>
      private static bool IsFinal(TaskState state)
      {
         return state == TaskState.Success || state == TaskState.Error || state == TaskState.Done || state == TaskState.Failed;
      }

      /// <summary>
      /// A failed task gives an error as its result, a succeeded one nothing.
      /// </summary>
      private static object GetResultByState(TaskInterop task)
      {
         // Error and Failed give a VimException whose connection DN is built from the task's Uid;
         // Success and Done give null.
         if (task.State == TaskState.Error || task.State == TaskState.Failed)
         {
            return new VimException("Core_TaskService_WaitForTask_TaskFailed", ErrorCategory.OperationFailed,
               string.Format("The task '{0}' failed.", task.Name), VimExceptionSeverity.Error, task, null, null,
               DistinguishedName.GetConnectionDn(task.Uid));
         }
         return null;
      }

      private TaskCoreServiceProvider GetProvider(TaskInterop task)
      {
         lock (_lock)
         {
            TaskCoreServiceProvider provider;
            return _providerByTaskUid.TryGetValue(task.Uid, out provider) ? provider : null;
         }
      }

      /// <summary>
      /// Copied under the lock, so the provider calls in GetTaskList run without holding it.
      /// </summary>
      private List<TaskCoreServiceProvider> GetProviders()
      {
         lock (_lock)
         {
            return new List<TaskCoreServiceProvider>(_providers);
         }
      }
   }
}
