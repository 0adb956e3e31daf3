/*
 * Pairs a source and a destination NIC IP string and converts them to and from the schema
 * NicIpMapTypeEntry, whose fields have the lower-case names sourceNicIp and destinationNicIp. The
 * constructor copies both values in, and GetSchemaObject writes them into a new schema instance.
 * Neither direction validates or reformats the strings.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Maps a network adapter to its IP address.
   /// </summary>
   public class NicIpMapTypeEntry : SchemaConvertable
   {
      private string _sourceNicIp;
      private string _destinationNicIp;

      #region Constructor
      /// <summary>
      /// The view class and the schema class share the name NicIpMapTypeEntry, so the schema class
      /// is always written out with its full namespace.
      /// </summary>
      internal NicIpMapTypeEntry(EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any other schema type.
         EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry)schemaObjectData;
         this._sourceNicIp = schemaObject.sourceNicIp;
         this._destinationNicIp = schemaObject.destinationNicIp;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NicIpMapTypeEntry()
      {
      }
      #endregion

      #region Properties
      public string SourceNicIp
      {
         get
         {
            return _sourceNicIp;
         }

         set
         {
            _sourceNicIp = value;
         }
      }

      public string DestinationNicIp
      {
         get
         {
            return _destinationNicIp;
         }

         set
         {
            _destinationNicIp = value;
         }
      }

      #endregion

      /// <summary>
      /// Only the two strings are copied, so a null value on the view becomes a null field on the
      /// schema object.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry tempVar = new EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry();
         tempVar.sourceNicIp = this.SourceNicIp;
         tempVar.destinationNicIp = this.DestinationNicIp;
         return tempVar;
      }
   }
}
