/*
 * Client view of a virtual machine's network connection section: an optional primary connection
 * index and an array of NetworkConnection views, on top of the OVF section fields of its base.
 * PopulateFromSchemaObject fills both from a received schema object, and GetSchemaObject builds
 * one back for sending. UpdateViewData rereads the section from its href with GET and repopulates
 * it. UpdateServerData_Task serializes the current state, sends it with PUT and wraps the returned
 * task, and UpdateServerData waits for that task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The network adapters of a virtual machine.
   /// </summary>
   public class NetworkConnectionSection : OvfEnvelopeSection
   {
      /// <summary>
      /// Null when the server did not specify a primary index.
      /// </summary>
      private int? _primaryNetworkConnectionIndex;
      private NetworkConnection[] _networkConnection;

      #region Constructor
      internal NetworkConnectionSection(EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType)schemaObjectData;
         // The index is read only when its Specified flag is set, because otherwise the int member
         // holds a default 0 that is not a server value.
         if (schemaObject.PrimaryNetworkConnectionIndexSpecified)
         {
            this._primaryNetworkConnectionIndex = schemaObject.PrimaryNetworkConnectionIndex;
         }
         if (schemaObject.NetworkConnection != null)
         {
            // One view is built per received connection, in the same order and count, each with
            // the same client.
            this._networkConnection = new NetworkConnection[schemaObject.NetworkConnection.Length];
            for (int i = 0; i < schemaObject.NetworkConnection.Length; i++)
            {
               this._networkConnection[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkConnection>(schemaObject.NetworkConnection[i], client);
            }
         }
         else
         {
            // Clearing the array here means that a reread returning no connections leaves the view
            // with none, rather than with the earlier ones.
            this._networkConnection = null;
         }
         // Href and Type are copied from the received object and replace any earlier values.
         this.Href = schemaObject.href;
         this.Type = schemaObject.type;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public NetworkConnectionSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkConnectionSection()
      {
      }
      #endregion

      #region Properties
      public int? PrimaryNetworkConnectionIndex
      {
         get
         {
            return _primaryNetworkConnectionIndex;
         }

         set
         {
            _primaryNetworkConnectionIndex = value;
         }
      }

      public NetworkConnection[] NetworkConnection
      {
         get
         {
            return _networkConnection;
         }

         set
         {
            _networkConnection = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         // Example: with index 1, the schema gets 1 and Specified is true; with null, the index is
         // left out of the request.
         if (this.PrimaryNetworkConnectionIndex.HasValue)
         {
            tempVar.PrimaryNetworkConnectionIndex = this.PrimaryNetworkConnectionIndex.Value;
            tempVar.PrimaryNetworkConnectionIndexSpecified = true;
         }
         // The connection array goes through the shared array helper, with NetworkConnectionType
         // as the element type.
         tempVar.NetworkConnection = CommonUtils.ConvertArrayToSchemaObject<NetworkConnection, EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType>(this.NetworkConnection);
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType schemaObject;
         try
         {
            // Any failure of the GET is rethrown as the exception built by
            // ExceptionUtil.ConvertException.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Reached only after a successful read, so a failed request leaves the fields as they
         // were.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType)GetSchemaObject();
         // The hook sees the schema object before it is serialized, so anything it changes becomes
         // part of the PUT body.
         BeforeUpdateServerData(schemaObject);
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionSectionType), Client.RestClient.MessageConverters);
         // The response is read as a TaskType for the server's work on the change, and not as the
         // updated section.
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
         // Returned without waiting, so the change may still be in progress on the server.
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
