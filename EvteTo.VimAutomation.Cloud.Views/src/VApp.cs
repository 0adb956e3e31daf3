/*
 * Holds a vApp view and moves its state between the schema type the cloud server reads and writes
 * and plain view properties. Populating lets the base class fill the shared fields first, then
 * converts the owner and children and copies the descriptor flag. GetSchemaObject goes the other
 * way and rebuilds a whole schema object from every property, base ones included.
 * UpdateServerData_Task sends that rebuilt object with PUT and wraps the returned server task, so
 * the server receives whatever the properties hold at the time of the call.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A vApp: its owner, its virtual machines and whether it is in maintenance mode.
   /// </summary>
   public class VApp : AbstractVApp
   {
      private Owner _owner;
      private VAppChildren _children;
      private bool? _ovfDescriptorUploaded;

      #region Constructor
      internal VApp(EvteTo.VimAutomation.Cloud.Schema.VAppType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs from the internal constructor. The base call comes first so the shared resource and
      /// entity fields are set before the vApp fields, and AfterUpdateFromServer runs last, once
      /// every field is filled.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any other schema type, so callers must pass a
         // VAppType.
         EvteTo.VimAutomation.Cloud.Schema.VAppType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppType)schemaObjectData;
         this._owner = SchemaConvertable.ConvertFromSchemaObject<Owner>(schemaObject.Owner, client);
         this._children = SchemaConvertable.ConvertFromSchemaObject<VAppChildren>(schemaObject.Children, client);
         // The value is copied only when the server marked it as present. With the flag false the
         // field is left as it was, which on a newly built view is null.
         if (schemaObject.ovfDescriptorUploadedSpecified)
         {
            this._ovfDescriptorUploaded = schemaObject.ovfDescriptorUploaded;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VApp(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VApp()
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

      public VAppChildren Children
      {
         get
         {
            return _children;
         }

         set
         {
            _children = value;
         }
      }

      public bool? OvfDescriptorUploaded
      {
         get
         {
            return _ovfDescriptorUploaded;
         }

         set
         {
            _ovfDescriptorUploaded = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         // Builds a fresh schema object on each call from the current properties. Nested views
         // such as links, extensions, tasks and files are converted by their own GetSchemaObject.
         EvteTo.VimAutomation.Cloud.Schema.VAppType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VAppType();
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            // Each extension is converted at the same index, so two extensions give a schema array
            // of two in the same order.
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
         if (this.Files != null)
         {
            tempVar.Files = (EvteTo.VimAutomation.Cloud.Schema.FilesListType)this.Files.GetSchemaObject();
         }
         // Each nullable value goes out together with its Specified flag. With Status null the
         // flag stays false and the element is left out; with a value the flag is set to true, so
         // the value is written.
         if (this.Status.HasValue)
         {
            tempVar.status = this.Status.Value;
            tempVar.statusSpecified = true;
         }
         if (this.Deployed.HasValue)
         {
            tempVar.deployed = this.Deployed.Value;
            tempVar.deployedSpecified = true;
         }
         if (this.VAppParent != null)
         {
            tempVar.VAppParent = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.VAppParent.GetSchemaObject();
         }
         // The inherited Section array is converted into the schema Items array.
         tempVar.Items = Util.CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, EvteTo.VimAutomation.Cloud.Schema.Section_Type>(this.Section);
         if (this.DateCreated.HasValue)
         {
            tempVar.DateCreated = this.DateCreated.Value;
            tempVar.DateCreatedSpecified = true;
         }
         if (this.Owner != null)
         {
            tempVar.Owner = (EvteTo.VimAutomation.Cloud.Schema.OwnerType)this.Owner.GetSchemaObject();
         }
         if (this.Children != null)
         {
            tempVar.Children = (EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType)this.Children.GetSchemaObject();
         }
         if (this.OvfDescriptorUploaded.HasValue)
         {
            tempVar.ovfDescriptorUploaded = this.OvfDescriptorUploaded.Value;
            tempVar.ovfDescriptorUploadedSpecified = true;
         }
         return tempVar;
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         // The body comes from the view's current properties, and BeforeUpdateServerData receives
         // it before the request callback is built from it.
         EvteTo.VimAutomation.Cloud.Schema.VAppType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppType)GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         // The request callback writes the object as a VAppType body with the client's message
         // converters, and the extractor reads the response body as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.VAppType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            // Any failure of the request, whatever its type, is rethrown as the exception that
            // ConvertException makes for this client.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Blocks the caller by calling Wait on the task that UpdateServerData_Task returns.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }
   }
}
