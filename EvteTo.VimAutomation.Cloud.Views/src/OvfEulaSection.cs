/*
 * Converts an OVF license section between its view and EulaSection_Type. The class adds no fields,
 * so filling runs only the base OvfEnvelopeSection step and then AfterUpdateFromServer.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF license section: the license agreement the user must accept.
   /// </summary>
   public class OvfEulaSection : OvfEnvelopeSection
   {
      #region Constructor
      internal OvfEulaSection(EvteTo.VimAutomation.Cloud.Schema.EulaSection_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Called once the inherited fields have been filled from the schema object.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OvfEulaSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfEulaSection()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         // Only required, AnyAttr and Info go into the new schema object; Info is converted
         // through its own GetSchemaObject and left unset when null.
         EvteTo.VimAutomation.Cloud.Schema.EulaSection_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.EulaSection_Type();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
