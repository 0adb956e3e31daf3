/*
 * Holds one network's name and its description message, and converts them between the view and
 * NetworkSection_TypeNetwork. PopulateFromSchemaObject copies the name, turns Description into an
 * OvfMsg view and then calls AfterUpdateFromServer. GetSchemaObject writes the name and converts
 * the description back only when it is set.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One logical network of an OVF network section.
   /// </summary>
   public class OvfNetworkSectionNetwork : SchemaConvertable
   {
      /// <summary>
      /// Copied from the schema name attribute; each fill overwrites it, null included.
      /// </summary>
      private string _name;
      private OvfMsg _description;

      #region Constructor
      internal OvfNetworkSectionNetwork(EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork)schemaObjectData;
         this._name = schemaObject.name;
         // Description is handed to the converter whether or not the element is present, and the
         // field takes whatever the converter returns.
         this._description = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Description, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfNetworkSectionNetwork()
      {
      }
      #endregion

      #region Properties
      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            _name = value;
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
         EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork();
         tempVar.name = this.Name;
         // Skipping null keeps GetSchemaObject from being called on a missing description, which
         // leaves the schema Description unset.
         if (this.Description != null)
         {
            tempVar.Description = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Description.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
