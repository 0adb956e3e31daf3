/*
 * Wraps a schema NetworkMappingType as a view object and converts it both ways. The internal
 * constructor copies Source and Target out of the schema object, and GetSchemaObject builds a new
 * NetworkMappingType from the two properties. Both strings are stored exactly as given, with no
 * checks, so null or empty values pass through unchanged.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Maps a network of an OVF package to a network of the vDC.
   /// </summary>
   public class NetworkMapping : SchemaConvertable
   {
      private string _source;
      private string _target;

      #region Constructor
      internal NetworkMapping(EvteTo.VimAutomation.Cloud.Schema.NetworkMappingType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if any other schema type is passed in, so callers
         // must hand in a NetworkMappingType.
         EvteTo.VimAutomation.Cloud.Schema.NetworkMappingType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkMappingType)schemaObjectData;
         this._source = schemaObject.Source;
         this._target = schemaObject.Target;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkMapping()
      {
      }
      #endregion

      #region Properties
      public string Source
      {
         get
         {
            return _source;
         }

         set
         {
            _source = value;
         }
      }

      public string Target
      {
         get
         {
            return _target;
         }

         set
         {
            _target = value;
         }
      }

      #endregion

      /// <summary>
      /// Only Source and Target are written back; nothing else is set on the new schema object
      /// here.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkMappingType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkMappingType();
         tempVar.Source = this.Source;
         tempVar.Target = this.Target;
         return tempVar;
      }
   }
}
