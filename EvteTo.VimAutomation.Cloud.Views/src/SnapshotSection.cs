/*
 * Wraps SnapshotSectionType as an OVF envelope section with no snapshot fields of its own. Reading
 * goes through OvfEnvelopeSection and then AfterUpdateFromServer. GetSchemaObject copies Required,
 * AnyAttr and Info into a fresh SnapshotSectionType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The snapshots of a vApp or virtual machine.
   /// </summary>
   public class SnapshotSection : OvfEnvelopeSection
   {
      #region Constructor
      internal SnapshotSection(EvteTo.VimAutomation.Cloud.Schema.SnapshotSectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // Only this constructor fills fields here. The href and parameterless constructors do not
         // call PopulateFromSchemaObject.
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
      public SnapshotSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public SnapshotSection()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.SnapshotSectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SnapshotSectionType();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         // Info is skipped when null, so the schema's Info is not assigned.
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
