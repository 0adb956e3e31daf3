/*
 * Views a hybrid org as a plain Resource with no fields of its own. Loading from a HybridOrgType
 * therefore fills only inherited members, and GetSchemaObject writes back the type, href, extra
 * attributes, extensions and links.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class HybridOrg : Resource
   {
      #region Methods

      internal HybridOrg(SchemaObject.HybridOrgType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Only the inherited fields are filled. The cast still throws InvalidCastException when
      /// given another schema type, before AfterUpdateFromServer runs.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.HybridOrgType) schemaObjectData;
         AfterUpdateFromServer();
      }
      
      public HybridOrg(string href, CloudClient client) : base(href, client) {}

      public HybridOrg() {}
      
      /// <summary>
      /// Extensions and links are converted element by element into new arrays of equal length.
      /// Either one is left unset when it is null on the view.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.HybridOrgType();
         returnValue.type = Type;
         returnValue.href = Href;
         returnValue.AnyAttr = (XmlAttribute[])AnyAttr;
         if (VCloudExtension != null)         
         {
            returnValue.VCloudExtension = new SchemaObject.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++) {
               returnValue.VCloudExtension[i] = (SchemaObject.VCloudExtensionType) VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Link != null)         
         {
            returnValue.Link = new SchemaObject.LinkType[Link.Length];
            for (int i = 0; i < Link.Length; i++) {
               returnValue.Link[i] = (SchemaObject.LinkType) Link[i].GetSchemaObject();
            }
         }
         return returnValue;
      }

      #endregion Methods
   }
}
