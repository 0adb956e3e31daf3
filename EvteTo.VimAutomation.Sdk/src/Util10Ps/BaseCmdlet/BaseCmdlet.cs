using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Reflection;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Impl;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// The base of the cmdlets that work on servers. For each input record it:
   /// <list type="number">
   /// <item>validates the parameters (<see cref="TryValidateParameterListEx_OnProcessRecord"/>);</item>
   /// <item>finds its connections: the Server parameter (<see cref="ConnectionListFromParameter"/>),
   /// else the connections of the objects given to the object-by-name parameters, else the default
   /// connections (<see cref="TryGetDefaultConnectionList"/>);</item>
   /// <item>looks up the names given to object-by-name parameters on those connections;</item>
   /// <item>groups the input objects (<see cref="GetMoListFromCmdletParameter"/>) by connection and
   /// runs <see cref="DoWork"/> once per connection, or, for a
   /// <see cref="ParallelConnectionExecutor"/>, one worker per connection in parallel;</item>
   /// <item>waits on the returned tasks and writes their results, unless
   /// <see cref="ShouldRunAsync"/>, in which case the tasks are written.</item>
   /// </list>
   /// </summary>
   public abstract class BaseCmdlet : ErrorCallbackCmdletBase
   {
      private const int WorkerOutputPollMilliseconds = 50;

      private static readonly HashSet<string> s_registeredOnceWarnings = new HashSet<string>();

      protected OutputHelper _outputHelper;
      protected MessageHelper _messageHelper;
      protected ObnSelector _obnSelector;
      protected ParameterBackupHelper _parameterBackupHelper;

      private readonly List<string> _obsoleteWarnings = new List<string>();

      protected BaseCmdlet()
      {
         _outputHelper = new OutputHelper();
         _parameterBackupHelper = new ParameterBackupHelper(this);
         _messageHelper = new MessageHelper(this, _parameterBackupHelper);
         _obnSelector = new ObnSelector(this);
      }

      protected MessageHelper MessageHelper
      {
         get { return _messageHelper; }
      }

      #region Overridables

      /// <summary>
      /// The connections given by the Server parameter; null when none were given.
      /// </summary>
      public virtual List<VIConnection> ConnectionListFromParameter
      {
         get { return null; }
      }

      /// <summary>
      /// The default connections of the session. Must not return null; throws when there are
      /// none.
      /// </summary>
      protected virtual List<VIConnection> TryGetDefaultConnectionList()
      {
         _messageHelper.ThrowNotConnectedError();
         return null;
      }

      /// <summary>
      /// The work on one connection with its objects (null when the cmdlet takes no objects).
      /// Returns the tasks to wait on, or null. Errors are reported, not thrown.
      /// </summary>
      protected abstract List<TaskInterop> DoWork(VIConnection connection, List<VIObjectCoreInterop> moList);

      /// <summary>
      /// The input objects of the cmdlet, which are grouped by connection before the work; by
      /// default the objects of the parameters of <see cref="AffectedObjectTypes"/>. With
      /// isServerParameterObnOnly, the connections are taken only from these objects.
      /// </summary>
      protected virtual void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         moList = null;
         parameterName = null;
         isServerParameterObnOnly = false;

         Type[] affectedTypes = AffectedObjectTypes;
         if (affectedTypes == null)
            return;

         var names = new List<string>();
         foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            Type type = property.PropertyType.IsArray ? property.PropertyType.GetElementType() : property.PropertyType;
            if (!property.IsDefined(typeof(ParameterAttribute), true) ||
                !Array.Exists(affectedTypes, affected => affected.IsAssignableFrom(type)))
               continue;
            object value = property.GetValue(this, null);
            if (value == null)
               continue;
            if (moList == null)
               moList = new List<VIObjectCoreInterop>();
            var collection = value as IEnumerable;
            ((List<VIObjectCoreInterop>)moList).AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(collection ?? new[] { value }));
            names.Add(property.Name);
         }
         if (names.Count > 0)
            parameterName = string.Join(", ", names);
      }

      /// <summary>
      /// The object types of the input parameters; null when the cmdlet takes no input objects.
      /// </summary>
      protected virtual Type[] AffectedObjectTypes
      {
         get { return null; }
      }

      protected virtual void TryValidateParameterList_OnBeginProcessing()
      {
      }

      /// <summary>
      /// Returns true when the record can be processed; throws ParameterBindingException when
      /// the parameters do not fit together.
      /// </summary>
      protected virtual bool TryValidateParameterListEx_OnProcessRecord()
      {
         return true;
      }

      /// <summary>
      /// True when the cmdlet writes the tasks instead of waiting on them.
      /// </summary>
      protected virtual bool ShouldRunAsync
      {
         get { return false; }
      }

      #endregion

      #region Processing

      protected override void BeginProcessingErrorHandled()
      {
         WriteRegisteredObsoleteWarnings();
         TryValidateParameterList_OnBeginProcessing();
      }

      protected override void ProcessRecordErrorHandled()
      {
         _parameterBackupHelper.Backup();
         try
         {
            WriteRegisteredObsoleteWarnings();
            if (!TryValidateParameterListEx_OnProcessRecord())
               return;

            _obnSelector.ResolveConnectionParameters();
            List<VIConnection> serverList = ConnectionListFromParameter;
            List<VIConnection> connectionList = serverList ?? _obnSelector.GetConnectionListFromDispatchableParameters() ?? TryGetDefaultConnectionList();
            _obnSelector.ResolveParameters(connectionList);

            IList<VIObjectCoreInterop> moList;
            string parameterName;
            bool isServerParameterObnOnly;
            GetMoListFromCmdletParameter(out moList, out parameterName, out isServerParameterObnOnly);

            List<KeyValuePair<VIConnection, List<VIObjectCoreInterop>>> work =
               GroupByConnection(connectionList, serverList != null && !isServerParameterObnOnly, moList, parameterName);

            var executor = this as ParallelConnectionExecutor;
            List<TaskInterop> taskList = executor != null ? RunWorkers(executor, work) : RunDoWork(work);
            HandleTasks(taskList);
         }
         finally
         {
            _parameterBackupHelper.Restore();
         }
      }

      protected override void EndProcessingErrorHandled()
      {
         WriteRegisteredObsoleteWarnings();
      }

      /// <summary>
      /// Writes the object and remembers it for <see cref="OutputHelper.ReportErrorIfNotFound(string[], PropertyInfo)"/>.
      /// </summary>
      protected new void WriteObject(object sendToPipeline)
      {
         _outputHelper.Add(sendToPipeline);
         base.WriteObject(sendToPipeline);
      }

      protected new void WriteObject(object sendToPipeline, bool enumerateCollection)
      {
         var collection = sendToPipeline as IEnumerable;
         if (enumerateCollection && collection != null && !(sendToPipeline is string))
         {
            foreach (object item in collection)
               WriteObject(item);
         }
         else
         {
            WriteObject(sendToPipeline);
         }
      }

      /// <summary>
      /// Pairs each connection with its input objects. Without objects every connection is
      /// paired with null. Objects go to the connection their Uid names; with restrictToList only
      /// to one of connectionList, else to any open connection. Objects without a connection are
      /// reported.
      /// </summary>
      private List<KeyValuePair<VIConnection, List<VIObjectCoreInterop>>> GroupByConnection(
         List<VIConnection> connectionList, bool restrictToList, IList<VIObjectCoreInterop> moList, string parameterName)
      {
         var result = new List<KeyValuePair<VIConnection, List<VIObjectCoreInterop>>>();
         if (moList == null)
         {
            foreach (VIConnection connection in connectionList)
               result.Add(new KeyValuePair<VIConnection, List<VIObjectCoreInterop>>(connection, null));
            return result;
         }

         var indexByConnection = new Dictionary<string, int>();
         foreach (VIObjectCoreInterop mo in moList)
         {
            if (mo == null)
               continue;
            string connectionId = DistinguishedName.GetConnectionDn(mo.Uid);
            int index;
            if (connectionId != null && indexByConnection.TryGetValue(connectionId, out index))
            {
               result[index].Value.Add(mo);
               continue;
            }

            VIConnection connection = connectionId == null ? null : connectionList.Find(c => c != null && c.Uid == connectionId);
            if (connection == null && !restrictToList && connectionId != null)
               connection = CoreServiceFactory.CoreService.ConnectionService.GetConnection(connectionId);
            if (connection == null)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException(
                  "Core_BaseCmdlet_GroupByConnection_NoConnection", ErrorCategory.InvalidArgument,
                  string.Format(restrictToList
                        ? "The object '{0}' of parameter '{1}' is not on any of the servers given by the Server parameter."
                        : "The object '{0}' of parameter '{1}' is on a server that is not connected.",
                     mo.Uid, parameterName),
                  VimExceptionSeverity.Error, mo, null, null, connectionId));
               continue;
            }
            indexByConnection[connectionId] = result.Count;
            result.Add(new KeyValuePair<VIConnection, List<VIObjectCoreInterop>>(connection, new List<VIObjectCoreInterop> { mo }));
         }
         return result;
      }

      /// <summary>
      /// DoWork per connection on the pipeline thread; an error on one connection is reported
      /// and the others still run.
      /// </summary>
      private List<TaskInterop> RunDoWork(List<KeyValuePair<VIConnection, List<VIObjectCoreInterop>>> work)
      {
         var taskList = new List<TaskInterop>();
         foreach (KeyValuePair<VIConnection, List<VIObjectCoreInterop>> item in work)
         {
            try
            {
               List<TaskInterop> tasks = DoWork(item.Key, item.Value);
               if (tasks != null)
                  taskList.AddRange(tasks);
            }
            catch (VimException ex)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            }
            FlushPendingOutput();
         }
         return taskList;
      }

      /// <summary>
      /// One worker per connection, each on its own thread with the error scopes of the caller;
      /// their output is written from the pipeline thread as it comes.
      /// </summary>
      private List<TaskInterop> RunWorkers(ParallelConnectionExecutor executor, List<KeyValuePair<VIConnection, List<VIObjectCoreInterop>>> work)
      {
         var sink = new ThreadSafeList();
         var threads = new List<Thread>();
         var taskList = new List<TaskInterop>();
         var failures = new List<KeyValuePair<string, Exception>>();
         ErrorCallbackScope scope = ErrorCallbackScope.Current;
         CultureInfoPair culture = CultureInfoPair.Current;

         foreach (KeyValuePair<VIConnection, List<VIObjectCoreInterop>> item in work)
         {
            string connectionId = item.Key == null ? null : item.Key.Id;
            CmdletWorker worker = executor.CreateWorker(sink, connectionId, item.Value);
            var thread = new Thread(() =>
            {
               culture.Apply();
               CmdletContext.RunAs(this, scope, () =>
               {
                  try
                  {
                     List<TaskInterop> tasks = worker.Run();
                     if (tasks != null)
                     {
                        lock (taskList)
                           taskList.AddRange(tasks);
                     }
                  }
                  catch (Exception ex)
                  {
                     lock (failures)
                        failures.Add(new KeyValuePair<string, Exception>(connectionId, ex));
                  }
               });
            });
            thread.IsBackground = true;
            thread.Name = string.Format("{0} worker for {1}", MyInvocation.MyCommand.Name, connectionId);
            threads.Add(thread);
         }

         foreach (Thread thread in threads)
            thread.Start();

         foreach (Thread thread in threads)
         {
            while (!thread.Join(WorkerOutputPollMilliseconds))
               WriteWorkerOutput(executor, sink);
         }
         WriteWorkerOutput(executor, sink);

         foreach (KeyValuePair<string, Exception> failure in failures)
         {
            if (failure.Value is DistributedTerminatingException || failure.Value is PipelineStoppedException)
               throw failure.Value;
         }
         foreach (KeyValuePair<string, Exception> failure in failures)
         {
            CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.ToVimException(failure.Value, failure.Key));
         }
         return taskList;
      }

      private void WriteWorkerOutput(ParallelConnectionExecutor executor, ThreadSafeList sink)
      {
         foreach (object obj in sink.TakeAll())
            executor.WriteOutput(obj);
         FlushPendingOutput();
      }

      /// <summary>
      /// Writes the tasks when the cmdlet runs async; otherwise waits on them, shows their
      /// progress and writes their results (a failed task's error is reported).
      /// </summary>
      private void HandleTasks(List<TaskInterop> taskList)
      {
         taskList.RemoveAll(task => task == null);
         if (taskList.Count == 0)
            return;

         if (ShouldRunAsync)
         {
            foreach (TaskInterop task in taskList)
               WriteObject(task);
            return;
         }

         var activityIds = new Dictionary<string, int>();
         CoreServiceFactory.CoreService.TaskService.WaitForTask(taskList, (task, result, isCompleted) =>
         {
            int activityId;
            if (!activityIds.TryGetValue(task.Uid, out activityId))
            {
               activityId = activityIds.Count + 1;
               activityIds.Add(task.Uid, activityId);
            }
            var progress = new ProgressRecord(activityId, !string.IsNullOrEmpty(task.Description) ? task.Description : !string.IsNullOrEmpty(task.Name) ? task.Name : task.Uid,
               string.Format("{0}%", (int)task.PercentComplete));
            progress.PercentComplete = Math.Max(0, Math.Min(100, (int)task.PercentComplete));

            if (!isCompleted)
            {
               WriteProgress(progress);
               return;
            }

            progress.RecordType = ProgressRecordType.Completed;
            WriteProgress(progress);
            var error = result as Exception;
            if (error != null)
               CoreServiceFactory.CoreService.ErrorService.ProcessError(error);
            else if (result != null)
               WriteObject(result, true);
         });
      }

      #endregion

      #region Messages

      /// <summary>
      /// Shows the warning at the next processing step (when obsolete warnings are displayed);
      /// with once, only once in the session. Used by parameter setters, which run while the
      /// cmdlet is being bound.
      /// </summary>
      protected void RegisterObsoleteWarning(string message, bool once)
      {
         if (once)
         {
            lock (s_registeredOnceWarnings)
            {
               if (!s_registeredOnceWarnings.Add(message))
                  return;
            }
         }
         _obsoleteWarnings.Add(message);
      }

      private void WriteRegisteredObsoleteWarnings()
      {
         if (_obsoleteWarnings.Count == 0)
            return;
         if (DisplayObsoleteWarnings)
         {
            foreach (string message in _obsoleteWarnings)
               WriteWarning(message);
         }
         _obsoleteWarnings.Clear();
      }

      /// <summary>
      /// The text for ShouldProcess: the given parameters that are bound, with their values,
      /// e.g. "Name: 'port1', Description: 'uplink'".
      /// </summary>
      protected string GetConfirmMessage(params string[] parameterNames)
      {
         var parts = new List<string>();
         foreach (string parameterName in parameterNames)
         {
            object value;
            if (!MyInvocation.BoundParameters.TryGetValue(parameterName, out value))
               continue;
            parts.Add(string.Format("{0}: '{1}'", parameterName, FormatValue(value)));
         }
         return string.Join(", ", parts);
      }

      private static string FormatValue(object value)
      {
         var psObject = value as PSObject;
         if (psObject != null)
            value = psObject.BaseObject;
         if (value == null)
            return string.Empty;
         var collection = value as IEnumerable;
         if (collection == null || value is string)
            return value.ToString();
         var items = new List<string>();
         foreach (object item in collection)
            items.Add(FormatValue(item));
         return string.Join(", ", items);
      }

      #endregion

      /// <summary>
      /// The culture of the pipeline thread, handed to the worker threads.
      /// </summary>
      private struct CultureInfoPair
      {
         private System.Globalization.CultureInfo _culture;
         private System.Globalization.CultureInfo _uiCulture;

         internal static CultureInfoPair Current
         {
            get
            {
               return new CultureInfoPair
               {
                  _culture = Thread.CurrentThread.CurrentCulture,
                  _uiCulture = Thread.CurrentThread.CurrentUICulture
               };
            }
         }

         internal void Apply()
         {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
         }
      }
   }
}
