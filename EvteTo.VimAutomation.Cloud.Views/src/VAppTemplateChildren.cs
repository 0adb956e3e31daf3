/*
 * Wraps the child VM templates of a vApp template as views and turns them back into a schema
 * object. The internal constructor passes the schema object to the base constructor and then runs
 * PopulateFromSchemaObject. That method fills the inherited fields through the base class,
 * converts each schema VM into a VAppTemplate view, and ends with AfterUpdateFromServer.
 * GetSchemaObject builds a new VAppTemplateChildrenType from the inherited extension data and the
 * Vm array.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The child templates of a vApp template.
   /// </summary>
   public class VAppTemplateChildren : VCloudExtensible
   {
      /// <summary>
      /// Child VM views, in the same order as the schema array.
      /// </summary>
      private VAppTemplate[] _vm;

      #region Constructor
      internal VAppTemplateChildren(EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType)schemaObjectData;
         // A null Vm array leaves _vm as it was, so a value read earlier survives a later
         // population; an empty array gives an empty view array.
         if (schemaObject.Vm != null)
         {
            this._vm = new VAppTemplate[schemaObject.Vm.Length];
            for (int i = 0; i < schemaObject.Vm.Length; i++)
            {
               // Each element is converted on its own, so index i of the view array matches index
               // i of the schema array.
               this._vm[i] = SchemaConvertable.ConvertFromSchemaObject<VAppTemplate>(schemaObject.Vm[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VAppTemplateChildren()
      {
      }
      #endregion

      #region Properties
      public VAppTemplate[] Vm
      {
         get
         {
            return _vm;
         }

         set
         {
            _vm = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VAppTemplateChildrenType();
         // Of the inherited data only the extension attributes and elements are written.
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               // Each extension view builds its own schema object, and the cast to
               // VCloudExtensionType is needed because GetSchemaObject returns object.
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // The Vm array goes through CommonUtils, which turns each VAppTemplate into a
         // VAppTemplateType.
         tempVar.Vm = CommonUtils.ConvertArrayToSchemaObject<VAppTemplate, EvteTo.VimAutomation.Cloud.Schema.VAppTemplateType>(this.Vm);
         return tempVar;
      }
   }
}
