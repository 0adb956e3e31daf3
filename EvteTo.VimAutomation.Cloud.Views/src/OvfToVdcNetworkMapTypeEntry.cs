/*
 * Pairs an OVF network name with a vDC network name and copies both strings between the view and
 * the schema type of the same name. That schema type is written out in full because the
 * unqualified name resolves to this class. PopulateFromSchemaObject copies both names and calls
 * AfterUpdateFromServer, and GetSchemaObject writes both to a new schema entry.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Maps a network of an OVF to a network of the vDC.
   /// </summary>
   public class OvfToVdcNetworkMapTypeEntry : SchemaConvertable
   {
      /// <summary>
      /// Both names are plain strings, copied without any check, so either may be null.
      /// </summary>
      private string _ovfNetwork;
      private string _vdcNetwork;

      #region Constructor
      internal OvfToVdcNetworkMapTypeEntry(EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry schemaObject = (EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry)schemaObjectData;
         this._ovfNetwork = schemaObject.ovfNetwork;
         // Each fill overwrites both names, including any value set earlier through the
         // properties.
         this._vdcNetwork = schemaObject.vdcNetwork;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfToVdcNetworkMapTypeEntry()
      {
      }
      #endregion

      #region Properties
      public string OvfNetwork
      {
         get
         {
            return _ovfNetwork;
         }

         set
         {
            _ovfNetwork = value;
         }
      }

      public string VdcNetwork
      {
         get
         {
            return _vdcNetwork;
         }

         set
         {
            _vdcNetwork = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry tempVar = new EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry();
         tempVar.ovfNetwork = this.OvfNetwork;
         tempVar.vdcNetwork = this.VdcNetwork;
         return tempVar;
      }
   }
}
