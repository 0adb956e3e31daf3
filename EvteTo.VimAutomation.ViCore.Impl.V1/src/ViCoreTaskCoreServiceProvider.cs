using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using TaskInterop = EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// The tasks of the VI servers for the core task service: lists the recent tasks of the task
   /// manager, polls, cancels and converts them.
   /// </summary>
   public class ViCoreTaskCoreServiceProvider : TaskCoreServiceProvider
   {
      /// <summary>
      /// The recent tasks of the VI connections (the task service gives the connected ones when asked for none)
      /// with the given Uids (all when uids is null).
      /// </summary>
      public IEnumerable<TaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids)
      {
         var result = new List<TaskInterop>();
         foreach (string connectionUid in connectionUids.Where(c => DistinguishedName.IsOnConnection(c, "VIServer", null)))
         {
            var client = (VimClient)ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionUid);
            ManagedObjectReference taskManager = client.ConnectivityService.ViNetClient.ServiceContent.TaskManager;
            var recentTasks = (ManagedObjectReference[])client.MoService.GetMoSingleProperty(taskManager, "recentTask") ?? new ManagedObjectReference[0];
            var ids = recentTasks.Select(InteropHelper.ConvertToStringId)
               .Where(id => uids == null || uids.Contains(client.MoService.MoRefToUid(InteropHelper.ConvertToMoRef(id), "Task"))).ToList();
            var mapping = new Dictionary<Type, ManagedClassInfo> { { typeof(TaskImpl), TaskImpl.ClassInfo } };
            foreach (TaskInterop task in client.QueryService.CollectListByObjectFullId(ids, mapping).Cast<TaskInterop>())
            {
               result.Add(task);
            }
         }
         return result;
      }

      public void BeginTaskCompletionPoll(List<TaskInterop> taskList)
      {
      }

      public void EndTaskCompletionPoll()
      {
      }

      /// <summary>
      /// Reads the remaining tasks again; a finished one is reported with its converted result and
      /// removed, a lost one is reported as an error and removed.
      /// </summary>
      public void CheckTaskCompletion(List<TaskInterop> remainingTaskList, out List<TaskInterop> completedTaskList, ProgressCallback progressCallback)
      {
         completedTaskList = new List<TaskInterop>();
         var lostTaskList = new List<TaskInterop>();
         foreach (TaskInterop task in remainingTaskList)
         {
            TaskInterop serverTask = GetTaskList(new[] { task.Uid }, new[] { DistinguishedName.GetConnectionDn(task.Uid) }).FirstOrDefault();
            if (serverTask == null)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException("ViCore_TaskProvider_CheckTaskCompletion_MissingTask",
                  ErrorCategory.ObjectNotFound, string.Format("The task '{0}' no longer exists on the server.", task.Uid), VimExceptionSeverity.Recoverable, task));
               lostTaskList.Add(task);
            }
            else if (serverTask.State == TaskState.Success || serverTask.State == TaskState.Error)
            {
               completedTaskList.Add(task);
               // The task read again converts its result as the cmdlet's task asked.
               ((ViCore.Interop.V1.Task.TaskInterop)serverTask).CmdletTaskInfo = ((ViCore.Interop.V1.Task.TaskInterop)task).CmdletTaskInfo;
               progressCallback(serverTask, ConvertResult(serverTask, null), true);
            }
            else
            {
               progressCallback(serverTask, null, false);
            }
         }
         lostTaskList.AddRange(completedTaskList);
         remainingTaskList.RemoveAll(lostTaskList.Contains);
      }

      public void CancelTask(TaskInterop task)
      {
         var client = (VimClient)ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(task.Uid));
         try
         {
            new EvteTo.Vim.Task(client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(task.Id)).CancelTask();
         }
         catch (Exception ex)
         {
            throw client.ErrorService.ConvertRawServerException("ViCore_TaskProvider_CancelTask_ViError", ex);
         }
      }

      /// <summary>
      /// A failed task gives the error of the server; a succeeded one its result, converted by its
      /// cmdlet task info when that converts results.
      /// </summary>
      public object ConvertResult(TaskInterop task, object taskInfo)
      {
         if (task.State == TaskState.Error)
         {
            var view = (EvteTo.Vim.Task)((ViCore.Types.V1.ExtensionData)task).ExtensionData;
            string message = view.Info != null && view.Info.Error != null ? view.Info.Error.LocalizedMessage : task.Name;
            return new VimException("ViCore_TaskProvider_ConvertResult_TaskFailed", ErrorCategory.OperationStopped, message,
               VimExceptionSeverity.Error, task, null, null, DistinguishedName.GetConnectionDn(task.Uid));
         }
         var converting = ((ViCore.Interop.V1.Task.TaskInterop)task).CmdletTaskInfo as ResultConvertingCmdletTaskInfo;
         object result = converting != null && converting.ConvertsOnSuccess ? converting.ConvertResultOnSuccess(task, taskInfo) : ((TaskImpl)task).Result;
         // A server object the task made (a new machine) is given as the object of the module.
         var moRef = result as ManagedObjectReference;
         VimClient client = ((TaskImpl)task).VimClient;
         return moRef == null || !MoServiceImpl.GetClassInfoForTypeName(moRef.Type, typeof(ViCore.Interop.V1.VIObjectInterop)).Any() ? result : client.MoService.GetMoById(client.MoService.GetUid(moRef));
      }
   }
}
