/*
 * Represents an organization with its full name and an optional enabled flag, added to the Entity
 * members. Data comes in through PopulateFromSchemaObject, which is called by the schema
 * constructor and by UpdateViewData after a GET on the view's href. Data goes out through
 * GetSchemaObject, which rebuilds an OrgType from the inherited and own fields. IsEnabled is
 * nullable to keep three states, so an unknown flag is left out of the schema object rather than
 * sent as false.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Organization as seen by its users: its full name and whether it is enabled.
   /// </summary>
   public class Org : Entity
   {
      private string _fullName;
      /// <summary>
      /// Null means the server did not specify the flag; it is set only when IsEnabledSpecified is
      /// true.
      /// </summary>
      private bool? _isEnabled;

      #region Constructor
      internal Org(EvteTo.VimAutomation.Cloud.Schema.OrgType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.OrgType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OrgType)schemaObjectData;
         this._fullName = schemaObject.FullName;
         // When the flag is not specified, the previous value is kept, which is null on a new
         // object.
         if (schemaObject.IsEnabledSpecified)
         {
            this._isEnabled = schemaObject.IsEnabled;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Org(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Org()
      {
      }
      #endregion

      #region Properties
      public string FullName
      {
         get
         {
            return _fullName;
         }

         set
         {
            _fullName = value;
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

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgType tempVar = new EvteTo.VimAutomation.Cloud.Schema.OrgType();
         // Inherited members are copied one by one here, so a member not listed in this method is
         // not carried into the OrgType.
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
         // Tasks is converted as one object, and only when present; a null Tasks leaves the schema
         // field unset.
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         tempVar.FullName = this.FullName;
         // Setting IsEnabledSpecified is what makes the value count. For IsEnabled false, the
         // schema gets false with the flag set to true; for null, neither field is touched.
         if (this.IsEnabled.HasValue)
         {
            tempVar.IsEnabled = this.IsEnabled.Value;
            tempVar.IsEnabledSpecified = true;
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgType schemaObject;
         try
         {
            // A failed request is converted by ExceptionUtil.ConvertException and rethrown.
            // Populating comes after the try block, so on any failure the view keeps its old
            // fields.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.OrgType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }


      /// <summary>
      /// Gets the href template to use for the GetView call of this object.
      /// </summary>
      protected internal virtual string GetRetrievalMetaUri()
      {
         // Returns a template with an {id} placeholder rather than a full href; the method is
         // virtual, so a derived view can supply its own template.
         return "/org/{id}";
      }
   }
}
