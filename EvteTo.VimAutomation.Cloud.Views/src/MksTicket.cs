/*
 * Wraps the server's MKS ticket schema object as a client view that holds a host and a port. The
 * internal constructor fills it from a received MksTicketType through PopulateFromSchemaObject.
 * GetSchemaObject builds a fresh MksTicketType from the current fields, so the two methods map the
 * same members in opposite directions.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A ticket for the MKS console of a virtual machine.
   /// </summary>
   public class MksTicket : VCloudExtensible
   {
      private string _host;
      private int _port;

      #region Constructor
      /// <summary>
      /// Used when a schema object arrives from the server; the base constructor receives the same
      /// object before the fields here are filled.
      /// </summary>
      internal MksTicket(EvteTo.VimAutomation.Cloud.Schema.MksTicketType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if a schema object of another type is passed in.
         EvteTo.VimAutomation.Cloud.Schema.MksTicketType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MksTicketType)schemaObjectData;
         this._host = schemaObject.Host;
         this._port = schemaObject.Port;
         // Called last, so it runs only after every field holds its server value.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MksTicket()
      {
      }
      #endregion

      #region Properties
      public string Host
      {
         get
         {
            return _host;
         }

         set
         {
            _host = value;
         }
      }

      public int Port
      {
         get
         {
            return _port;
         }

         set
         {
            _port = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MksTicketType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MksTicketType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.Host = this.Host;
         // Port is an int, so it is always written; a view made with the default constructor sends
         // 0.
         tempVar.Port = this.Port;
         return tempVar;
      }
   }
}
