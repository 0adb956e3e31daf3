/*
 * Holds one metadata entry as a Resource view of the schema MetadataEntryType: a domain, a key, an
 * untyped string value and an optional typed value. Population lets the base fill the inherited
 * state, copies the three strings as they stand, and converts the typed value through
 * SchemaConvertable.ConvertFromSchemaObject. GetSchemaObject reverses this, writing href, type,
 * AnyAttr, extensions and links before the entry's own fields.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One metadata key with its value.
   /// </summary>
   public class MetadataEntry : Resource
   {
      private string _domain;
      private string _key;
      private string _value;
      /// <summary>
      /// Declared as the abstract MetadataTypedValue, so any non-null value is an instance of a
      /// derived view.
      /// </summary>
      private MetadataTypedValue _typedValue;

      #region Constructor
      internal MetadataEntry(EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType)schemaObjectData;
         // The strings are taken exactly as the schema object holds them, nulls included. No
         // trimming or validation happens here.
         this._domain = schemaObject.Domain;
         this._key = schemaObject.Key;
         this._value = schemaObject.Value;
         // The typed value is converted separately from Value, so the two may differ. Nothing here
         // ties them together.
         this._typedValue = SchemaConvertable.ConvertFromSchemaObject<MetadataTypedValue>(schemaObject.TypedValue, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public MetadataEntry(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MetadataEntry()
      {
      }
      #endregion

      #region Properties
      public string Domain
      {
         get
         {
            return _domain;
         }

         set
         {
            _domain = value;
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

      public MetadataTypedValue TypedValue
      {
         get
         {
            return _typedValue;
         }

         set
         {
            _typedValue = value;
         }
      }

      #endregion

      /// <summary>
      /// Extensions and links are each converted element by element into new arrays. A null array
      /// on the view leaves the matching schema field unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         tempVar.Domain = this.Domain;
         tempVar.Key = this.Key;
         tempVar.Value = this.Value;
         // The result is cast to the schema MetadataTypedValue base type, so whichever derived
         // schema object the view returns is stored as it is.
         if (this.TypedValue != null)
         {
            tempVar.TypedValue = (EvteTo.VimAutomation.Cloud.Schema.MetadataTypedValue)this.TypedValue.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
