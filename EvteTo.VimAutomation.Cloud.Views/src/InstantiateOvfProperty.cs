/*
 * Holds one property value for an OVF instantiation, as four strings, and converts it between its
 * schema form and this view. The internal constructor passes the schema object to the base and
 * then reads the four strings through PopulateFromSchemaObject. GetSchemaObject writes them back
 * into a new schema object. The class derives from SchemaConvertable directly, so it carries no
 * extension data or any-attributes, and neither direction handles them.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A property value of an OVF instantiation.
   /// </summary>
   public class InstantiateOvfProperty : SchemaConvertable
   {
      private string _classId;
      private string _instanceId;
      private string _key;
      private string _value;

      #region Constructor
      internal InstantiateOvfProperty(EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfPropertyType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base runs first, and then the cast, which throws for any other schema type. The
      /// strings are copied as references with no checks, so null or empty values pass through
      /// unchanged.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfPropertyType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfPropertyType)schemaObjectData;
         this._classId = schemaObject.ClassId;
         this._instanceId = schemaObject.InstanceId;
         this._key = schemaObject.Key;
         this._value = schemaObject.Value;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public InstantiateOvfProperty()
      {
      }
      #endregion

      #region Properties
      public string ClassId
      {
         get
         {
            return _classId;
         }

         set
         {
            _classId = value;
         }
      }

      public string InstanceId
      {
         get
         {
            return _instanceId;
         }

         set
         {
            _instanceId = value;
         }
      }

      public string Key
      {
         get
         {
            return _key;
         }

         set
         {
            _key = value;
         }
      }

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

      /// <summary>
      /// Builds a new schema object on each call and sets exactly the four strings. Nothing is
      /// validated, so a missing key is sent as null.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfPropertyType tempVar = new EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfPropertyType();
         tempVar.ClassId = this.ClassId;
         tempVar.InstanceId = this.InstanceId;
         tempVar.Key = this.Key;
         tempVar.Value = this.Value;
         return tempVar;
      }
   }
}
