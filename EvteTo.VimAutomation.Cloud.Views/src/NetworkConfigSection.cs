/*
 * Client view of a vApp's network configuration section: an array of VAppNetworkConfiguration
 * views on top of the OVF section fields of its base. PopulateFromSchemaObject converts each
 * received entry into a view, and GetSchemaObject reverses this for sending. UpdateViewData reads
 * the section again from its href with GET and repopulates it. UpdateServerData_Task serializes
 * the current state, sends it with PUT and wraps the returned task, and UpdateServerData waits on
 * that task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The networks of a vApp with their configuration.
   /// </summary>
   public class NetworkConfigSection : OvfEnvelopeSection
   {
      private VAppNetworkConfiguration[] _networkConfig;

      #region Constructor
      internal NetworkConfigSection(EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType)schemaObjectData;
         if (schemaObject.NetworkConfig != null)
         {
            // The view array has the same length and order as the received one, and each entry is
            // converted with the same client.
            this._networkConfig = new VAppNetworkConfiguration[schemaObject.NetworkConfig.Length];
            for (int i = 0; i < schemaObject.NetworkConfig.Length; i++)
            {
               this._networkConfig[i] = SchemaConvertable.ConvertFromSchemaObject<VAppNetworkConfiguration>(schemaObject.NetworkConfig[i], client);
            }
         }
         // Href and Type are copied from the received object and replace any values set before.
         this.Href = schemaObject.href;
         this.Type = schemaObject.type;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public NetworkConfigSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkConfigSection()
      {
      }
      #endregion

      #region Properties
      public VAppNetworkConfiguration[] NetworkConfig
      {
         get
         {
            return _networkConfig;
         }

         set
         {
            _networkConfig = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         tempVar.NetworkConfig = CommonUtils.ConvertArrayToSchemaObject<VAppNetworkConfiguration, EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType>(this.NetworkConfig);
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType schemaObject;
         try
         {
            // The GET result is deserialized straight into the schema type; any failure is
            // rethrown as the exception built by ExceptionUtil.ConvertException.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Reached only after a successful read, so a failed request leaves the view's current
         // fields unchanged.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         // The schema object reflects the view as it is now, including any edits made through the
         // properties since the last read.
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType)GetSchemaObject();
         // The hook receives the schema object before it is serialized, so any change it makes
         // becomes part of the request.
         BeforeUpdateServerData(schemaObject);
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.NetworkConfigSectionType), Client.RestClient.MessageConverters);
         // The response body is read as a TaskType, the server's task for the change, and not as
         // the updated section.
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
         // The task is returned unfinished; callers that need the change applied must wait on it,
         // as UpdateServerData does.
         return new Task(taskData, Client);
      }

      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         // Control returns only after the task's Wait returns, which makes the update synchronous
         // for the caller.
         task.Wait();
      }
   }
}
