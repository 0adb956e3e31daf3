/*
 * Holds the value of one metadata key as a Resource view of the schema MetadataValueType, with an
 * untyped string and an optional typed value. Population lets the base fill the inherited state,
 * copies the string, and converts the typed value through
 * SchemaConvertable.ConvertFromSchemaObject. GetSchemaObject rebuilds the schema object from href,
 * type, AnyAttr, extensions, links and those two values. Delete_Task sends DELETE to GetHref() and
 * wraps the returned TaskType in a Task, and Delete waits on that task.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The value of one metadata key.
   /// </summary>
   public class MetadataValue : Resource
   {
      private string _value;
      /// <summary>
      /// Abstract declared type, so any non-null value is a derived view. It is converted
      /// independently of _value.
      /// </summary>
      private MetadataTypedValue _typedValue;

      #region Constructor
      internal MetadataValue(EvteTo.VimAutomation.Cloud.Schema.MetadataValueType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.MetadataValueType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MetadataValueType)schemaObjectData;
         this._value = schemaObject.Value;
         this._typedValue = SchemaConvertable.ConvertFromSchemaObject<MetadataTypedValue>(schemaObject.TypedValue, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public MetadataValue(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MetadataValue()
      {
      }
      #endregion

      #region Properties
      public string Value
      {
         get
         {
            return _value;
         }

         set
         {
            _value = value;
         }
      }

      public MetadataTypedValue TypedValue
      {
         get
         {
            return _typedValue;
         }

         set
         {
            _typedValue = value;
         }
      }

      #endregion

      /// <summary>
      /// A new schema object is built on each call, so assigning to its fields does not change the
      /// view.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MetadataValueType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MetadataValueType();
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
         // Link entries must be non-null, because each one's GetSchemaObject is called to fill the
         // LinkType at the same index.
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         tempVar.Value = this.Value;
         // A null typed value is skipped and the schema field keeps its default, so in that case
         // only Value is carried.
         if (this.TypedValue != null)
         {
            tempVar.TypedValue = (EvteTo.VimAutomation.Cloud.Schema.MetadataTypedValue)this.TypedValue.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Deletes the metadata entry of this value with DELETE on its href and returns the server
      /// task.
      /// </summary>
      public Task Delete_Task()
      {
         // The request has no body. The callback only asks for a TaskType reply through the Accept
         // header, and the extractor reads that reply with the client's message converters.
         var requestCallback = new Spring.Rest.Client.Support.AcceptHeaderRequestCallback(typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.DELETE, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            // Every failure of the call, whatever its type, leaves as the exception that
            // ExceptionUtil.ConvertException produces for this client.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Deletes the metadata entry and waits until the server task completes.
      /// </summary>
      public void Delete()
      {
         // Wait is called on the task before returning, so this call blocks where Delete_Task does
         // not.
         Task task = Delete_Task();
         task.Wait();
      }
   }
}
