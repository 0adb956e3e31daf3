/*
 * Views the list of resource entities of a vDC and maps it to ResourceEntitiesType. The class
 * declares no fields, so only extension data and any-attributes are carried in either direction,
 * and every call to GetSchemaObject returns a new schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to the resource entities of a vDC.
   /// </summary>
   public class ResourceEntities : VCloudExtensible
   {
      #region Constructor
      internal ResourceEntities(EvteTo.VimAutomation.Cloud.Schema.ResourceEntitiesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Population is the base step followed by AfterUpdateFromServer, with nothing read in
      /// between.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ResourceEntities()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ResourceEntitiesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ResourceEntitiesType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // Each extension view converts itself, and the result is cast to VCloudExtensionType.
            // The schema array mirrors the view array's length and order, so two extensions give
            // two schema entries.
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
