/*
 * A CIM string value held as a view. Populating copies the attribute array and text out of a
 * cimString schema object. GetSchemaObject copies them back into a new one, and ToString yields
 * the text.
 */
using System;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A CIM string value with its extra XML attributes; base of the other CIM text values.
   /// </summary>
   public class CimString : SchemaConvertable
   {
      /// <summary>
      /// Attributes with no named property, kept as the schema object's array itself, not a copy.
      /// </summary>
      private XmlAttribute[] _anyAttr;
      private string _value;

      internal CimString(EvteTo.VimAutomation.Cloud.Schema.cimString schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Fills AnyAttr and Value; derived values read their own Value afterwards.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if the object passed in is not a cimString.
         EvteTo.VimAutomation.Cloud.Schema.cimString schemaObject = (EvteTo.VimAutomation.Cloud.Schema.cimString)schemaObjectData;
         this._anyAttr = schemaObject.AnyAttr;
         this._value = schemaObject.Value;
         AfterUpdateFromServer();
      }

      public CimString()
      {
      }

      public XmlAttribute[] AnyAttr
      {
         get
         {
            return _anyAttr;
         }
         set
         {
            _anyAttr = value;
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

      internal override object GetSchemaObject()
      {
         // Always creates a plain cimString, whatever the runtime type of this view.
         EvteTo.VimAutomation.Cloud.Schema.cimString schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimString();
         schemaObject.AnyAttr = this.AnyAttr;
         schemaObject.Value = this.Value;
         return schemaObject;
      }

      /// <summary>
      /// Returns Value unchanged, so a view with no text gives null rather than an empty string.
      /// </summary>
      public override string ToString()
      {
         return this.Value;
      }
   }
}
