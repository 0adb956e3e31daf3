/*
 * Wraps the customization section of an OVF envelope as an editable client-side view that can be
 * read from the server and written back to it. PopulateFromSchemaObject copies a
 * CustomizationSectionType into private fields. GetSchemaObject rebuilds one from the current
 * properties. UpdateViewData refreshes the view with a GET and then repopulates it.
 * UpdateServerData_Task sends the rebuilt object with a PUT and returns a Task wrapping the
 * server's reply. The properties only read and write fields, so local edits reach the server only
 * through an update call.
 */
using System;
using System.Xml;
using System.Net;

using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views;
using Spring.Rest.Client.Support;
using Spring.Http;
using EvteTo.VimAutomation.Cloud.Views.Resources;


namespace EvteTo.VimAutomation.Cloud.Views
{
   public class CustomizationSection : OvfEnvelopeSection, IOriginalHref
   {

      private bool _goldMaster;
      private string _href;
      private string _type;
      private bool _customizeOnInstantiate;
      private LinkCollection _link;
      private System.Xml.XmlElement[] _any;

      /// <summary>
      /// Assigned only by the schema-object constructor; the href and default constructors leave it
      /// null.
      /// </summary>
      protected CloudClient _client;
      // original href for client side use.
      // This is to provide a reference for creating sub resources, when needed.
      //
      protected internal string _originalHref;

      /// <summary>
      /// Asynchronous operation to update customization section
      /// </summary>
      public Task UpdateServerData_Task()
      {
         // Refuses the update before any request is built unless Client.IsApiVersion(1, 5) is
         // true; the error message includes Client.Version.
         if (!Client.IsApiVersion(1, 5))
         {
            string errorMessage = string.Format(Strings.Views_OperationNotSupported, Client.Version);
            throw new InvalidOperationException(errorMessage);
         }

         //Get the schema object for the request
         CustomizationSectionType section = (CustomizationSectionType)GetSchemaObject();

         // Let derived classes do their updates of the object
         BeforeUpdateServerData(section);

         // The request body is the rebuilt schema object, serialized as CustomizationSectionType
         // with the REST client's message converters. The reply is read back as a TaskType with
         // the same converters.
         HttpEntityRequestCallback requestCallback =
         new HttpEntityRequestCallback(section, typeof(CustomizationSectionType), Client.RestClient.MessageConverters);
         MessageConverterResponseExtractor<TaskType> responseExtractor =
         new MessageConverterResponseExtractor<TaskType>(Client.RestClient.MessageConverters);

         //Make the request
         TaskType taskType;
         try
         {
            // Uses the Href property directly; unlike UpdateViewData, it does not fall back to the
            // original href.
            taskType = Client.RestClient.Execute<TaskType>(Href,
             HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception rtex)
         {
            // A failure of any type from the call is rethrown as the exception
            // ExceptionUtil.ConvertException builds for this client.
            throw ExceptionUtil.ConvertException(rtex, Client);
         }

         // The server's TaskType is wrapped so the caller can follow the update; this section's
         // own fields are not refreshed from the reply.
         Task task = new Task(taskType, Client);

         return task;
      }

      /// <summary>
      /// Synchronous operation to update the customization section.
      /// </summary>
      /// <exception cref="WebException">Communication error between client object and vCloudDirector.</exception>
      /// <exception cref="CloudException">An error was reported by vCloudDirector on behalf of the requested operation.</exception>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         // Makes the update synchronous by waiting on the task that UpdateServerData_Task
         // returned.
         task.Wait();
      }

      #region Constructor

      internal CustomizationSection(CustomizationSectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
         _client = client;
      }

      /// <summary>
      /// Calls the base first so the inherited fields are filled, then copies this type's fields.
      /// Link keeps its previous value when the schema object has no links, and Any refers to the
      /// same array as the schema object.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         CustomizationSectionType schemaObject = (CustomizationSectionType)schemaObjectData;
         this._goldMaster = schemaObject.goldMaster;
         this._href = schemaObject.href;
         this._type = schemaObject.type;
         this._customizeOnInstantiate = schemaObject.CustomizeOnInstantiate;
         if (schemaObject.Link != null)
         {
            this._link = (LinkCollection)new Link[schemaObject.Link.Length];
            for (int i = 0; i < schemaObject.Link.Length; i++)
            {
               // Each schema link becomes a Link view bound to the same client.
               this._link[i] = schemaObject.Link[i].ConvertFromSchemaObject<Link>(client);
            }
         }
         this._any = schemaObject.Any;
         // Runs after every field is set, so the hook sees the fully populated state.
         AfterUpdateFromServer();
      }

      public CustomizationSection(string href, CloudClient client) : base(href, client) { }

      public CustomizationSection()
      {
      }

      #endregion

      #region Properties

      public bool GoldMaster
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

      public string Href
      {
         get
         {
            return _href;
         }
         set
         {
            _href = value;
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

      public bool CustomizeOnInstantiate
      {
         get
         {
            return _customizeOnInstantiate;
         }
         set
         {
            _customizeOnInstantiate = value;
         }
      }

      public LinkCollection Link
      {
         get
         {
            return _link;
         }
         set
         {
            _link = value;
         }
      }
      public System.Xml.XmlElement[] Any
      {
         get
         {
            return _any;
         }
         set
         {
            _any = value;
         }
      }

      #endregion

      #region IOriginalHref Members

      string IOriginalHref.OriginalHref
      {
         get
         {
            return _originalHref;
         }
         set
         {
            _originalHref = value;
         }
      }

      #endregion

      /// <summary>
      /// Builds a new CustomizationSectionType from the current property values, including the
      /// inherited Required, AnyAttr and Info, and this serves as the PUT body. Info and each Link
      /// entry are converted through their own GetSchemaObject; a null Info or Link leaves that
      /// schema field unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
         CustomizationSectionType tempVar = new CustomizationSectionType();
         tempVar.type = this.Type;
         tempVar.required = this.Required;
         tempVar.href = this.Href;
         tempVar.goldMaster = this.GoldMaster;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)Info.GetSchemaObject();
         }
         tempVar.CustomizeOnInstantiate = this.CustomizeOnInstantiate;
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         tempVar.Any = this.Any;
         return tempVar;
      }

      // Refresh
      override public void UpdateViewData()
      {
         CustomizationSectionType section;
         try
         {
            // The GET reply goes to PopulateFromSchemaObject, so any local edits to the fields it
            // carries are overwritten.
            section = Client.RestClient.GetForObject<CustomizationSectionType>(GetHref());
         }
         catch (Exception rtex)
         {
            throw ExceptionUtil.ConvertException(rtex, Client);
         }

         PopulateFromSchemaObject(section, Client);
      }

      protected internal string GetHref()
      {
         // Prefers Href and falls back to the original href. For example, a section whose Href is
         // null but whose OriginalHref was set through IOriginalHref is still refreshed from that
         // address.
         return Href ?? ((IOriginalHref)this).OriginalHref;
      }

   }

}
