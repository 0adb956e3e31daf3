/*
 * Holds a vApp template view and its server operations. Populating lets the base entity fill the
 * shared fields, then converts the owner, the children and the sections and copies the scalar
 * values. GetSchemaObject rebuilds a complete schema object from every property. UpdateViewData
 * reads the template with GET and populates again. UpdateServerData_Task sends the rebuilt object
 * with PUT, and Delete_Task sends DELETE; request failures in each pass through
 * ExceptionUtil.ConvertException. The metadata and lease settings reads go through the client's
 * GetView on paths under the href, and each blocking method waits on the task returned by its
 * _Task partner.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A vApp template: its owner, its child templates and sections, and whether the OVF descriptor
   /// was uploaded.
   /// </summary>
   public class VAppTemplate : ResourceEntity
   {
      private Owner _owner;
      private VAppTemplateChildren _children;
      private OvfEnvelopeSection[] _section;
      private string _vAppScopedLocalId;
      private bool? _ovfDescriptorUploaded;
      private bool? _goldMaster;
      private DateTime? _dateCreated;

      #region Constructor
      internal VAppTemplate(EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base entity fields are filled first, and AfterUpdateFromServer runs last, once every
      /// template field is set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType)schemaObjectData;
         this._owner = SchemaConvertable.ConvertFromSchemaObject<Owner>(schemaObject.Owner, client);
         this._children = SchemaConvertable.ConvertFromSchemaObject<VAppTemplateChildren>(schemaObject.Children, client);
         // The schema Items become the sections. Null Items leave _section as it was. Two items
         // give two section views in the same order.
         if (schemaObject.Items != null)
         {
            this._section = new OvfEnvelopeSection[schemaObject.Items.Length];
            for (int i = 0; i < schemaObject.Items.Length; i++)
            {
               this._section[i] = SchemaConvertable.ConvertFromSchemaObject<OvfEnvelopeSection>(schemaObject.Items[i], client);
            }
         }
         this._vAppScopedLocalId = schemaObject.VAppScopedLocalId;
         // Each of the three nullable values is copied only when its Specified flag is set. An
         // unset flag leaves the field as it was, which on a new view is null.
         if (schemaObject.ovfDescriptorUploadedSpecified)
         {
            this._ovfDescriptorUploaded = schemaObject.ovfDescriptorUploaded;
         }
         if (schemaObject.goldMasterSpecified)
         {
            this._goldMaster = schemaObject.goldMaster;
         }
         if (schemaObject.DateCreatedSpecified)
         {
            this._dateCreated = schemaObject.DateCreated;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VAppTemplate(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VAppTemplate()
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

      public VAppTemplateChildren Children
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

      public OvfEnvelopeSection[] Section
      {
         get
         {
            return _section;
         }

         set
         {
            _section = value;
         }
      }

      public string VAppScopedLocalId
      {
         get
         {
            return _vAppScopedLocalId;
         }

         set
         {
            _vAppScopedLocalId = value;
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

      public bool? GoldMaster
      {
         get
         {
            return _goldMaster;
         }

         set
         {
            _goldMaster = value;
         }
      }

      public DateTime? DateCreated
      {
         get
         {
            return _dateCreated;
         }

         set
         {
            _dateCreated = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         // Builds a fresh schema object on each call. It carries id, operationKey, href and type
         // from the base, as well as every template property.
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType();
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
         if (this.Files != null)
         {
            tempVar.Files = (EvteTo.VimAutomation.Cloud.Schema.FilesListType)this.Files.GetSchemaObject();
         }
         // Status is written only when it has a value. A null Status leaves statusSpecified false,
         // so the element is left out.
         if (this.Status.HasValue)
         {
            tempVar.status = this.Status.Value;
            tempVar.statusSpecified = true;
         }
         if (this.Owner != null)
         {
            tempVar.Owner = (EvteTo.VimAutomation.Cloud.Schema.OwnerType)this.Owner.GetSchemaObject();
         }
         if (this.Children != null)
         {
            tempVar.Children = (EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType)this.Children.GetSchemaObject();
         }
         // The Section array is written back into Items, the same member that populating reads the
         // sections from, so the sections travel in both directions.
         tempVar.Items = CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, EvteTo.VimAutomation.Cloud.Schema.Section_Type>(this.Section);
         tempVar.VAppScopedLocalId = this.VAppScopedLocalId;
         if (this.OvfDescriptorUploaded.HasValue)
         {
            tempVar.ovfDescriptorUploaded = this.OvfDescriptorUploaded.Value;
            tempVar.ovfDescriptorUploadedSpecified = true;
         }
         if (this.GoldMaster.HasValue)
         {
            tempVar.goldMaster = this.GoldMaster.Value;
            tempVar.goldMasterSpecified = true;
         }
         // With a value, DateCreated is written and DateCreatedSpecified is set to true; with
         // null, the element is left out.
         if (this.DateCreated.HasValue)
         {
            tempVar.DateCreated = this.DateCreated.Value;
            tempVar.DateCreatedSpecified = true;
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType schemaObject;
         try
         {
            // Reads the href with GET as a VAppTemplateType, and any failure of that request is
            // rethrown through ConvertException.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Populating runs outside the try, so an exception while converting the response is not
         // passed through ConvertException. Flag-guarded fields that are missing from the response
         // keep their earlier values.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         // The PUT body comes from the current properties, and BeforeUpdateServerData receives it
         // before the request callback is built.
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType)GetSchemaObject();
         BeforeUpdateServerData(schemaObject);
         // The callback writes the body as a VAppTemplateType with the client's message
         // converters, and the extractor reads the reply as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType), Client.RestClient.MessageConverters);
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
         Task task = UpdateServerData_Task();
         task.Wait();
      }

      /// <summary>
      /// Deletes the object with DELETE on its href and returns the server task.
      /// </summary>
      public override Task Delete_Task()
      {
         // For DELETE the callback asks for a TaskType response through the Accept header and
         // writes no body.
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

      /// <summary>
      /// Reads the metadata of the template from the metadata href under the template's href.
      /// </summary>
      public virtual Metadata GetMetadata()
      {
         string locationHref = CommonUtils.BuildUrl(GetHref(), "/metadata");
         try
         {
            // The cast sits inside the try, so a view of another type raises InvalidCastException,
            // which then passes through ConvertException like a request failure.
            return (Metadata)Client.GetView(locationHref);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
      }

      /// <summary>
      /// Posts the metadata entries to the template's metadata href, which adds them or replaces
      /// the values of entries with the same keys, and returns the server task.
      /// </summary>
      public virtual Task CreateMetadata_Task(Metadata metadata)
      {
         // Converting the metadata and composing the href happen before the try, so failures there
         // reach the caller unconverted. The href is composed from the client's base address, this
         // view's href and a path pattern with an id placeholder.
         EvteTo.VimAutomation.Cloud.Schema.MetadataType metadataObject = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MetadataType>(metadata);
         string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, GetHref(), "/vAppTemplate/{id}/metadata");
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            // The converted metadata is the POST body, and the response is read as a TaskType and
            // wrapped in a Task for this client.
            taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, metadataObject);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Blocks until the task that creates the metadata completes.
      /// </summary>
      public void CreateMetadata(Metadata metadata)
      {
         Task task = CreateMetadata_Task(metadata);
         task.Wait();
      }

      /// <summary>
      /// Reads the lease settings section of the template.
      /// </summary>
      public virtual LeaseSettingsSection GetLeaseSettingsSection()
      {
         // Follows the same path as GetMetadata: a sub-path of the href, a read through GetView,
         // and a cast inside the try, so a wrong view type is also passed through
         // ConvertException.
         string locationHref = CommonUtils.BuildUrl(GetHref(), "/leaseSettingsSection");
         try
         {
            return (LeaseSettingsSection)Client.GetView(locationHref);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
      }
   }
}
