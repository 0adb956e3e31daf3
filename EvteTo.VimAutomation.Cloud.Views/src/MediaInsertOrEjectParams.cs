/*
 * Wraps the schema MediaInsertOrEjectParamsType as a view that holds one Reference to a media
 * item. Population lets the base fill the inherited state, converts the schema Media reference
 * with SchemaConvertable.ConvertFromSchemaObject, and ends with AfterUpdateFromServer.
 * GetSchemaObject builds a fresh schema object from AnyAttr, the extensions and that reference.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The media to insert into or eject from a virtual machine.
   /// </summary>
   public class MediaInsertOrEjectParams : VCloudExtensible
   {
      /// <summary>
      /// The media reference. It stays null until the view is populated or the property is set.
      /// </summary>
      private Reference _media;

      #region Constructor
      internal MediaInsertOrEjectParams(EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base runs first, so the inherited state is in place before the reference is read and
      /// AfterUpdateFromServer is called.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType)schemaObjectData;
         this._media = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Media, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MediaInsertOrEjectParams()
      {
      }
      #endregion

      #region Properties
      public Reference Media
      {
         get
         {
            return _media;
         }

         set
         {
            _media = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // A null Media is skipped, so the schema object keeps its default for that field.
         // Otherwise the reference's own GetSchemaObject result is cast to ReferenceType.
         if (this.Media != null)
         {
            tempVar.Media = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Media.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
