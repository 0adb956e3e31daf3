/*
 * Represents a metadata value of string type as a view over the schema MetadataStringValue,
 * holding one string that is copied in each direction.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A metadata value of type string.
   /// </summary>
   public class MetadataStringValue : MetadataTypedValue
   {
      private string _value;

      #region Constructor
      internal MetadataStringValue(EvteTo.VimAutomation.Cloud.Schema.MetadataStringValue schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // The base constructor already calls this virtual override, so population runs once there
         // and again here.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.MetadataStringValue schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MetadataStringValue)schemaObjectData;
         this._value = schemaObject.Value;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MetadataStringValue()
      {
      }
      #endregion

      #region Properties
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

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MetadataStringValue tempVar = new EvteTo.VimAutomation.Cloud.Schema.MetadataStringValue();
         // Inherited state is moved over by CommonUtils.CopyProperties from the base class's
         // schema object. Value is set afterwards, so it holds this view's string whatever the
         // copy left there.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         tempVar.Value = this.Value;
         return tempVar;
      }
   }
}
