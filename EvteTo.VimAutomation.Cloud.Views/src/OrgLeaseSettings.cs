/*
 * Wraps OrgLeaseSettingsType as a Resource view with no fields of its own. The schema constructor
 * fills it through the base populate step. GetSchemaObject writes href, type and AnyAttr into a
 * new schema object and converts every extension and link into arrays of matching length.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The lease settings of an organization.
   /// </summary>
   public class OrgLeaseSettings : Resource
   {
      #region Constructor
      internal OrgLeaseSettings(EvteTo.VimAutomation.Cloud.Schema.OrgLeaseSettingsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // Neither the href constructor nor the default constructor calls this, so only objects
         // built from schema data are populated here.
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
      public OrgLeaseSettings(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OrgLeaseSettings()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgLeaseSettingsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.OrgLeaseSettingsType();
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
         // Links keep their order and count: element i of the view becomes element i of the schema
         // array. A null array stays unset, and a null element throws NullReferenceException.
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
   }
}
