/*
 * Wraps the server's organization list as a view. The internal constructor fills it from a schema
 * object, UpdateViewData fetches a fresh schema object by GET on the href and refills it, and
 * GetSchemaObject turns the view back into a schema object. Both filling paths go through
 * PopulateFromSchemaObject, which converts each organization reference and then calls
 * AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to the organizations the user can see.
   /// </summary>
   public class OrgList : Resource
   {
      /// <summary>
      /// Null when the server sent no Org element; otherwise one converted Reference per entry, in
      /// the order the server listed them.
      /// </summary>
      private Reference[] _org;

      #region Constructor
      internal OrgList(EvteTo.VimAutomation.Cloud.Schema.OrgListType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // The base constructor has already run with the same schema object, so the base state is
         // in place before this class fills its own field.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // The base fields are filled before the cast, so a schema object of the wrong type throws
         // InvalidCastException only after the base step has run.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.OrgListType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OrgListType)schemaObjectData;
         if (schemaObject.Org != null)
         {
            this._org = new Reference[schemaObject.Org.Length];
            for (int i = 0; i < schemaObject.Org.Length; i++)
            {
               this._org[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Org[i], client);
            }
         }
         else
         {
            // Cleared explicitly so that a refresh whose response has no Org element does not keep
            // the list from an earlier read.
            this._org = null;
         }
         // Called last, once every field of this class holds the new data.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OrgList(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OrgList()
      {
      }
      #endregion

      #region Properties
      public Reference[] Org
      {
         get
         {
            return _org;
         }

         set
         {
            _org = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgListType tempVar = new EvteTo.VimAutomation.Cloud.Schema.OrgListType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // Each extension and link is converted by its own GetSchemaObject and cast to the schema
         // type; a null array leaves the schema property unset.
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
         // Example: a view holding three references yields a schema object whose Org array has
         // three ReferenceType entries.
         tempVar.Org = CommonUtils.ConvertArrayToSchemaObject<Reference, EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(this.Org);
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgListType schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.OrgListType>(GetHref());
         }
         catch (Exception e)
         {
            // The conversion happens before PopulateFromSchemaObject, so a failed GET leaves every
            // field of the view unchanged.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
