/*
 * Datastore view that moves data in both directions. PopulateFromSchemaObject and UpdateViewData
 * read the datastore's state from a schema object or a GET on its href. GetSchemaObject and
 * UpdateServerData_Task send the view's state with a PUT and return the server task.
 * UpdateServerData is the same PUT followed by Wait on that task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A datastore of a VI server made available to the cloud.
   /// </summary>
   public class Datastore : Entity
   {
      /// <summary>
      /// Null means the value is unknown or not to be sent; see the Specified handling below.
      /// </summary>
      private bool? _enabled;
      private string _type;
      private VimObjectRef _vimObjectRef;

      #region Constructor
      internal Datastore(EvteTo.VimAutomation.Cloud.Schema.DatastoreType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.DatastoreType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.DatastoreType)schemaObjectData;
         // Enabled is copied only when the server marked it as specified. If a later refresh omits
         // it, the value read earlier stays in the view and is not reset to null.
         if (schemaObject.EnabledSpecified)
         {
            this._enabled = schemaObject.Enabled;
         }
         this._type = schemaObject.Type;
         // The nested object reference is converted into its own view type instead of keeping the
         // raw schema object.
         this._vimObjectRef = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(schemaObject.VimObjectRef, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Datastore(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Datastore()
      {
      }
      #endregion

      #region Properties
      public bool? Enabled
      {
         get
         {
            return _enabled;
         }

         set
         {
            _enabled = value;
         }
      }

      public string Type
      {
         get
         {
            return _type;
         }

         set
         {
            _type = value;
         }
      }

      public VimObjectRef VimObjectRef
      {
         get
         {
            return _vimObjectRef;
         }

         set
         {
            _vimObjectRef = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.DatastoreType tempVar = new EvteTo.VimAutomation.Cloud.Schema.DatastoreType();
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
         // XmlSerializer writes Enabled only when EnabledSpecified is true. Example: Enabled =
         // false gives Enabled false with the flag set, so false is sent; Enabled = null leaves
         // the flag false, so the element is left out.
         if (this.Enabled.HasValue)
         {
            tempVar.Enabled = this.Enabled.Value;
            tempVar.EnabledSpecified = true;
         }
         tempVar.Type = this.Type;
         // A null reference is left null on the schema object instead of being converted.
         if (this.VimObjectRef != null)
         {
            tempVar.VimObjectRef = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefType)this.VimObjectRef.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.DatastoreType schemaObject;
         // Any failure is turned into a CloudException by ExceptionUtil, carrying the server's
         // Error document when one was sent. The view's fields are untouched in that case, because
         // population happens only after the GET succeeds.
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.DatastoreType>(GetHref());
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
         // The view is turned into a schema object first, and that object is what
         // BeforeUpdateServerData receives and what gets sent.
         EvteTo.VimAutomation.Cloud.Schema.DatastoreType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.DatastoreType)GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         // The request callback writes the schema object as the request body through the client's
         // message converters. The response extractor reads the reply back as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.DatastoreType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            // PUT goes to the view's own href, and failures are converted the same way as in
            // UpdateViewData.
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Returns as soon as the server answers with the task; the view's fields are not
         // refreshed from the server, so call UpdateViewData to see the result.
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Synchronous form: the same PUT as UpdateServerData_Task, then Wait on the returned task
      /// before returning.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }
   }
}
