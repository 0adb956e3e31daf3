/*
 * Holds the list of right references that belong to a role, and maps it to RightRefsType. Reading
 * converts each schema reference into a Reference view one at a time. Writing hands the whole
 * array to CommonUtils.ConvertArrayToSchemaObject instead of using an inline loop.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to the rights of a role.
   /// </summary>
   public class RightRefs : VCloudExtensible
   {
      /// <summary>
      /// Null until population finds references or a caller assigns an array.
      /// </summary>
      private Reference[] _rightReference;

      #region Constructor
      internal RightRefs(EvteTo.VimAutomation.Cloud.Schema.RightRefsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.RightRefsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RightRefsType)schemaObjectData;
         // A null schema array leaves _rightReference untouched, so repopulating with no
         // references keeps any earlier array. An array of two references yields a view array of
         // two, in the same order.
         if (schemaObject.RightReference != null)
         {
            this._rightReference = new Reference[schemaObject.RightReference.Length];
            for (int i = 0; i < schemaObject.RightReference.Length; i++)
            {
               // Each element is converted on its own, with the same client passed to every view.
               this._rightReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.RightReference[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RightRefs()
      {
      }
      #endregion

      #region Properties
      public Reference[] RightReference
      {
         get
         {
            return _rightReference;
         }

         set
         {
            _rightReference = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RightRefsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RightRefsType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Converts the references through a shared helper typed by the view and schema element
         // types, rather than the per-element loop used for extension data above.
         tempVar.RightReference = CommonUtils.ConvertArrayToSchemaObject<Reference, EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(this.RightReference);
         return tempVar;
      }
   }
}
