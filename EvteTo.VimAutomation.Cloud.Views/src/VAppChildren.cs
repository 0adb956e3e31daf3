/*
 * Converts the virtual machine list of a vApp between its schema type and an array of Vm views.
 * Populating converts each schema Vm in order. GetSchemaObject converts the array back and adds
 * the inherited extension data.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The virtual machines of a vApp.
   /// </summary>
   public class VAppChildren : VCloudExtensible
   {
      private Vm[] _vm;

      #region Constructor
      internal VAppChildren(EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base extension fields are filled first, and AfterUpdateFromServer runs only after the
      /// array is set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType)schemaObjectData;
         // A null Vm list leaves the field as it was instead of building an empty array, so on a
         // new view Vm stays null. A list of three schema entries gives an array of three views in
         // the same order.
         if (schemaObject.Vm != null)
         {
            this._vm = new Vm[schemaObject.Vm.Length];
            for (int i = 0; i < schemaObject.Vm.Length; i++)
            {
               this._vm[i] = SchemaConvertable.ConvertFromSchemaObject<Vm>(schemaObject.Vm[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VAppChildren()
      {
      }
      #endregion

      #region Properties
      public Vm[] Vm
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
         EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VAppChildrenType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // This type carries no href, type or links, so only AnyAttr, the extensions and the
         // converted Vm array are written.
         tempVar.Vm = CommonUtils.ConvertArrayToSchemaObject<Vm, EvteTo.VimAutomation.Cloud.Schema.VmType>(this.Vm);
         return tempVar;
      }
   }
}
