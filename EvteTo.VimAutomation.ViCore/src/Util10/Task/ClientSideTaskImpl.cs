using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using SdkTaskInterop = EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Util10.Task
{
   /// <summary>
   /// A task that runs on the client: it optionally waits for a server task, then runs a callback
   /// on a worker thread. The result of the callback is the result of the task; an exception
   /// thrown by the callback fails the task. The tasks are followed by the core task service
   /// through <see cref="ClientSideTaskProvider"/>.
   /// </summary>
   public class ClientSideTaskImpl : ClientSideTaskInterop
   {
      private static int s_lastId;

      private readonly object _lock = new object();
      private readonly List<Exception> _nonTerminatingErrorList = new List<Exception>();
      private readonly string _id;
      private readonly string _uid;
      private readonly string _name;
      private CmdletTaskInfo _taskInfo;
      private float _percentComplete;
      private TaskState _state = TaskState.Queued;
      private object _result;
      private Exception _error;

      private ClientSideTaskImpl(string taskName, SdkTaskInterop waitingForTask)
      {
         _id = "ClientSideTask-" + Interlocked.Increment(ref s_lastId);
         // Without a name the task is named after the task it waits for, else after its id.
         _name = taskName ?? (waitingForTask != null && waitingForTask.Name != null ? waitingForTask.Name : _id);
         // The task lives on the connection of the task it waits for, else on the local root.
         var connectionDn = waitingForTask != null
            ? DistinguishedName.GetConnectionDn(waitingForTask.Uid)
            : DistinguishedName.LocalRootDn;
         _uid = DistinguishedName.AppendRdn(connectionDn, "ClientSideTask", _id);
      }

      /// <summary>
      /// Runs customToDoAfterTask on a worker thread once waitingForTask (if any) has ended. The
      /// callback gets this task and the result of the waited task. taskInfo is the name of the
      /// task (null for the name of the waited task).
      /// </summary>
      public static TaskInterop Run(string taskInfo, SdkTaskInterop waitingForTask, TaskCompletedCallback customToDoAfterTask)
      {
         return Run(taskInfo, waitingForTask, null, customToDoAfterTask);
      }

      /// <summary>
      /// Runs customToDoAfterTask on a worker thread once waitingForTask (if any) has ended. While
      /// waiting, the progress of the waited task counts for customPercentages percent of this task
      /// (all of it when null).
      /// </summary>
      public static TaskInterop Run(string taskInfo, SdkTaskInterop waitingForTask, double? customPercentages, TaskCompletedCallback customToDoAfterTask)
      {
         var task = new ClientSideTaskImpl(taskInfo, waitingForTask);
         ClientSideTaskProvider.Register(task);
         var thread = new Thread(() => task.Execute(waitingForTask, customPercentages, customToDoAfterTask));
         thread.IsBackground = true;
         thread.Name = task._id;
         thread.Start();
         return task;
      }

      private void Execute(SdkTaskInterop waitingForTask, double? customPercentages, TaskCompletedCallback callback)
      {
         lock (_lock)
         {
            _state = TaskState.Running;
         }
         try
         {
            object waitedResult = null;
            if (waitingForTask != null)
            {
               var share = (float)(customPercentages ?? 100d);
               CoreServiceFactory.CoreService.TaskService.WaitForTask(new[] { waitingForTask },
                  (task, result, isCompleted) =>
                  {
                     if (isCompleted)
                     {
                        waitedResult = result;
                     }
                     SetPercentComplete(task.PercentComplete * share / 100f);
                  });
               var waitedError = waitedResult as Exception;
               if (waitedError != null)
               {
                  throw waitedError;
               }
               waitedResult = CoreServiceFactory.CoreService.TaskService.ConvertResult(waitingForTask, waitedResult);
            }
            var finalResult = callback != null ? callback(this, waitedResult) : waitedResult;
            lock (_lock)
            {
               _result = finalResult;
               _percentComplete = 100;
               _state = TaskState.Success;
            }
         }
         catch (Exception ex)
         {
            lock (_lock)
            {
               _error = ex;
               _state = TaskState.Error;
            }
         }
      }

      /// <summary>
      /// Sets the progress of the task (0 to 100).
      /// </summary>
      public void SetPercentComplete(float percentComplete)
      {
         lock (_lock)
         {
            _percentComplete = Math.Max(0, Math.Min(100, percentComplete));
         }
      }

      public string Id
      {
         get { return _id; }
      }

      public string Uid
      {
         get { return _uid; }
      }

      public string Name
      {
         get { return _name; }
      }

      public string Description
      {
         get { return _name; }
      }

      public float PercentComplete
      {
         get { lock (_lock) { return _percentComplete; } }
      }

      public TaskState State
      {
         get { lock (_lock) { return _state; } }
      }

      /// <summary>
      /// What the cmdlet that started the task wants to know about it; may be null.
      /// </summary>
      public CmdletTaskInfo CmdletTaskInfo
      {
         get { return _taskInfo; }
         set { _taskInfo = value; }
      }

      /// <summary>
      /// The result of the task once it has succeeded.
      /// </summary>
      public object Result
      {
         get { lock (_lock) { return _result; } }
      }

      /// <summary>
      /// The exception that failed the task; null unless the task failed.
      /// </summary>
      public Exception Error
      {
         get { lock (_lock) { return _error; } }
      }

      /// <summary>
      /// Errors the task met that did not stop it.
      /// </summary>
      public IList<Exception> NonTerminatingErrorList
      {
         get { return _nonTerminatingErrorList; }
      }

      public T ConvertToVersion<T>()
      {
         return (T)(object)this;
      }

      public bool IsConvertableTo(Type toType)
      {
         return toType.IsInstanceOfType(this);
      }

      /// <summary>
      /// Follows the client-side tasks for the core task service.
      /// </summary>
      private sealed class ClientSideTaskProvider : TaskCoreServiceProvider
      {
         private static readonly ClientSideTaskProvider s_instance = new ClientSideTaskProvider();
         private readonly Dictionary<string, ClientSideTaskImpl> _tasks = new Dictionary<string, ClientSideTaskImpl>();

         internal static void Register(ClientSideTaskImpl task)
         {
            lock (s_instance._tasks)
            {
               s_instance._tasks[task.Uid] = task;
            }
            CoreServiceFactory.CoreService.TaskService.AssociateTaskWithProvider(task, s_instance);
         }

         public IEnumerable<SdkTaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids)
         {
            lock (_tasks)
            {
               var tasks = _tasks.Values.Where(task => uids == null || uids.Contains(task.Uid));
               if (connectionUids != null)
               {
                  tasks = tasks.Where(task => connectionUids.Contains(DistinguishedName.GetConnectionDn(task.Uid)));
               }
               return tasks.Cast<SdkTaskInterop>().ToList();
            }
         }

         public void BeginTaskCompletionPoll(List<SdkTaskInterop> taskList)
         {
         }

         public void EndTaskCompletionPoll()
         {
         }

         public void CheckTaskCompletion(List<SdkTaskInterop> remainingTaskList, out List<SdkTaskInterop> completedTaskList, ProgressCallback progressCallback)
         {
            completedTaskList = new List<SdkTaskInterop>();
            foreach (var task in remainingTaskList.OfType<ClientSideTaskImpl>())
            {
               var state = task.State;
               var isCompleted = state == TaskState.Success || state == TaskState.Error;
               if (isCompleted)
               {
                  completedTaskList.Add(task);
                  lock (_tasks)
                  {
                     _tasks.Remove(task.Uid);
                  }
               }
               if (progressCallback != null)
               {
                  progressCallback(task, isCompleted ? (task.Error ?? task.Result) : null, isCompleted);
               }
            }
            remainingTaskList.RemoveAll(completedTaskList.Contains);
         }

         public void CancelTask(SdkTaskInterop task)
         {
            throw new NotSupportedException("A client-side task cannot be cancelled.");
         }

         public object ConvertResult(SdkTaskInterop task, object taskInfo)
         {
            var clientSideTask = task as ClientSideTaskImpl;
            return clientSideTask != null ? (clientSideTask.Error ?? clientSideTask.Result) : taskInfo;
         }
      }
   }
}
