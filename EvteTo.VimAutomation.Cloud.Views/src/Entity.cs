/*
 * Adds a name, a description and in-progress tasks to the identifiable-resource view, and maps
 * them to and from an EntityType schema object. PopulateFromSchemaObject lets the base fill the
 * id, href and other inherited fields before reading this type's three. GetSchemaObject writes
 * every inherited field and these three into a new EntityType. Deletion is not offered here:
 * Delete_Task throws unless a subclass overrides it.
 */
using System;

using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Entity Type
   /// </summary>
   public class Entity : IdentifiableResource
   {
      private string _name;
      private string _description;
      private TasksInProgress _tasks;

      #region Constructor
      internal Entity(EntityType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EntityType schemaObject = (EntityType)schemaObjectData;
         this._name = schemaObject.name;
         this._description = schemaObject.Description;
         // Tasks is converted into a TasksInProgress view bound to the same client.
         this._tasks = schemaObject.Tasks.ConvertFromSchemaObject<TasksInProgress>(client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Entity(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Entity()
      {
      }
      #endregion

      #region Properties


      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            _name = value;
         }
      }

      public string Description
      {
         get
         {
            return _description;
         }

         set
         {
            _description = value;
         }
      }

      public TasksInProgress Tasks
      {
         get
         {
            return _tasks;
         }

         set
         {
            _tasks = value;
         }
      }

      #endregion

      /// <summary>
      /// Fills the inherited fields itself rather than calling the base method, so any field added
      /// to IdentifiableResource.GetSchemaObject must also be added here. VCloudExtension and Link
      /// entries are converted one at a time, and a null collection leaves its schema field unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
          EntityType tempVar = new EntityType();
          tempVar.id = this.Id;
          tempVar.name = this.Name;
          tempVar.type = this.Type;
          tempVar.operationKey = this.OperationKey;
          tempVar.href = this.Href;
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
          tempVar.Description = this.Description;
          // Tasks is copied only when set; a null Tasks leaves the schema Tasks unset.
          if (Tasks != null)
          {
              tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)Tasks.GetSchemaObject();
          }
          return tempVar;
      }

       /// <summary>
       /// Start a task that deletes the identified resource. If the resource
       /// is deletable, this will be a generic operation. Otherwise an
       /// exception will be thrown.
       /// </summary>
       /// <returns>A vcloud task that watches over the deletion.</returns>
      public virtual Task Delete_Task()
      {
         // The default for entity types that have no delete operation; a deletable subclass
         // overrides this to return its own task.
         throw new NotSupportedException();
      }
   }
}
