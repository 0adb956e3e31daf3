/*
 * Converts a request body that names storage profile changes for a vDC between its schema form and
 * a view. The constructor that takes a schema object fills the view through
 * PopulateFromSchemaObject, and GetSchemaObject builds a new schema object from the view's current
 * values.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The storage profiles to add to and remove from a vDC.
   /// </summary>
   public class UpdateVdcStorageProfiles : Params
   {
      #region Constructor
      internal UpdateVdcStorageProfiles(EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Adds no fields of its own: the base fills the inherited values first, and
      /// AfterUpdateFromServer runs after that, so it sees the finished view.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public UpdateVdcStorageProfiles()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType();
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // A null extension array leaves the schema extensions unset; otherwise each element is
            // converted through its own GetSchemaObject.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.Description = this.Description;
         return tempVar;
      }
   }
}
