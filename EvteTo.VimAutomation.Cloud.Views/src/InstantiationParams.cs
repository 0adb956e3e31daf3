/*
 * Converts the set of sections applied while a vApp or virtual machine is created, between the
 * schema form and this view. The schema holds the sections in an array typed as object, named
 * Items. The view holds them as OvfEnvelopeSection views under the name Section. Reading converts
 * each item with the client. Writing copies the any-attributes and extension data by hand, then
 * turns the section array back into an object array.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The sections to apply to a vApp or virtual machine while it is created.
   /// </summary>
   public class InstantiationParams : VCloudExtensible
   {
      /// <summary>
      /// Sections of different kinds sit in this one array. Their order is kept in both directions.
      /// </summary>
      private OvfEnvelopeSection[] _section;

      #region Constructor
      internal InstantiationParams(EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)schemaObjectData;
         // A null Items array leaves the field untouched, so it stays null on a new object.
         if (schemaObject.Items != null)
         {
            // Each object item is converted into an OvfEnvelopeSection view at the same index. Two
            // items give two sections in the same order.
            this._section = new OvfEnvelopeSection[schemaObject.Items.Length];
            for (int i = 0; i < schemaObject.Items.Length; i++)
            {
               this._section[i] = SchemaConvertable.ConvertFromSchemaObject<OvfEnvelopeSection>(schemaObject.Items[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public InstantiationParams()
      {
      }
      #endregion

      #region Properties
      public OvfEnvelopeSection[] Section
      {
         get
         {
            return _section;
         }

         set
         {
            _section = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // Each extension is converted by its own GetSchemaObject. A null array stays null.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // The element type is object to match the schema's untyped Items array.
         tempVar.Items = CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, object>(this.Section);
         return tempVar;
      }
   }
}
