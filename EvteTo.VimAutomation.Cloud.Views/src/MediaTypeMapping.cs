/*
 * Maps between the schema MediaTypeMappingType and a view that holds nothing beyond the inherited
 * extensible state. Population only calls the base and AfterUpdateFromServer. GetSchemaObject
 * copies AnyAttr and converts the extension array back.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Maps a media type to its complex type and schema of one API version.
   /// </summary>
   public class MediaTypeMapping : VCloudExtensible
   {
      #region Constructor
      internal MediaTypeMapping(EvteTo.VimAutomation.Cloud.Schema.MediaTypeMappingType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public MediaTypeMapping()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.MediaTypeMappingType tempVar = new EvteTo.VimAutomation.Cloud.Schema.MediaTypeMappingType();
         tempVar.AnyAttr = this.AnyAttr;
         // Each extension view is converted by its own GetSchemaObject into a new array of equal
         // length. When the view has no extension array, the schema object leaves that field
         // unset.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
