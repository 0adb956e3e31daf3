/*
 * Wraps OrgLdapGroupAttributesType with only the extensible members, AnyAttr and VCloudExtension.
 * Loading is left to the base class, and GetSchemaObject copies those two members into a new
 * schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The LDAP attributes that hold the group data of an organization.
   /// </summary>
   public class OrgLdapGroupAttributes : VCloudExtensible
   {
      #region Constructor
      internal OrgLdapGroupAttributes(EvteTo.VimAutomation.Cloud.Schema.OrgLdapGroupAttributesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Runs after the base populate step has set the inherited members.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OrgLdapGroupAttributes()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OrgLdapGroupAttributesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.OrgLdapGroupAttributesType();
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions are converted one by one into an array of the same length; when the view
         // holds none, the schema field stays unset.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
