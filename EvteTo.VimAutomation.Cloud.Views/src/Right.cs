/*
 * Adds a category string to the entity view of a right, converts it to and from RightType, and can
 * refresh itself from the server. UpdateViewData fetches the current RightType from the view's
 * href through the client's REST client. It then runs the same population path that the internal
 * constructor uses, so both ways of filling the object share one code path.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A right that can be granted through a role.
   /// </summary>
   public class Right : Entity
   {
      /// <summary>
      /// Copied directly from the schema's Category during population, and back again in
      /// GetSchemaObject.
      /// </summary>
      private string _category;

      #region Constructor
      internal Right(EvteTo.VimAutomation.Cloud.Schema.RightType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast expects a RightType. UpdateViewData requests exactly that type, so refreshed
         // data always fits.
         EvteTo.VimAutomation.Cloud.Schema.RightType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RightType)schemaObjectData;
         this._category = schemaObject.Category;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Right(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Right()
      {
      }
      #endregion

      #region Properties
      public string Category
      {
         get
         {
            return _category;
         }

         set
         {
            _category = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RightType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RightType();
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
         // The category is copied as it is, including when it is null.
         tempVar.Category = this.Category;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.RightType schemaObject;
         try
         {
            // GetHref supplies the address. A failed request is rethrown as whatever
            // ExceptionUtil.ConvertException returns for it. Population comes after the try block,
            // so a failure leaves every field as it was.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.RightType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Replaces the fields with the fetched values, then runs AfterUpdateFromServer through
         // the population path.
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
