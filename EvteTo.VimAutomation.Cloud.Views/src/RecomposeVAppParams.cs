/*
 * Carries the items to add and to delete when recomposing a vApp, on top of the compose parameters
 * of its base class. Population lets the base fill its part, then converts each schema element of
 * the two arrays into a view object through SchemaConvertable. GetSchemaObject goes the other way:
 * it copies the base's schema object into a new RecomposeVAppParamsType and then sets both arrays
 * from the current properties.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the recomposition of a vApp: the items to add and to delete.
   /// </summary>
   public class RecomposeVAppParams : ComposeVAppParams
   {
      /// <summary>
      /// Null when no populate saw a CreateItem array and nothing set the property; an empty schema
      /// array gives an empty array, not null.
      /// </summary>
      private Vm[] _createItem;
      private Reference[] _deleteItem;

      #region Constructor
      internal RecomposeVAppParams(EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType)schemaObjectData;
         // A null schema array skips the block, so the field keeps null on a fresh object or the
         // array stored by an earlier populate.
         if (schemaObject.CreateItem != null)
         {
            // The array is sized to the schema length and filled by index. Example: three schema
            // elements give a three-element Vm array, with element 0 converted first.
            this._createItem = new Vm[schemaObject.CreateItem.Length];
            for (int i = 0; i < schemaObject.CreateItem.Length; i++)
            {
               this._createItem[i] = SchemaConvertable.ConvertFromSchemaObject<Vm>(schemaObject.CreateItem[i], client);
            }
         }
         if (schemaObject.DeleteItem != null)
         {
            this._deleteItem = new Reference[schemaObject.DeleteItem.Length];
            for (int i = 0; i < schemaObject.DeleteItem.Length; i++)
            {
               this._deleteItem[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.DeleteItem[i], client);
            }
         }
         // Runs after both arrays are rebuilt, so it sees the new items.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RecomposeVAppParams()
      {
      }
      #endregion

      #region Properties
      public Vm[] CreateItem
      {
         get
         {
            return _createItem;
         }

         set
         {
            _createItem = value;
         }
      }

      public Reference[] DeleteItem
      {
         get
         {
            return _deleteItem;
         }

         set
         {
            _deleteItem = value;
         }
      }

      #endregion

      /// <summary>
      /// Builds a new RecomposeVAppParamsType on each call from the current property values.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType();
         // The inherited values come from the base's schema object. This copy must come before the
         // two assignments below so that they override whatever it puts into CreateItem and
         // DeleteItem.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         tempVar.CreateItem = CommonUtils.ConvertArrayToSchemaObject<Vm, EvteTo.VimAutomation.Cloud.Schema.VmType>(this.CreateItem);
         // Reads through the properties, so arrays a caller set after population are the ones that
         // go into the schema object.
         tempVar.DeleteItem = CommonUtils.ConvertArrayToSchemaObject<Reference, EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(this.DeleteItem);
         return tempVar;
      }
   }
}
