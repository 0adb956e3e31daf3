/*
 * Creation parameters of a provider vDC that add nothing to Params. Population is left to the base
 * class and followed by AfterUpdateFromServer. GetSchemaObject writes the name, the extension
 * attributes, the extension elements and the description into a new VMWProviderVdcParamsType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The parameters of the creation of a provider vDC.
   /// </summary>
   public class VMWProviderVdcParams : Params
   {
      #region Constructor
      internal VMWProviderVdcParams(EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcParamsType schemaObject, CloudClient client)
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
      public VMWProviderVdcParams()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcParamsType();
         // Only name, description and extension data are written here; unlike the reference views,
         // this one sets no href, type or links.
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         // A null extension array stays null; otherwise each element becomes a VCloudExtensionType
         // at the same index.
         if (this.VCloudExtension != null)
         {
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
