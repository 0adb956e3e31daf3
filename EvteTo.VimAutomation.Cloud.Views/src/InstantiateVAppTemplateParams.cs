/*
 * Converts the parameters for instantiating a vApp template between their schema form and this
 * view. On top of the inherited instantiation fields, it adds an optional EULA-acceptance flag and
 * an array of sourced items. The optional flag is a nullable bool in the view and a value with a
 * Specified flag in the schema. The sourced items are converted one by one on the way in, and
 * through a shared helper on the way out. Writing starts from the base's schema object and copies
 * it into this request's own type.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the instantiation of a vApp template.
   /// </summary>
   public class InstantiateVAppTemplateParams : InstantiateVAppParams
   {
      private bool? _allEULAsAccepted;
      private SourcedCompositionItemParam[] _sourcedItem;

      #region Constructor
      internal InstantiateVAppTemplateParams(EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppTemplateParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// When the flag is not specified, or SourcedItem is null, the matching field is left
      /// untouched: on a new object it stays null.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppTemplateParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppTemplateParamsType)schemaObjectData;
         if (schemaObject.AllEULAsAcceptedSpecified)
         {
            this._allEULAsAccepted = schemaObject.AllEULAsAccepted;
         }
         if (schemaObject.SourcedItem != null)
         {
            // A new view array of the same length is filled by converting each schema item with
            // the same client. Three items give three SourcedCompositionItemParam views, in the
            // same order.
            this._sourcedItem = new SourcedCompositionItemParam[schemaObject.SourcedItem.Length];
            for (int i = 0; i < schemaObject.SourcedItem.Length; i++)
            {
               this._sourcedItem[i] = SchemaConvertable.ConvertFromSchemaObject<SourcedCompositionItemParam>(schemaObject.SourcedItem[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public InstantiateVAppTemplateParams()
      {
      }
      #endregion

      #region Properties
      public bool? AllEULAsAccepted
      {
         get
         {
            return _allEULAsAccepted;
         }

         set
         {
            _allEULAsAccepted = value;
         }
      }

      public SourcedCompositionItemParam[] SourcedItem
      {
         get
         {
            return _sourcedItem;
         }

         set
         {
            _sourcedItem = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppTemplateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppTemplateParamsType();
         // The base's inherited fields are copied into the new schema object before this class
         // adds its own.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         // The Specified flag records whether a value is present. A null view value writes neither
         // field, while false writes AllEULAsAccepted = false with AllEULAsAcceptedSpecified =
         // true.
         if (this.AllEULAsAccepted.HasValue)
         {
            tempVar.AllEULAsAccepted = this.AllEULAsAccepted.Value;
            tempVar.AllEULAsAcceptedSpecified = true;
         }
         // The helper converts the whole view array into the schema item type in one call.
         tempVar.SourcedItem = CommonUtils.ConvertArrayToSchemaObject<SourcedCompositionItemParam, EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType>(this.SourcedItem);
         return tempVar;
      }
   }
}
