/*
 * Wraps the list of product sections of a vApp or virtual machine as a resource with no fields of
 * its own. Population defers entirely to the base class. GetSchemaObject rebuilds href, type,
 * AnyAttr, extensions and links. UpdateViewData reads the list again from the href and repopulates
 * through the same path.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The product sections of a vApp or virtual machine.
   /// </summary>
   public class ProductSectionList : Resource
   {
      #region Constructor
      internal ProductSectionList(EvteTo.VimAutomation.Cloud.Schema.ProductSectionListType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Only inherited resource data is read; AfterUpdateFromServer is called once the base has
      /// finished.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public ProductSectionList(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ProductSectionList()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ProductSectionListType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ProductSectionListType();
         // href and type are carried over, so the rebuilt object points at the same resource.
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions and links are converted element by element into new arrays of the same
         // length. A null array is skipped and leaves the schema field unset.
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
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.ProductSectionListType schemaObject;
         try
         {
            // A GET on the href, deserialized as a ProductSectionListType.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ProductSectionListType>(GetHref());
         }
         catch (Exception e)
         {
            // The error is converted with the client's context and rethrown, and the fields keep
            // their previous state.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
