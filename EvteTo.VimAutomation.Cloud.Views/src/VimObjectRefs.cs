/*
 * Wraps an array of VimObjectRef views and maps it to and from the VimObjectRefsType schema
 * object. The internal constructor and PopulateFromSchemaObject convert each schema element into a
 * view. GetSchemaObject walks the views back into a fresh schema object, together with the
 * extensions and extra attributes. The public constructor leaves every field unset.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to objects of VI servers.
   /// </summary>
   public class VimObjectRefs : VCloudExtensible
   {
      /// <summary>
      /// Holds the converted references and stays null until a non-null schema array arrives or the
      /// setter assigns one.
      /// </summary>
      private VimObjectRef[] _vimObjectRef;

      #region Constructor
      internal VimObjectRefs(EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any other object, so callers must hand in a
         // VimObjectRefsType.
         EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType)schemaObjectData;
         // A null schema array leaves the current field as it is instead of clearing it.
         if (schemaObject.VimObjectRef != null)
         {
            this._vimObjectRef = new VimObjectRef[schemaObject.VimObjectRef.Length];
            for (int i = 0; i < schemaObject.VimObjectRef.Length; i++)
            {
               this._vimObjectRef[i] = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(schemaObject.VimObjectRef[i], client);
            }
         }
         // Runs only after every element has been converted.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VimObjectRefs()
      {
      }
      #endregion

      #region Properties
      public VimObjectRef[] VimObjectRef
      {
         get
         {
            return _vimObjectRef;
         }

         set
         {
            _vimObjectRef = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Each element is converted through its own GetSchemaObject, so a 3-item array gives a
         // 3-item schema array in the same order. A null element throws NullReferenceException
         // here.
         if (this.VimObjectRef != null)
         {
            tempVar.VimObjectRef = new EvteTo.VimAutomation.Cloud.Schema.VimObjectRefType[this.VimObjectRef.Length];
            for (int i = 0; i < this.VimObjectRef.Length; i++)
            {
               tempVar.VimObjectRef[i] = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefType)this.VimObjectRef[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
