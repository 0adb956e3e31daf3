/*
 * Builds a task snapshot from a dictionary of server task-info values keyed by property path,
 * using the paths registered in the static class info. Create walks the dictionary and converts
 * each recognized value. It forces progress to 100 on success, falls back to the description when
 * the name is empty, and converts times to local before calling the private constructor.
 * ExtensionData fetches a fresh server view of the task on its first unlocked read, under a lock
 * on the instance; LockUpdates and UnlockUpdates toggle a flag that suppresses this fetch. Among
 * the task properties only CmdletTaskInfo has a setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
   public class TaskImpl : VIObjectImpl, EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop, EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop, EvteTo.VimAutomation.ViCore.Types.V1.ExtensionData
   {
      private DateTime? _finishTime; // NOTE: nullable
      private readonly bool _isCancelable;
      private string _objectId;
      private float _percentComplete;
      private object _result;
      private DateTime _startTime;
      private TaskState _state;
      private string _description;
      private CmdletTaskInfo _cmdletTaskInfo;

      #region TaskInterop Properties

      public string ServerId { get { return _connectionId; } }

      public TaskState State { get { return _state; } }

      public bool IsCancelable { get { return _isCancelable; } }

      public float PercentComplete
      {
         get
         {
            // Finished states report 100 whatever was stored; any other state is capped at 99. For
            // example, a running task with progress 100 reports 99, and a failed task stored at 40
            // reports 100.
            return State == TaskState.Success || State == TaskState.Failed ? 100 : Math.Min(_percentComplete, 99);
         }
      }

      public DateTime StartTime { get { return _startTime; } }

      public DateTime? FinishTime { get { return _finishTime; } }

      public string ObjectId { get { return _objectId; } }  // For some tasks it is not set

      public object Result { get { return _result; } }

      public string Description { get { return _description; } }

      CmdletTaskInfo EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop.CmdletTaskInfo
      {
         get { return _cmdletTaskInfo; }
         set { _cmdletTaskInfo = value; }
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Private, so instances come only from Create, which passes times already converted to
      /// local.
      /// </summary>
      private TaskImpl(
         string name, TaskState state, bool cancelable, float percentComplete, DateTime startTime, DateTime? finishTime, string objectId,
         object result, string description, ManagedObjectReference moRef, VimClient client, EvteTo.Vim.Task extensionData
      )
         : base(moRef, name, "Task", client)
      {
         _state = state;
         _isCancelable = cancelable;
         _percentComplete = percentComplete;
         _startTime = startTime;
         _finishTime = finishTime;
         _objectId = objectId;
         _description = description;
         _result = result;
         _extensionData = extensionData;
      }

      #endregion

      #region Internal methods

      internal static ManagedClassInfo ClassInfo
      {
         get
         {
            return s_classInfo;
         }
      }

      #endregion

      #region Private members

      private static readonly ManagedClassInfo s_classInfo;

      static TaskImpl()
      {
         // These paths are the keys Create recognizes; a path added here also needs a matching
         // branch in Create, or its value is ignored.
         s_classInfo = new ManagedClassInfo("Task", typeof(TaskImpl), "Task", new Dictionary<string, ApiVersion>());
         s_classInfo.Properties.Add("info.name", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.state", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.progress", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.startTime", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.completeTime", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.entity", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.result", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.cancelable", ApiVersion.Ignore);
         s_classInfo.Properties.Add("info.descriptionId", ApiVersion.Ignore);
      }

      #endregion 
   
      #region TaskImpl members

      /// <summary>
      /// Absent keys keep their defaults: Queued, not cancelable, progress 0, DateTime.MinValue
      /// start, no finish time. Unrecognized keys are skipped. Each cast throws if a value has
      /// another runtime type.
      /// </summary>
      internal static TaskImpl Create(ManagedObjectReference moRef, VimClient client, Dictionary<string, object> props, object extensionData)
      {
         string taskName = null;
         TaskState state = TaskState.Queued;
         bool cancelable = false;
         float progress = 0;
         DateTime startTime = DateTime.MinValue;
         DateTime? finishTime = null;
         string objectId = null;
         object result = null;
         string description = null;
         foreach (string paramName in props.Keys)
         {
            object value = props[paramName];
            if (paramName.Equals("info.name"))
            {
               taskName = (string)value;
            }
            else if (paramName.Equals("info.state"))
            {
               // Maps the server state enum to the local TaskState by member name.
               state = CommonUtil.ConvertEnumNameBased<TaskState>((TaskInfoState)value);
            }
            else if (paramName.Equals("info.progress"))
            {
               // The value must be a boxed int; unboxing any other numeric type throws
               // InvalidCastException.
               progress = (int)value;
            }
            else if (paramName.Equals("info.startTime"))
            {
               startTime = (DateTime)value;   // The sdk client should internally be using GMT time!!!
            }
            else if (paramName.Equals("info.completeTime"))
            {
               finishTime = (DateTime)value;  // The sdk client should internally be using GMT time!!!
            }
            else if (paramName.Equals("info.entity"))
            {
               // For example, an entity of type "VirtualMachine" with value "vm-42" gives
               // "VirtualMachine-vm-42".
               objectId = string.Format("{0}-{1}", ((ManagedObjectReference)value).Type, ((ManagedObjectReference)value).Value);
            }
            else if (paramName.Equals("info.result"))
            {
               result = value;
            }
            else if (paramName.Equals("info.cancelable"))
            {
               cancelable = (bool)value;
            }
            else if (paramName.Equals("info.descriptionId"))
            {
               // Only the resolved text from the static data service is kept; the raw
               // descriptionId is not stored.
               description = client.StaticDataService.GetTaskDescription((string)value);
            }
         }

         // Keeps the stored progress consistent with a successful state even if the server
         // reported less.
         if (state == TaskState.Success && progress != 100)
         {
            progress = 100;
         }

         // If both the name and the description are missing, the name stays null or empty.
         if (string.IsNullOrEmpty(taskName))
         {
            taskName = description;
         }

         // A null extensionData passes the cast, but an object that is not an EvteTo.Vim.Task
         // throws InvalidCastException.
         var task = new TaskImpl(
            taskName, state, cancelable, progress, startTime.ToLocalTime(), finishTime.HasValue ? finishTime.Value.ToLocalTime() : (DateTime?)null,
            objectId, result, description, moRef, client, (EvteTo.Vim.Task)extensionData
         );

         return task;
      }

      /// <summary>
      /// An object that refers to the specific MoRef
      /// </summary>
      private object _extensionData;

      /// <summary>
      /// Whether the extension data has been updated.
      /// </summary>
      private bool _extensionDataUpdated;

      /// <summary>
      /// While true, ExtensionData returns whatever it already holds without fetching.
      /// </summary>
      private bool _lock;
      
      /// <summary>
      /// The object passed to Create is replaced on the first unlocked read, and later reads reuse
      /// the fetched view. If the fetch throws, the flag stays false, so the next read retries.
      /// </summary>
      public object ExtensionData
      {
         get
         {
            lock (this)
            {
               if (!_extensionDataUpdated && !_lock)
               {
                  _extensionData = UpdateExtensionData();
                  _extensionDataUpdated = true;
               }

               return _extensionData;
            }
         }
      }

      /// <summary>
      /// Reads made while locked may return the object given to Create, or null.
      /// </summary>
      void EvteTo.VimAutomation.ViCore.Types.V1.ExtensionData.LockUpdates()
      {
         lock (this)
         {
            _lock = true;
         }
      }

      void EvteTo.VimAutomation.ViCore.Types.V1.ExtensionData.UnlockUpdates()
      {
         lock (this)
         {
            _lock = false;
         }
      }

      /// <summary>
      /// Builds a new view bound to this task's MoRef on the connection's client and fills it from
      /// the server. Any failure is rethrown as the exception produced by the error service for
      /// this message key.
      /// </summary>
      private object UpdateExtensionData()
      {
         // Requires the connectivity service to be a ConnectivityServiceImpl; any other
         // implementation makes this cast throw.
         var task = new EvteTo.Vim.Task(
            ((ConnectivityServiceImpl)((VIObjectCoreInterop)this).Client.ConnectivityService).ViNetClient, MoRef
         );

         try
         {
            task.UpdateViewData();
         }
         catch (Exception ex)
         {
            throw ((VIObjectCoreInterop)this).Client.ErrorService.ConvertRawServerException("Client20_TaskImpl_UpdateExtensionData_ViError", ex);
         }

         return task;
      }

      #endregion
   }
}
