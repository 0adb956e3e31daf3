using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System.Threading;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Cloud.Views.Resources;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A task of the cloud server: a long running operation on an owner object, with its status,
   /// progress and error.
   /// </summary>
   public class Task : Entity
   {
      private Reference _user;
      private string _status;
      private string _operationName;
      private Reference _owner;
      private Error _error;
      private int? _progress;

      #region Constructor
      internal Task(EvteTo.VimAutomation.Cloud.Schema.TaskType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.TaskType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.TaskType)schemaObjectData;
         this._status = schemaObject.status;
         this._operationName = schemaObject.operationName;
         this._owner = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Owner, client);
         this._error = SchemaConvertable.ConvertFromSchemaObject<Error>(schemaObject.Error, client);
         if (schemaObject.ProgressSpecified)
         {
            this._progress = schemaObject.Progress;
         }
         this._user = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.User, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Task(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Task()
      {
      }
      #endregion

      #region Properties
      public string Status
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

      public string OperationName
      {
         get
         {
            return _operationName;
         }

         set
         {
            _operationName = value;
         }
      }

      public Reference Owner
      {
         get
         {
            return _owner;
         }

         set
         {
            _owner = value;
         }
      }

      public Error Error
      {
         get
         {
            return _error;
         }

         set
         {
            _error = value;
         }
      }

      public int? Progress
      {
         get
         {
            return _progress;
         }

         set
         {
            _progress = value;
         }
      }

      public Reference User
      {
         get
         {
            return _user;
         }

         set
         {
            _user = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.TaskType tempVar = new EvteTo.VimAutomation.Cloud.Schema.TaskType();
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         tempVar.name = this.Name;
         tempVar.Description = this.Description;
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         tempVar.status = this.Status;
         tempVar.operationName = this.OperationName;
         if (this.Owner != null)
         {
            tempVar.Owner = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Owner.GetSchemaObject();
         }
         if (this.Error != null)
         {
            tempVar.Error = (EvteTo.VimAutomation.Cloud.Schema.ErrorType)this.Error.GetSchemaObject();
         }
         if (this.Progress.HasValue)
         {
            tempVar.Progress = this.Progress.Value;
            tempVar.ProgressSpecified = true;
         }
         if (this.User != null)
         {
            tempVar.User = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.User.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.TaskType schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Status values of a task that has not finished yet, and of a task that succeeded.
      /// </summary>
      internal const string STATUS_QUEUED = "queued";
      internal const string STATUS_PRE_RUNNING = "preRunning";
      internal const string STATUS_RUNNING = "running";
      internal const string STATUS_SUCCESS = "success";

      /// <summary>
      /// Time between two reads of the task while Wait polls it.
      /// </summary>
      private static readonly TimeSpan POLL_INTERVAL = TimeSpan.FromMilliseconds(500);

      private bool IsRunning
      {
         get
         {
            return Status == STATUS_QUEUED || Status == STATUS_PRE_RUNNING || Status == STATUS_RUNNING;
         }
      }

      /// <summary>
      /// Blocks until the task ends, reading it from the server every half second. A task that
      /// ends in any state but success raises a CloudException that carries the task's error.
      /// </summary>
      public void Wait()
      {
         Wait(Timeout.InfiniteTimeSpan);
      }

      /// <summary>
      /// Like Wait(), but gives up after <paramref name="timeout"/> and then returns false.
      /// </summary>
      /// <param name="timeout">The longest time to wait, or an infinite time span.</param>
      /// <returns>True when the task ended within the time.</returns>
      public bool Wait(TimeSpan timeout)
      {
         DateTime deadline = timeout == Timeout.InfiniteTimeSpan ? DateTime.MaxValue : DateTime.UtcNow + timeout;
         while (IsRunning)
         {
            if (DateTime.UtcNow >= deadline)
            {
               return false;
            }
            Thread.Sleep(POLL_INTERVAL);
            UpdateViewData();
         }
         if (Status != STATUS_SUCCESS)
         {
            string message = Error != null && !String.IsNullOrEmpty(Error.Message)
               ? Error.Message
               : String.Format(Strings.Views_Task_Wait_TaskFailed, Name ?? OperationName, Status);
            throw new CloudException(message, Error);
         }
         return true;
      }

      /// <summary>
      /// Asks the server to cancel the task.
      /// </summary>
      public void Cancel()
      {
         string operationHref = CommonUtils.BuildUrl(GetHref(), "/action/cancel");
         try
         {
            Client.RestClient.PostForMessage(operationHref, null);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
      }
   }
}
