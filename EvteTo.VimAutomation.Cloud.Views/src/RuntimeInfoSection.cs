/*
 * Wraps RuntimeInfoSectionType as an OVF envelope section with no fields beyond those it inherits.
 * Reading goes through the base class and then AfterUpdateFromServer. GetSchemaObject copies
 * Required, AnyAttr and, when present, Info into a new schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Runtime information of a virtual machine.
   /// </summary>
   public class RuntimeInfoSection : OvfEnvelopeSection
   {
      #region Constructor
      internal RuntimeInfoSection(EvteTo.VimAutomation.Cloud.Schema.RuntimeInfoSectionType schemaObject, CloudClient client)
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
      public RuntimeInfoSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RuntimeInfoSection()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RuntimeInfoSectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RuntimeInfoSectionType();
         // The view's Required property is written to the schema's lower-case required field.
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         // Info is converted only when set, and its schema object must be a Msg_Type or the cast
         // throws.
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
