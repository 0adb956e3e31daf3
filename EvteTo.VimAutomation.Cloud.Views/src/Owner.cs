/*
 * Represents the owner of an entity, whose only field of its own is a reference to a user.
 * PopulateFromSchemaObject and UpdateViewData read the owner from a schema object or from the
 * server. GetSchemaObject rebuilds a schema object from href, type, extensions, links and the
 * user. UpdateServerData_Task sends that object with PUT and wraps the server's reply in a Task.
 * UpdateServerData does the same and then waits on the task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The owner of an entity; it is changed by setting User and calling UpdateServerData.
   /// </summary>
   public class Owner : Resource
   {
      /// <summary>
      /// The user reference read from the schema object; a caller sets it through User before
      /// sending.
      /// </summary>
      private Reference _user;

      #region Constructor
      internal Owner(EvteTo.VimAutomation.Cloud.Schema.OwnerType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.OwnerType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OwnerType)schemaObjectData;
         // Replaced on each population, so a refresh discards any user set locally.
         this._user = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.User, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Owner(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Owner()
      {
      }
      #endregion

      #region Properties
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
         EvteTo.VimAutomation.Cloud.Schema.OwnerType tempVar = new EvteTo.VimAutomation.Cloud.Schema.OwnerType();
         // href and type are copied, so the schema object names the same resource as this view.
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // A null extension array leaves the schema field unassigned. Otherwise slot i receives
         // the schema form of extension i, and the length is kept.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Links are converted the same way as the extensions above: skipped when null, otherwise
         // copied index by index.
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         // User is converted only when one is set, so a null User leaves the schema field empty.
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
         EvteTo.VimAutomation.Cloud.Schema.OwnerType schemaObject;
         try
         {
            // A GET on the href, with the body read as an OwnerType.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.OwnerType>(GetHref());
         }
         catch (Exception e)
         {
            // The fields are untouched when the request fails, because population happens only
            // after a successful read.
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
         // The request body is taken from the current state. BeforeUpdateServerData receives it
         // before sending, so anything it changes goes into the PUT.
         EvteTo.VimAutomation.Cloud.Schema.OwnerType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OwnerType)GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         // Serializes the body as an OwnerType using the client's registered message converters.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.OwnerType), Client.RestClient.MessageConverters);
         // The reply body is read as a TaskType with the same converters.
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            // A PUT to this view's href. The server answers with a task rather than the updated
            // owner.
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            // Any failure from the REST call is converted with the client's context before it is
            // rethrown.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // The task is wrapped for the caller and returned without waiting for it.
         return new Task(taskData, Client);
      }

      /// <summary>
      /// The blocking form of UpdateServerData_Task: it returns only after Wait on the returned
      /// task completes.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }
   }
}
