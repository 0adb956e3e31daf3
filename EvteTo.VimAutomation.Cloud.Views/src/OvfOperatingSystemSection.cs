/*
 * Holds the guest operating system id and description of an OVF operating system section. Filling
 * runs the base OvfEnvelopeSection step, copies id, converts Description to an OvfMsg view and
 * then calls AfterUpdateFromServer. UpdateViewData reaches the same method after a GET on the
 * href. GetSchemaObject writes the inherited values and these two back into a new
 * OperatingSystemSection_Type.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF operating system section: the guest operating system of a virtual machine.
   /// </summary>
   public class OvfOperatingSystemSection : OvfEnvelopeSection
   {
      /// <summary>
      /// An int, so a view built with the default constructor holds 0, and GetSchemaObject writes
      /// that 0 as the id.
      /// </summary>
      private int _id;
      private OvfMsg _description;

      #region Constructor
      internal OvfOperatingSystemSection(EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type)schemaObjectData;
         // The id is copied directly, while Description goes through the OvfMsg converter.
         this._id = schemaObject.id;
         this._description = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Description, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OvfOperatingSystemSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfOperatingSystemSection()
      {
      }
      #endregion

      #region Properties
      public int Id
      {
         get
         {
            return _id;
         }

         set
         {
            _id = value;
         }
      }

      public OvfMsg Description
      {
         get
         {
            return _description;
         }

         set
         {
            _description = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         // Written unconditionally, unlike Info and Description, which are skipped when null.
         tempVar.id = this.Id;
         if (this.Description != null)
         {
            tempVar.Description = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Description.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type schemaObject;
         try
         {
            // The response is read as OperatingSystemSection_Type; any error is passed through
            // ExceptionUtil.ConvertException and thrown, leaving the fields untouched.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.OperatingSystemSection_Type>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Reuses the constructor's filling path, so the base fields, id and Description are all
         // replaced and AfterUpdateFromServer runs again.
         PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
