/*
 * Represents a VI server registered with the cloud and moves its connection data between the view
 * and the VimServerType schema object. PopulateFromSchemaObject copies the server's fields in
 * after the base entity fields. GetSchemaObject rebuilds a fresh schema object from the current
 * properties, turning nullable flags into value plus Specified pairs. UpdateViewData refreshes the
 * view with a GET on its href, and the three import methods POST converted parameter objects to
 * sub-paths of that href and wrap each response in a new view. REST failures pass through
 * ExceptionUtil.ConvertException before they leave a method.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A VI server registered with the cloud.
   /// </summary>
   public class VimServer : Entity
   {
      private string _shieldManagerHost;
      private string _username;
      private string _password;
      private string _url;
      /// <summary>
      /// Null means the server did not send the flag; true or false is set only when the schema
      /// marked the value as specified.
      /// </summary>
      private bool? _isEnabled;
      private bool? _isConnected;
      private string _uuid;

      #region Constructor
      /// <summary>
      /// The base constructor receives the schema object first, and then this class's own fields
      /// are filled through the override below.
      /// </summary>
      internal VimServer(EvteTo.VimAutomation.Cloud.Schema.VimServerType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if the object is not a VimServerType.
         EvteTo.VimAutomation.Cloud.Schema.VimServerType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VimServerType)schemaObjectData;
         this._username = schemaObject.Username;
         this._password = schemaObject.Password;
         this._url = schemaObject.Url;
         // The Specified check keeps an absent flag apart from false, so an unsent IsEnabled does
         // not read as false. If the flag is unspecified, the field keeps its earlier value.
         if (schemaObject.IsEnabledSpecified)
         {
            this._isEnabled = schemaObject.IsEnabled;
         }
         if (schemaObject.IsConnectedSpecified)
         {
            this._isConnected = schemaObject.IsConnected;
         }
         this._uuid = schemaObject.Uuid;
         this._shieldManagerHost = schemaObject.ShieldManagerHost;
         // Called last so it sees every field already replaced.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VimServer(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VimServer()
      {
      }
      #endregion

      #region Properties
      public string Username
      {
         get
         {
            return _username;
         }

         set
         {
            _username = value;
         }
      }

      public string Password
      {
         get
         {
            return _password;
         }

         set
         {
            _password = value;
         }
      }

      public string Url
      {
         get
         {
            return _url;
         }

         set
         {
            _url = value;
         }
      }

      public bool? IsEnabled
      {
         get
         {
            return _isEnabled;
         }

         set
         {
            _isEnabled = value;
         }
      }

      public bool? IsConnected
      {
         get
         {
            return _isConnected;
         }

         set
         {
            _isConnected = value;
         }
      }

      public string Uuid
      {
         get
         {
            return _uuid;
         }

         set
         {
            _uuid = value;
         }
      }

      public string ShieldManagerHost
      {
         get
         {
            return _shieldManagerHost;
         }

         set
         {
            _shieldManagerHost = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VimServerType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VimServerType();
         // The entity's identity, links and tasks are copied first; only the server-specific
         // fields below come from this class.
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
         tempVar.Username = this.Username;
         tempVar.Password = this.Password;
         tempVar.Url = this.Url;
         // A value of false still sets IsEnabledSpecified to true, so the schema object marks
         // false as a real value. A null leaves IsEnabledSpecified as the new schema object has
         // it.
         if (this.IsEnabled.HasValue)
         {
            tempVar.IsEnabled = this.IsEnabled.Value;
            tempVar.IsEnabledSpecified = true;
         }
         if (this.IsConnected.HasValue)
         {
            tempVar.IsConnected = this.IsConnected.Value;
            tempVar.IsConnectedSpecified = true;
         }
         tempVar.Uuid = this.Uuid;
         tempVar.ShieldManagerHost = this.ShieldManagerHost;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.VimServerType schemaObject;
         try
         {
            // GetForObject reads the resource at the href and maps the body to VimServerType. On
            // failure the fields stay untouched, because PopulateFromSchemaObject is never
            // reached.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.VimServerType>(GetHref());
         }
         catch (Exception e)
         {
            // The caught exception is replaced by the one ExceptionUtil builds for this client,
            // and that one is thrown.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Imports a virtual machine of this VI server as a new vApp. The vApp is returned while
      /// the server still imports it; its tasks tell when the import is done.
      /// </summary>
      public VApp ImportVmAsVApp(ImportVmAsVAppParams importVmAsVAppParams)
      {
         // The caller's parameter view is converted to its schema type before any request is made,
         // so a conversion failure is not wrapped by ExceptionUtil.
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType request = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType>(importVmAsVAppParams);
         EvteTo.VimAutomation.Cloud.Schema.VAppType response;
         try
         {
            // The target URL is built from this server's href and the import sub-path, and the
            // response body is mapped to a VAppType.
            response = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.VAppType>(CommonUtils.BuildUrl(GetHref(), "/importVmAsVApp"), request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // A new VApp view wraps the response; this server view itself is not changed.
         return new VApp(response, Client);
      }

      /// <summary>
      /// Imports a virtual machine of this VI server into an existing vApp and returns the server
      /// task.
      /// </summary>
      public Task ImportVmIntoExistingVApp_Task(ImportVmIntoExistingVAppParams importVmIntoExistingVAppParams)
      {
         EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType request = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType>(importVmIntoExistingVAppParams);
         EvteTo.VimAutomation.Cloud.Schema.TaskType response;
         try
         {
            // Unlike the other imports, the server answers with a task, which is wrapped in a Task
            // view the caller can follow.
            response = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(CommonUtils.BuildUrl(GetHref(), "/importVmIntoExistingVApp"), request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(response, Client);
      }

      /// <summary>
      /// Imports a virtual machine of this VI server as a vApp template of a catalog. The template
      /// is returned while the server still imports it.
      /// </summary>
      public VAppTemplate ImportVmAsVAppTemplate(ImportVmAsVAppTemplateParams importVmAsVAppTemplateParams)
      {
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType request = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType>(importVmAsVAppTemplateParams);
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType response;
         try
         {
            // The response is a VAppTemplateType, which is wrapped in a new VAppTemplate view.
            response = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType>(CommonUtils.BuildUrl(GetHref(), "/importVmAsVAppTemplate"), request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new VAppTemplate(response, Client);
      }
   }
}
