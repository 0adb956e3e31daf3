/*
 * Converts a list of IP addresses between its schema form and this view. The addresses are plain
 * strings and need no conversion. The view and the schema object take the same array reference in
 * each direction, while any-attributes and extension data are copied as in the other extensible
 * views.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A list of IP addresses.
   /// </summary>
   public class IpAddresses : VCloudExtensible
   {
      private string[] _ipAddress;

      #region Constructor
      internal IpAddresses(EvteTo.VimAutomation.Cloud.Schema.IpAddressesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base runs first, then the cast, which throws for any other schema type.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.IpAddressesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.IpAddressesType)schemaObjectData;
         // This is a reference assignment, so the view and the schema object share one array.
         // Changing an element through either one changes both. A null array stays null.
         this._ipAddress = schemaObject.IpAddress;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IpAddresses()
      {
      }
      #endregion

      #region Properties
      public string[] IpAddress
      {
         get
         {
            return _ipAddress;
         }

         set
         {
            _ipAddress = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.IpAddressesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.IpAddressesType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // Each extension is converted by its own GetSchemaObject into an array of the same
            // length.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // The same array is handed to the new schema object, not a copy. Nothing checks that the
         // strings are valid addresses.
         tempVar.IpAddress = this.IpAddress;
         return tempVar;
      }
   }
}
