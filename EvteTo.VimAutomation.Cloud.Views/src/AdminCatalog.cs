using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Administrator view of a catalog.
   /// </summary>
   public class AdminCatalog : Catalog
   {
      #region Constructor
      internal AdminCatalog(EvteTo.VimAutomation.Cloud.Schema.AdminCatalogType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public AdminCatalog(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public AdminCatalog()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.AdminCatalogType tempVar = new EvteTo.VimAutomation.Cloud.Schema.AdminCatalogType();
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.AdminCatalogType schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.AdminCatalogType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
