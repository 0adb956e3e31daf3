/*
 * Presents a catalog media item as a view over the schema MediaType and exchanges it with the
 * server over REST. Population lets the base fill the inherited state, then copies the owner, size
 * and storage-profile reference. GetSchemaObject rebuilds a full MediaType from the inherited and
 * own fields. UpdateViewData reads it back with GET, UpdateServerData_Task sends it with PUT, and
 * Delete_Task issues DELETE, each against GetHref() through Client.RestClient, with any exception
 * rethrown as converted by ExceptionUtil.ConvertException. The blocking UpdateServerData and
 * Delete call the _Task variants and wait on the returned Task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A media image (ISO or floppy) of a catalog.
   /// </summary>
   public class Media : ResourceEntity
   {
      private Owner _owner;
      /// <summary>
      /// Copied as a plain number. Zero is also what a freshly constructed view holds, and
      /// GetSchemaObject always writes the value back.
      /// </summary>
      private long _size;
      private Reference _vdcStorageProfile;

      #region Constructor
      internal Media(EvteTo.VimAutomation.Cloud.Schema.MediaType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.MediaType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MediaType)schemaObjectData;
         // Owner and VdcStorageProfile go through SchemaConvertable.ConvertFromSchemaObject with
         // the same client this view was given.
         this._owner = SchemaConvertable.ConvertFromSchemaObject<Owner>(schemaObject.Owner, client);
         this._size = schemaObject.size;
         this._vdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VdcStorageProfile, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Media(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Media()
      {
      }
      #endregion

      #region Properties
      public Owner Owner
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

      public long Size
      {
         get
         {
            return _size;
         }

         set
         {
            _size = value;
         }
      }

      public Reference VdcStorageProfile
      {
         get
         {
            return _vdcStorageProfile;
         }

         set
         {
            _vdcStorageProfile = value;
         }
      }

      #endregion

      /// <summary>
      /// Inherited fields are copied first: identity, extensions, links, name, description, tasks,
      /// files and status. This class's own fields come after. Nested views are converted by their
      /// own GetSchemaObject and cast to the schema type.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MediaType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MediaType();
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
         // Each Link view becomes a LinkType at the same index. Entries must be non-null, because
         // each one's GetSchemaObject is called.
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
         if (this.Files != null)
         {
            tempVar.Files = (EvteTo.VimAutomation.Cloud.Schema.FilesListType)this.Files.GetSchemaObject();
         }
         // statusSpecified is set to true only when Status has a value, which is how the schema
         // object marks status as present. Otherwise both fields stay at their defaults.
         if (this.Status.HasValue)
         {
            tempVar.status = this.Status.Value;
            tempVar.statusSpecified = true;
         }
         if (this.Owner != null)
         {
            tempVar.Owner = (EvteTo.VimAutomation.Cloud.Schema.OwnerType)this.Owner.GetSchemaObject();
         }
         tempVar.size = this.Size;
         if (this.VdcStorageProfile != null)
         {
            tempVar.VdcStorageProfile = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.VdcStorageProfile.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         // Any exception from the GET, including an HTTP error, is converted before it leaves. On
         // success the fields are replaced through the same PopulateFromSchemaObject that the
         // constructor uses.
         EvteTo.VimAutomation.Cloud.Schema.MediaType schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.MediaType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         EvteTo.VimAutomation.Cloud.Schema.MediaType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MediaType)GetSchemaObject();
         // BeforeUpdateServerData receives the schema object after it is built and before it is
         // serialized, so changes made there reach the PUT body.
         BeforeUpdateServerData(schemaObject);
         // The callback serializes the MediaType as the request body using the client's message
         // converters. The extractor reads the reply as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.MediaType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      public void UpdateServerData()
      {
         // Blocks on the task returned by the PUT. Whatever Task.Wait does with a failed task is
         // what the caller sees.
         Task task = UpdateServerData_Task();
         task.Wait();
      }

      /// <summary>
      /// Deletes the object with DELETE on its href and returns the server task.
      /// </summary>
      public override Task Delete_Task()
      {
         // No body is sent. The callback only sets the Accept header for a TaskType reply.
         var requestCallback = new Spring.Rest.Client.Support.AcceptHeaderRequestCallback(typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.DELETE, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Deletes the object and waits until the server task completes.
      /// </summary>
      public void Delete()
      {
         Task task = Delete_Task();
         task.Wait();
      }
   }
}
