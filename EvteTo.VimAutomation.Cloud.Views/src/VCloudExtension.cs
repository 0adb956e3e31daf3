using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// An extension element of a cloud object: XML the schema does not know, kept as it is so
   /// that it is sent back unchanged.
   /// </summary>
   public class VCloudExtension : SchemaConvertable
   {
      private XmlElement[] _any;
      private XmlAttribute[] _anyAttr;
      private bool _required = true;

      internal VCloudExtension(VCloudExtensionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         VCloudExtensionType schemaObject = (VCloudExtensionType)schemaObjectData;
         this._any = schemaObject.Any;
         this._anyAttr = schemaObject.AnyAttr;
         this._required = schemaObject.required;
         AfterUpdateFromServer();
      }

      public VCloudExtension()
      {
      }

      public XmlElement[] Any
      {
         get
         {
            return _any;
         }
         set
         {
            _any = value;
         }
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

      /// <summary>
      /// True when a server that does not know the extension must reject the object.
      /// </summary>
      public bool Required
      {
         get
         {
            return _required;
         }
         set
         {
            _required = value;
         }
      }

      internal override object GetSchemaObject()
      {
         VCloudExtensionType schemaObject = new VCloudExtensionType();
         schemaObject.Any = this.Any;
         schemaObject.AnyAttr = this.AnyAttr;
         schemaObject.required = this.Required;
         return schemaObject;
      }
   }
}
