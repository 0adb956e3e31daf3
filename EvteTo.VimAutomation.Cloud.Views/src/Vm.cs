/*
 * Represents a virtual machine of a vApp and maps it between the view and the VmType schema
 * object. PopulateFromSchemaObject adds the VM's local ID, OVF environment, capabilities and
 * storage profile to the fields the AbstractVApp base reads. GetSchemaObject writes all of them,
 * inherited ones included, into a new VmType. UpdateServerData_Task serializes that object, sends
 * it to the VM's href with PUT and returns the resulting server task; UpdateServerData does the
 * same and then waits on the task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A virtual machine of a vApp.
   /// </summary>
   public class Vm : AbstractVApp
   {
      private string _vAppScopedLocalId;
      private OvfEnvironment _environment;
      private VmCapabilities _vmCapabilities;
      private Reference _storageProfile;

      #region Constructor
      internal Vm(EvteTo.VimAutomation.Cloud.Schema.VmType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException unless the object is a VmType.
         EvteTo.VimAutomation.Cloud.Schema.VmType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VmType)schemaObjectData;
         this._vAppScopedLocalId = schemaObject.VAppScopedLocalId;
         // SchemaConvertable turns each nested schema part into its own view, using the same
         // client as this view.
         this._environment = SchemaConvertable.ConvertFromSchemaObject<OvfEnvironment>(schemaObject.Environment, client);
         this._vmCapabilities = SchemaConvertable.ConvertFromSchemaObject<VmCapabilities>(schemaObject.VmCapabilities, client);
         this._storageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.StorageProfile, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Vm(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Vm()
      {
      }
      #endregion

      #region Properties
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

      public OvfEnvironment Environment
      {
         get
         {
            return _environment;
         }

         set
         {
            _environment = value;
         }
      }

      public VmCapabilities VmCapabilities
      {
         get
         {
            return _vmCapabilities;
         }

         set
         {
            _vmCapabilities = value;
         }
      }

      public Reference StorageProfile
      {
         get
         {
            return _storageProfile;
         }

         set
         {
            _storageProfile = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VmType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VmType();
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
         // Nullable values become value plus Specified pairs. For example, a Deployed of false
         // still sets deployedSpecified to true, while a null leaves the flag as the new schema
         // object has it.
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
         // CommonUtils converts the sections as a whole array into the schema Items field, turning
         // each OvfEnvelopeSection into a Section_Type.
         tempVar.Items = Util.CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, EvteTo.VimAutomation.Cloud.Schema.Section_Type>(this.Section);
         if (this.DateCreated.HasValue)
         {
            tempVar.DateCreated = this.DateCreated.Value;
            tempVar.DateCreatedSpecified = true;
         }
         tempVar.VAppScopedLocalId = this.VAppScopedLocalId;
         // Nested views are written only when present, so a null Environment, VmCapabilities or
         // StorageProfile stays null in the schema object.
         if (this.Environment != null)
         {
            tempVar.Environment = (EvteTo.VimAutomation.Cloud.Schema.Environment_Type)this.Environment.GetSchemaObject();
         }
         if (this.VmCapabilities != null)
         {
            tempVar.VmCapabilities = (EvteTo.VimAutomation.Cloud.Schema.VmCapabilitiesType)this.VmCapabilities.GetSchemaObject();
         }
         if (this.StorageProfile != null)
         {
            tempVar.StorageProfile = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.StorageProfile.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         // The request body is built from the current properties, so any change to them must be
         // made before this call.
         EvteTo.VimAutomation.Cloud.Schema.VmType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VmType)GetSchemaObject();
         // The hook gets the schema object before it is placed in the request callback, so changes
         // it makes reach the request body.
         BeforeUpdateServerData(schemaObject);
         // The Spring.Rest callback writes the VmType body with the client's message converters,
         // and the extractor reads the response body back as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.VmType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            // The view is not refreshed from the server here; its properties keep the values that
            // were sent.
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Blocking form of UpdateServerData_Task: it sends the same PUT and returns only after Wait
      /// on the returned task returns.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }
   }
}
