/*
 * Supplies cloud server tasks to the shared task service: it lists them, polls them until they
 * finish, cancels them and turns finished tasks into results or errors. Listing runs from
 * GetTaskList through GetTasksForClient to GetServerTask, which picks a query by user type and
 * builds CITaskImpl objects through the two nested getters. Tasks found are passed through each
 * client's task cache. Polling and cancelling both re-read a task with RefreshTask, which asks the
 * core task service for the one uid on its connection. Result conversion tries the registered
 * converter delegates, newest first, before falling back to a plain error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Text.RegularExpressions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Task;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using Task = EvteTo.VimAutomation.Cloud.Views.Task;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Tasks
{
   internal class CiTaskServiceProviderImpl : CITaskServiceProvider, TaskCoreServiceProvider
   {
      #region Singleton
      /// <summary>
      /// Guards lazy creation of the single instance, so threads that first read Instance at the
      /// same time still share one object.
      /// </summary>
      private static object _lock = new object();
      private static CiTaskServiceProviderImpl _instance;

      internal static CiTaskServiceProviderImpl Instance
      {
         get
         {
            lock (_lock)
            {
               if (_instance == null)
               {
                  _instance = new CiTaskServiceProviderImpl();
               }

               return _instance;
            }
         }
      }
      #endregion

      #region Task Converter Data
      /// <summary>
      /// A converter returns true when it has handled the task, with the result in convertedResult.
      /// For a task in the Error state that result must be a VimException, or ConvertResult throws.
      /// </summary>
      public delegate bool CITaskResultConverterDelegate(CITaskImpl task, Views.Task taskInfo, out object convertedResult);

      /// <summary>
      /// Registered converters in the order they were added. ConvertResult walks the list from the
      /// end, so converters added later override earlier ones, including the default added by the
      /// constructor.
      /// </summary>
      private List<CITaskResultConverterDelegate> _taskConverterList = new List<CITaskResultConverterDelegate>();
      #endregion
      
      #region Construction
      private CiTaskServiceProviderImpl()
      {
         // The default converter sits at index 0 and is therefore tried last.
         AddTaskResultConverter(TaskResultConverter.TryConvert);
      }
      #endregion

      /// <summary>
      /// Lazily yields tasks from every connection whose RDN key is CIServer; other connections are
      /// skipped silently. A null uids means all tasks on each server.
      /// </summary>
      public IEnumerable<TaskInterop> GetTaskList(IEnumerable<string> uids, IEnumerable<string> connectionUids)
      {
         List<string> connectionUidList = new List<string>(connectionUids);
         // Copied once, because the list is scanned again for every connection.
         List<string> uidList = (uids == null ? null : new List<string>(uids));

         foreach (string connectionUid in connectionUidList)
         {
            if (DistinguishedName.GetRdnKey(connectionUid) == "CIServer")
            {
               IEnumerable<TaskInterop> serverTasks;
               try
               {
                  // Copying into a List forces the lazy GetServerTask iterator to run here, inside
                  // the try, so query errors are caught per server rather than escaping later from
                  // the caller's loop.
                  serverTasks = new List<TaskInterop>(GetTasksForClient(connectionUid, uidList));
               }
               catch (EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException vimException)
               {
                  // Since we are querying multiple servers, we don't want a failure in one to cause an overall
                  // failure. Just report and continue to any other servers.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
                  continue;
               }

               foreach (TaskInterop serverTask in serverTasks)
               {
                  yield return serverTask;
               }
            }
         }
      }

      /// <summary>
      /// Throws when no client is registered for the connection or it is not connected. With a uid
      /// list, it keeps only uids on this connection whose RDN key is CITask and passes their RDN
      /// values as ids. A list that is non-null but has no such uid, including an empty list,
      /// yields no tasks and sends no query; it does not fall back to all tasks.
      /// </summary>
      private IEnumerable<TaskInterop> GetTasksForClient(string connectionUid, IList<string> uidList)
      {
         CIClientImpl client = CIServiceFactory.CICoreService.ClientManager.GetClientByConnectionId(connectionUid) as CIClientImpl;
         if (client == null)
         {
            throw new VimException.VimException(
               "CloudImpl_CITaskServiceProviderImpl_GetTaskList_MissingServer",
               VimException.ErrorCategory.InvalidOperation,
               String.Format(Strings.CloudImpl_CITaskServiceProviderImpl_GetTaskList_MissingServer, connectionUid),
               VimException.VimExceptionSeverity.UnrecoverableError,
               null,
               null,
               null,
               null);
         }

         client.ConnectivityService.AssertIsConnected();

         IEnumerable<TaskInterop> resultInteropTasks;
         if (uidList == null)
         {         
            // get tasks from the server
            resultInteropTasks = GetServerTask(client, null);
         }
         else
         {
            // get the uid from the token uid
            // filter the parent ourselves, filter for our server, and the CoreAPITask rdn type
            var serverUidArray = new List<string>();
            foreach (string locatorUrn in uidList)
            {              
               // Only uids on this connection's server are used; uids for other servers are
               // dropped here.
               if (DistinguishedName.IsOnConnection(locatorUrn, DistinguishedName.GetRdnKey(connectionUid), DistinguishedName.GetRdnValue(connectionUid)))
               {
                  string rdnKey = DistinguishedName.GetRdnKey(locatorUrn);
                  if (rdnKey == "CITask")
                  {
                     var rdnValue = DistinguishedName.GetRdnValue(locatorUrn);
                     serverUidArray.Add(rdnValue);
                  }
               }
            }

            // don't go to the server if our server isn't in the list
            if (!Sdk.Util10.CommonUtil.IsEmpty(serverUidArray))
            {
               // database order is different, and since we got the list from a hash
               //    we need to maintain the same order
               resultInteropTasks = GetServerTask(client, serverUidArray);
            }
            else
            {
               resultInteropTasks = new List<TaskInterop>();
            }
         }

         return resultInteropTasks;
      }

      /// <summary>
      /// Provider admins query admin task records and every other user type queries organization
      /// task records. With no ids, all records are fetched; otherwise only those ids. Each task
      /// comes back as the object returned by the client's task cache rather than the freshly built
      /// one.
      /// </summary>
      private IEnumerable<TaskInterop> GetServerTask(CIClientImpl client, IList<string> ids)
      {
         // get tasks from the server
         RetrievalStrategy<Views.QueryResultAdminTaskRecord, Task> adminTaskRetrievalStrategy;
         RetrievalStrategy<QueryResultTaskRecord, Task> orgTaskRetrievalStrategy;
         Getter<TaskInterop> taskGetter;

         if (client.ConnectivityService.CIUserType == CIUserType.ProviderAdmin)
         {
            adminTaskRetrievalStrategy = Sdk.Util10.CommonUtil.IsEmpty(ids)
               ? client.QueryService.CreateAllRecordsRetrievalStrategy<Views.QueryResultAdminTaskRecord, Task>(null)
               : new RetrievalByIdStrategy<Views.QueryResultAdminTaskRecord, Task>(ids, client);
            // ProviderTaskGetter and OrgTaskGetter differ only in the record type they read.
            taskGetter = new ProviderTaskGetter(adminTaskRetrievalStrategy, client);
         }
         else
         {
            orgTaskRetrievalStrategy = Sdk.Util10.CommonUtil.IsEmpty(ids)
               ? client.QueryService.CreateAllRecordsRetrievalStrategy<QueryResultTaskRecord, Task>(null)
               : new RetrievalByIdStrategy<QueryResultTaskRecord, Task>(ids, client);
            taskGetter = new OrgTaskGetter(orgTaskRetrievalStrategy, client);
         }

         IEnumerable<TaskInterop> allClientTasks = taskGetter.GetObjects();
         // Collects every task seen so the cache cleanup below can keep them.
         var completeUidTaskList = new List<TaskInterop>();

         foreach (var viewTask in allClientTasks)
         {
            var ciTask = (CITaskImpl)viewTask;
            completeUidTaskList.Add(ciTask);
            // No cmdlet task info is attached, since these tasks come from a listing rather than
            // from a cmdlet that started them.
            yield return client.TaskService.TaskCache.GetSetTask(ciTask, (CmdletTaskInfo)null);
         }

         // clean up any client tasks not in the list anymore
         if (Sdk.Util10.CommonUtil.IsEmpty(ids))
         {
            client.TaskService.TaskCache.CleanupByAliveServerObjectList(completeUidTaskList);
         }
      }

      /// <summary>
      /// Builds a task from a query record alone. A missing start or end date becomes the current
      /// local time, so both times are always set.
      /// </summary>
      private static TaskInterop GetTaskByRecord(CIClientImpl client, Views.QueryResultAdminTaskRecord record)
      {
         Sdk.Types.V1.TaskState taskState = EnumConvertionUtil.ConvertToTaskStatus(record.Status);

         return new CITaskImpl(record.Id, // uid
            record.Name, // name
            client, // client
            taskState, // status
            record.StartDate ?? DateTime.Now, // startTime
            record.EndDate ?? DateTime.Now); // endTime
      }

      /// <summary>
      /// Same as the admin overload, for organization task records.
      /// </summary>
      private static TaskInterop GetTaskByRecord(CIClientImpl client, QueryResultTaskRecord record)
      {
         Sdk.Types.V1.TaskState taskState = EnumConvertionUtil.ConvertToTaskStatus(record.Status);

         return new CITaskImpl(record.Id, // uid
            record.Name, // name
            client, // client
            taskState, // status
            record.StartDate ?? DateTime.Now, // startTime
            record.EndDate ?? DateTime.Now); // endTime
      }

      /// <summary>
      /// Fetches one task by id and builds it from the full view object. It does not go through the
      /// task cache or register the task with this provider. Provider admins read admin records and
      /// others read organization records; CommonUtil.First takes the first entity returned.
      /// </summary>
      internal static CITaskImpl GetFullyInitializedTaskNoCmdletTaskInfo(string id, CIClientImpl client)
      {
         CITaskImpl returnTask;
         // Call uses axis view data
         if (client.ConnectivityService.CIUserType == CIUserType.ProviderAdmin)
         {
            RetrievalStrategy<Views.QueryResultAdminTaskRecord, Task> retrievalStrategy = new RetrievalByIdStrategy<Views.QueryResultAdminTaskRecord, Task>(new string[] { id }, client);
            IEnumerable<CIObjectData<Views.QueryResultAdminTaskRecord, Task>> data = retrievalStrategy.GetEntites();
            CIObjectData<Views.QueryResultAdminTaskRecord, Task> objectData = Cloud.Util10.CommonUtil.First(data);
            returnTask = new CITaskImpl(objectData.ViewObject, client);
         }
         else
         {
            RetrievalStrategy<QueryResultTaskRecord, Task> retrievalStrategy = new RetrievalByIdStrategy<QueryResultTaskRecord, Task>(new string[] { id }, client);
            IEnumerable<CIObjectData<QueryResultTaskRecord, Task>> data = retrievalStrategy.GetEntites();
            CIObjectData<QueryResultTaskRecord, Task> objectData = Cloud.Util10.CommonUtil.First(data);
            returnTask = new CITaskImpl(objectData.ViewObject, client);
         }

         return returnTask;
      }

      /// <summary>
      /// Wraps a server view in a task, registers this provider as its owner with the core task
      /// service, then stores it in the client's task cache. The object returned by the cache is
      /// what callers should keep.
      /// </summary>
      internal static CITaskImpl CreateTaskByView(Views.Task view, CIClientImpl client, CmdletTaskInfo cmdletTaskInfo)
      {
         var ciTask = new CITaskImpl(view, client);
         CoreServiceFactory.CoreService.TaskService.AssociateTaskWithProvider(ciTask, Instance);
         return client.TaskService.TaskCache.GetSetTask(ciTask, cmdletTaskInfo);
      }

      #region TaskCoreServiceProvider members

      /// <summary>
      /// Poll setup and teardown hooks are deliberately empty; each check re-queries every task on
      /// its own.
      /// </summary>
      public void BeginTaskCompletionPoll(List<TaskInterop> taskList)
      {
         // Since we don't benefit from any customization yet we don't do anything here.
      }

      public void EndTaskCompletionPoll()
      {
      }

      /// <summary>
      /// Runs one polling pass. Each remaining task is re-read from the server. A task in Done or
      /// Error is reported with its converted result and completed set to true; any other state
      /// sends a progress update with completed false. Tasks that can no longer be read are
      /// reported as recoverable ObjectNotFound errors and dropped from polling.
      /// </summary>
      public void CheckTaskCompletion(List<TaskInterop> remainingTaskList, out List<TaskInterop> completedTaskList, ProgressCallback progressCallback)
      {
         completedTaskList = new List<TaskInterop>();
         var tasksToRemoveList = new List<TaskInterop>();
         foreach (CITaskImpl remainingTask in remainingTaskList)
         {
            CITaskImpl serverTask;
            try
            {
               // Any failure here, including a task that no longer exists, is treated as a missing
               // task.
               serverTask = RefreshTask(remainingTask);
            }
            catch (Exception exception)
            {
               var vimException = new CIException(
                  "CloudImpl_CiTaskServiceProviderImpl_CheckTaskCompletion_MissingTask",
                  VimException.ErrorCategory.ObjectNotFound,
                  exception.Message,
                  VimException.VimExceptionSeverity.Recoverable,
                  remainingTask,
                  exception,
                  null,
                  null);
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
               tasksToRemoveList.Add(remainingTask);
               continue;
            }

            if (serverTask.State == Sdk.Types.V1.TaskState.Done || serverTask.State == Sdk.Types.V1.TaskState.Error)
            {
               // here we allow other processes to set the end task time
               completedTaskList.Add(remainingTask);

               ReportCompletedTaskResult(serverTask, progressCallback);
            }
            else
            {
               progressCallback(serverTask, null, false);
            }
         }

         // Remove any tasks that we have completed and reported.
         foreach (TaskInterop taskToRemove in completedTaskList)
         {
            remainingTaskList.Remove(taskToRemove);
         }

         // Remove any tasks we have failed to update so that they don't come again on the next update.
         foreach (TaskInterop taskToRemove in tasksToRemoveList)
         {
            remainingTaskList.Remove(taskToRemove);
         }
      }

      /// <summary>
      /// Conversion errors never stop the report. A VimException is passed on as it is, and any
      /// other exception is wrapped with the task's uid, name and connection. In both cases the
      /// callback still runs with a null result and completed true, so the task is not polled
      /// again.
      /// </summary>
      private void ReportCompletedTaskResult(TaskInterop task, ProgressCallback progressCallback)
      {
         object result;

         try
         {
            result = CoreServiceFactory.CoreService.TaskService.ConvertResult(task, null);
         }
         catch (VimException.VimException taskException)
         {
            CoreServiceFactory.CoreService.ErrorService.ProcessError(taskException);
            result = null;
         }
         catch (Exception exception)
         {
            var conversionError = new VimException.VimException(
               "CloudImpl_CITaskServiceProvider_ConvertTaskResult_Failed",
               VimException.ErrorCategory.NotSpecified,
               string.Format(Strings.CloudImpl_CITaskServiceProvider_ConvertTaskResult_Failed, task.Uid, task.Name, (exception.Message ?? "")),
               VimException.VimExceptionSeverity.UnrecoverableError,
               null,
               exception,
               null,
               DistinguishedName.GetConnectionDn(task.Uid));
            CoreServiceFactory.CoreService.ErrorService.ProcessError(conversionError);
            result = null;
         }

         progressCallback(task, result, true);
      }

      /// <summary>
      /// Re-reads a task by querying the core task service with only its uid and the connection
      /// part of that uid. An empty or null answer throws CIEntityNotFoundException with the task's
      /// Id. Otherwise the first result is returned as a CITaskImpl.
      /// </summary>
      private static CITaskImpl RefreshTask(CITaskImpl task)
      {
         CoreTaskService taskService = CoreServiceFactory.CoreService.TaskService;
         CITaskImpl serverTask;

         var array = new string[] { task.Uid };
         IList<TaskInterop> results = taskService.GetTaskList(array, new string[] { DistinguishedName.GetConnectionDn(task.Uid) });
         if (results != null && results.Count > 0)
         {
            serverTask = (CITaskImpl)results[0];
         }
         else
         {
            throw new CIEntityNotFoundException(task.Id);
         }

         return serverTask;
      }

      /// <summary>
      /// The connection DN held in the uid picks the client.
      /// </summary>
      private static CIClientImpl GetClientByObjectUid(string uid)
      {
         return (CIClientImpl)CIServiceFactory.CICoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid));
      }

      /// <summary>
      /// Cancels only a task whose fresh server state is Queued or Running and that reports itself
      /// cancelable; other tasks throw InvalidOperation. After sending the cancel request it blocks
      /// until the task reaches Error or Done.
      /// </summary>
      public void CancelTask(TaskInterop taskInterop)
      {
         CIClientImpl client = GetClientByObjectUid(taskInterop.Uid);

         CITaskImpl serverTask;

         try
         {
            serverTask = RefreshTask((CITaskImpl)taskInterop);
         }
         catch (Exception exception)
         {
            // Refresh failures, such as a vanished task, are converted into a cancel failure for
            // this connection.
            throw ExceptionUtil.ConvertException(exception, "CloudImpl_CITaskServiceProvider_CancelTask_Failed", client.ConnectionId);
         }

         if (serverTask.State != Sdk.Types.V1.TaskState.Queued && serverTask.State != Sdk.Types.V1.TaskState.Running)
         {
            throw new VimException.VimException(
               "CloudImpl_CITaskServiceProvider_CancelTask_NotRunning",
               VimException.ErrorCategory.InvalidOperation,
               Strings.CloudImpl_CITaskServiceProvider_CancelTask_NotRunning,
               VimException.VimExceptionSeverity.UnrecoverableError,
               serverTask,
               null,
               null,
               client.ConnectionId);
         }

         if (!serverTask.IsCancelable)
         {
            throw new VimException.VimException(
               "CloudImpl_CITaskServiceProvider_CancelTask_NotCancellable",
               VimException.ErrorCategory.InvalidOperation,
               Strings.CloudImpl_CITaskServiceProvider_CancelTask_NotCancellable,
               VimException.VimExceptionSeverity.UnrecoverableError,
               serverTask,
               null,
               null,
               client.ConnectionId);
         }

         try
         {
            serverTask.ViewData.Cancel();

            // let the server perform the cancel operation
            // get the task again to see we can continue without blocking
            serverTask = RefreshTask(serverTask);

            // The loop sleeps 700 ms before each check, so within the three-minute limit there are
            // about 180000 / 700, roughly 257, refreshes before the timeout fires.
            var cancelTimeOut = DateTime.Now.AddMinutes(3);
            do
            {
               System.Threading.Thread.Sleep(700);

               if (DateTime.Now > cancelTimeOut)
               {
                  // This timeout exception is thrown inside the try, so the catch below also
                  // passes it through ExceptionUtil.ConvertException.
                  throw new VimException.VimException(
                     "CloudImpl_CITaskServiceProvider_CancelTask_Timed_Out",
                     VimException.ErrorCategory.OperationTimeout,
                     Strings.CloudImpl_CITaskServiceProvider_CancelTask_Timed_Out,
                     VimException.VimExceptionSeverity.UnrecoverableError,
                     serverTask,
                     null,
                     null,
                     client.ConnectionId);
               }

               serverTask = RefreshTask(serverTask);
            } while (serverTask.State != Sdk.Types.V1.TaskState.Error && serverTask.State != Sdk.Types.V1.TaskState.Done);
         }
         catch (Exception exception)
         {
            throw ExceptionUtil.ConvertException(exception, "CloudImpl_CITaskServiceProvider_CancelTask_Failed", client.ConnectionId);
         }
      }
      #endregion

      /// <summary>
      /// Takes the first converter, searching from newest to oldest, that reports a match. For an
      /// Error task its result must be a VimException. With no match, a Done task gives null. Any
      /// other state gives a CI exception built from the server's error when one exists, or else a
      /// generic failure naming the operation and the user.
      /// </summary>
      public object ConvertResult(TaskInterop interopTask, object taskInfo)
      {
         var task = interopTask as CITaskImpl;
         Object result = null;

         bool found = false;
         // Example: with the default converter at index 0 and one added later at index 1, index 1
         // is tried first and the default only if it declines.
         for (int i = this._taskConverterList.Count - 1; i >= 0; i--)
         {
            CITaskResultConverterDelegate converter = this._taskConverterList[i];

            if (converter(task, task.ViewData, out result))
            {
               found = true;
               // A match on a non-error task ends the search with whatever result the converter
               // produced.
               if (task.State != Sdk.Types.V1.TaskState.Error || result is VimException.VimException)
               {
                  break;
               }
               else
               {
                  throw new UnexpectedErrorException(
                     string.Format("The converter for the failed task {0} converted the task result to a type incompatible with VimException", task.Uid));
               }
            }
         }

         if (!found)
         {
            if (task.State == Sdk.Types.V1.TaskState.Done)
            {
               result = null;
            }
            else
            {
               if (task.ViewData.Error != null)
               {
                  result = ExceptionUtil.CreateCiException("CloudImpl_CITaskServiceProvider_ConvertResult_OperationError", DistinguishedName.GetConnectionDn(task.Uid), task.ViewData.Error, null);
               }
               else
               {
                  result = new VimException.VimException("CloudImpl_CITaskServiceProvider_ConvertResult_OperationFailed", VimException.ErrorCategory.NotSpecified,
                     string.Format(Strings.CloudImpl_CITaskServiceProvider_ConvertResult_OperationFailed,
                                   task.ViewData.OperationName,
                                   task.ViewData.User.Name,
                                   task.ViewData.OperationName),
                     VimException.VimExceptionSeverity.UnrecoverableError, task, null, null, DistinguishedName.GetConnectionDn(task.Uid));
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Maps each bare task URN to one candidate uid per CIServer connection, each made by
      /// appending a CITask RDN to the connection DN. Example: "urn:vcloud:task:x" with two server
      /// connections maps to a list of two uids. Locators that are already distinguished names, or
      /// that do not start with urn:vcloud:task: (ignoring case), get no entry. Both lists must be
      /// non-null.
      /// </summary>
      public IDictionary<string, List<string>> ResolveTaskLocatorToUid(IList<string> locatorList, IList<string> connectionUidList)
      {
         var locatorListToUidListDictionary = new KeyToListMap<string, string>();

         if (locatorList == null)
         {
            throw new ArgumentNullException("locatorList");
         }

         if (connectionUidList == null)
         {
            throw new ArgumentNullException("connectionUidList");
         }

         foreach (string locator in locatorList)
         {
            // A locator that is already a distinguished name needs no resolving, and any locator
            // that is not a task URN belongs to some other kind of object.
            if (DistinguishedName.IsDistinguishedName(locator) ||
               !Regex.IsMatch(locator, "^urn:vcloud:task:.*", RegexOptions.IgnoreCase))
            {
               continue;
            }

            foreach (string connectionUid in connectionUidList)
            {
               // only if its one of our servers
               if (DistinguishedName.GetRdnKey(connectionUid) == "CIServer")
               {
                  string uid = DistinguishedName.AppendRdn(connectionUid, "CITask", locator);
                  locatorListToUidListDictionary.Add(locator, uid);
               }
            }
         }

         return locatorListToUidListDictionary.InternalDictionary;
      }

      /// <summary>
      /// Appends a converter, so it takes precedence over every converter added before it. The same
      /// delegate can be added more than once.
      /// </summary>
      public void AddTaskResultConverter(CITaskResultConverterDelegate converter)
      {
         if (converter == null)
         {
            throw new ArgumentNullException("converter");
         }

         this._taskConverterList.Add(converter);
      }

      /// <summary>
      /// Returns false when the converter is not registered; if it was added more than once, only
      /// one entry is removed.
      /// </summary>
      public bool RemoveTaskResultConverter(CITaskResultConverterDelegate converter)
      {
         if (converter == null)
         {
            throw new ArgumentNullException("converter");
         }
         return this._taskConverterList.Remove(converter);
      }

      /// <summary>
      /// Turns organization task query results into tasks. The client-side filter keeps every item.
      /// </summary>
      private class OrgTaskGetter : BaseCIGetter<TaskInterop, QueryResultTaskRecord, Task>
      {
         public OrgTaskGetter(RetrievalStrategy<QueryResultTaskRecord, Task> retrievalStrategy, CIClientImpl client) : base(retrievalStrategy, client)
         {
         }

         override protected bool CheckClientSideFilter(CIObjectData<QueryResultTaskRecord, Task> data)
         {
            return true;
         }

         /// <summary>
         /// The full view object is preferred when it was retrieved; otherwise the task is built
         /// from the query record alone.
         /// </summary>
         override protected TaskInterop ConstructResult(CIObjectData<QueryResultTaskRecord, Task> data)
         {
            if (data.ViewObject != null)
            {
               return new CITaskImpl(data.ViewObject, base.Client);
            }
            return CiTaskServiceProviderImpl.GetTaskByRecord(base.Client, data.Record);
         }
      }

      /// <summary>
      /// Turns admin task query results into tasks for provider administrators, keeping every item
      /// retrieved.
      /// </summary>
      private class ProviderTaskGetter : BaseCIGetter<TaskInterop, Views.QueryResultAdminTaskRecord, Task>
      {
         public ProviderTaskGetter(RetrievalStrategy<Views.QueryResultAdminTaskRecord, Task> retrievalStrategy, CIClientImpl client) : base(retrievalStrategy, client)
         {
         }

         override protected bool CheckClientSideFilter(CIObjectData<Views.QueryResultAdminTaskRecord, Task> data)
         {
            //Filter is not applyed for providers
            return true;
         }

         /// <summary>
         /// As in OrgTaskGetter, the view object is preferred and the admin record is the fallback.
         /// </summary>
         override protected TaskInterop ConstructResult(CIObjectData<Views.QueryResultAdminTaskRecord, Task> data)
         {
            if (data.ViewObject != null)
            {
               return new CITaskImpl(data.ViewObject, base.Client);
            }
            return CiTaskServiceProviderImpl.GetTaskByRecord(base.Client, data.Record);
         }
      }
   }
}
