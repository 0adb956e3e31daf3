/*
 * Maps an OVF virtual hardware section between its schema form and this view, holding one system
 * description and an array of hardware items. PopulateFromSchemaObject lets the base class take
 * its share of the schema object first, then fills the two fields here. GetSchemaObject goes the
 * other way and builds a new schema object from the current properties. UpdateViewData fetches a
 * fresh schema object from the href and passes it to PopulateFromSchemaObject, so a refresh
 * overwrites any local edits made through the setters.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF virtual hardware section: the virtual hardware items of a virtual machine.
   /// </summary>
   public class OvfVirtualHardwareSection : OvfEnvelopeSection
   {
      /// <summary>
      /// Holds the converted System element, replaced on every population.
      /// </summary>
      private OvfVSSD _system;
      /// <summary>
      /// Null when the schema object carried no Item array, otherwise one converted entry per
      /// source entry.
      /// </summary>
      private OvfRASD[] _item;

      #region Constructor
      /// <summary>
      /// The base constructor receives the same schema object, and the call below then fills the
      /// fields declared in this class.
      /// </summary>
      internal OvfVirtualHardwareSection(EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // Base fields are set first, so they are already in place when this class's fields are
         // filled and AfterUpdateFromServer runs.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type)schemaObjectData;
         // A null source array gives a null field and an empty one gives a zero-length array. With
         // three source items, a three-slot array is built and slot i receives the conversion of
         // source item i.
         if (schemaObject.Item != null)
         {
            this._item = new OvfRASD[schemaObject.Item.Length];
            for (int i = 0; i < schemaObject.Item.Length; i++)
            {
               this._item[i] = SchemaConvertable.ConvertFromSchemaObject<OvfRASD>(schemaObject.Item[i], client);
            }
         }
         else
         {
            this._item = null;
         }
         // System goes to the converter with no null check at this point.
         this._system = SchemaConvertable.ConvertFromSchemaObject<OvfVSSD>(schemaObject.System, client);
         // Runs only after every field of this class has been assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OvfVirtualHardwareSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfVirtualHardwareSection()
      {
      }
      #endregion

      #region Properties
      public OvfRASD[] Item
      {
         get
         {
            return _item;
         }

         set
         {
            _item = value;
         }
      }

      public OvfVSSD System
      {
         get
         {
            return _system;
         }

         set
         {
            _system = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type();
         // Required, AnyAttr and Info come from inherited properties, so the header part of the
         // section is written back alongside the hardware.
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         // The Item array is handed to CommonUtils as a whole, while Info and System are
         // null-checked here before conversion.
         tempVar.Item = CommonUtils.ConvertArrayToSchemaObject<OvfRASD, EvteTo.VimAutomation.Cloud.Schema.RASD_Type>(this.Item);
         if (this.System != null)
         {
            tempVar.System = (EvteTo.VimAutomation.Cloud.Schema.VSSD_Type)this.System.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type schemaObject;
         try
         {
            // A GET on this view's href, with the body read as a VirtualHardwareSection_Type.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.VirtualHardwareSection_Type>(GetHref());
         }
         catch (Exception e)
         {
            // The failure is converted with the client's context and rethrown.
            // PopulateFromSchemaObject is not reached, so the fields keep their old values.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
