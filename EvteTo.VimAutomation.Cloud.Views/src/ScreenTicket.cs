/*
 * Carries one string, the ticket Value, between ScreenTicketType and this view.
 * PopulateFromSchemaObject reads it from the schema object after the base class has read its part.
 * GetSchemaObject writes the current Value into a new ScreenTicketType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A ticket for the remote console of a virtual machine.
   /// </summary>
   public class ScreenTicket : SchemaConvertable
   {
      private string _value;

      #region Constructor
      internal ScreenTicket(EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType)schemaObjectData;
         // The string is stored as received, null or empty included, and no check is made on its
         // form.
         this._value = schemaObject.Value;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ScreenTicket()
      {
      }
      #endregion

      #region Properties
      public string Value
      {
         get
         {
            return _value;
         }

         set
         {
            _value = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType();
         // Only Value is copied out. Nothing inherited from SchemaConvertable is written to the
         // schema object here.
         tempVar.Value = this.Value;
         return tempVar;
      }
   }
}
