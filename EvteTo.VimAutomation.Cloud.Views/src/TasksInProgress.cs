/*
 * Holds the tasks running on an entity as an array of Task views built from the schema
 * TasksInProgressType. PopulateFromSchemaObject fills the base data, converts each schema task
 * with SchemaConvertable.ConvertFromSchemaObject<Task> and then calls AfterUpdateFromServer.
 * GetSchemaObject writes back the extension attributes, the extension array and the task array.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The tasks that are running on an entity.
   /// </summary>
   public class TasksInProgress : VCloudExtensible
   {
      private Task[] _task;

      #region Constructor
      internal TasksInProgress(EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)schemaObjectData;
         // When the schema has no task array, _task is not touched, so it stays null on a new view
         // but keeps its old array if an existing view is populated again.
         if (schemaObject.Task != null)
         {
            // Array length and order follow the schema, with schema element i becoming task i.
            this._task = new Task[schemaObject.Task.Length];
            for (int i = 0; i < schemaObject.Task.Length; i++)
            {
               this._task[i] = SchemaConvertable.ConvertFromSchemaObject<Task>(schemaObject.Task[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public TasksInProgress()
      {
      }
      #endregion

      #region Properties
      public Task[] Task
      {
         get
         {
            return _task;
         }

         set
         {
            _task = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType tempVar = new EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Unlike the extension loop above, the task array goes through
         // CommonUtils.ConvertArrayToSchemaObject in one call.
         tempVar.Task = CommonUtils.ConvertArrayToSchemaObject<Task, EvteTo.VimAutomation.Cloud.Schema.TaskType>(this.Task);
         return tempVar;
      }
   }
}
