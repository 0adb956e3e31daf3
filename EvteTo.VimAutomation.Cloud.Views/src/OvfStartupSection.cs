/*
 * Holds the startup items of an OVF startup section and is the only view here that also sends its
 * state to the server. PopulateFromSchemaObject fills the base fields, the item array, Href and
 * Type, then calls AfterUpdateFromServer, and UpdateViewData feeds it from a GET on the href.
 * UpdateServerData_Task goes the other way: it builds a StartupSection_Type with GetSchemaObject,
 * sends it by PUT and returns the server task. UpdateServerData does the same and then waits on
 * that task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF startup section: the order and the actions with which the virtual machines start and
   /// stop.
   /// </summary>
   public class OvfStartupSection : OvfEnvelopeSection
   {
      /// <summary>
      /// The unqualified StartupSection_TypeItem resolves to the view type of this namespace before
      /// the schema type brought in by the using directive, which is why the schema type is written
      /// out in full.
      /// </summary>
      private StartupSection_TypeItem[] _item;

      #region Constructor
      internal OvfStartupSection(EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type)schemaObjectData;
         // A null Item leaves the array from an earlier fill in place.
         if (schemaObject.Item != null)
         {
            this._item = new StartupSection_TypeItem[schemaObject.Item.Length];
            for (int i = 0; i < schemaObject.Item.Length; i++)
            {
               this._item[i] = SchemaConvertable.ConvertFromSchemaObject<StartupSection_TypeItem>(schemaObject.Item[i], client);
            }
         }
         // Href and Type are copied from the schema object, so after a refresh they follow what
         // the server sent, and GetSchemaObject writes them back for the PUT.
         this.Href = schemaObject.href;
         this.Type = schemaObject.type;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OvfStartupSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfStartupSection()
      {
      }
      #endregion

      #region Properties
      public StartupSection_TypeItem[] Item
      {
         get
         {
            return _item;
         }

         set
         {
            _item = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         // Example: a view with two items produces a schema object whose Item array has two
         // StartupSection_TypeItem entries.
         tempVar.Item = CommonUtils.ConvertArrayToSchemaObject<StartupSection_TypeItem, EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem>(this.Item);
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type>(GetHref());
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
         // Built from the view's current fields, so changes made through Item or the inherited
         // properties are what gets sent.
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type)GetSchemaObject();
         // Receives the schema object before the request objects are created from it.
         BeforeUpdateServerData(schemaObject);
         // Serializes the schema object as a StartupSection_Type body with the client's message
         // converters.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.StartupSection_Type), Client.RestClient.MessageConverters);
         // The response body is read as a TaskType, since the PUT answers with a task, not with
         // the updated section.
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            // Any error from Execute is converted through ExceptionUtil.ConvertException and
            // thrown, and no Task is returned.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // The view's fields are not refreshed here; UpdateViewData reads the server's state back.
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Blocks on the task from UpdateServerData_Task, so the caller continues only once Wait
      /// returns.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }
   }
}
