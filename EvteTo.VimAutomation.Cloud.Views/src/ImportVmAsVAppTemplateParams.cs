/*
 * Converts the request to import a VI server virtual machine as a vApp template between its schema
 * form and this editable view. PopulateFromSchemaObject reads the fields in, after the base has
 * read its own. GetSchemaObject writes a new schema object on each call. Unlike the vApp import,
 * the inherited name, description, extension data and any-attributes are copied by hand here, not
 * taken from the base's GetSchemaObject. Two references, the target vdc and the catalog, are
 * converted in each direction, and both are left unset on the schema side when null.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the import of a VI server virtual machine as a vApp template.
   /// </summary>
   public class ImportVmAsVAppTemplateParams : Params
   {
      private string _vmName;
      private string _vmMoRef;
      private Reference _vdc;
      private Reference _catalog;
      private string _computerName;
      private bool _sourceMove;
      private bool _goldMaster;

      #region Constructor
      internal ImportVmAsVAppTemplateParams(EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs the base first, then casts. A schema object of another type makes the cast throw.
      /// AfterUpdateFromServer runs only after every field is assigned.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType)schemaObjectData;
         this._vmName = schemaObject.VmName;
         this._vmMoRef = schemaObject.VmMoRef;
         // Both references are turned into Reference views with the same client.
         this._vdc = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Vdc, client);
         this._catalog = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Catalog, client);
         this._computerName = schemaObject.ComputerName;
         this._sourceMove = schemaObject.sourceMove;
         this._goldMaster = schemaObject.goldMaster;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ImportVmAsVAppTemplateParams()
      {
      }
      #endregion

      #region Properties
      public string VmName
      {
         get
         {
            return _vmName;
         }

         set
         {
            _vmName = value;
         }
      }

      public string VmMoRef
      {
         get
         {
            return _vmMoRef;
         }

         set
         {
            _vmMoRef = value;
         }
      }

      public Reference Vdc
      {
         get
         {
            return _vdc;
         }

         set
         {
            _vdc = value;
         }
      }

      public Reference Catalog
      {
         get
         {
            return _catalog;
         }

         set
         {
            _catalog = value;
         }
      }

      public string ComputerName
      {
         get
         {
            return _computerName;
         }

         set
         {
            _computerName = value;
         }
      }

      public bool SourceMove
      {
         get
         {
            return _sourceMove;
         }

         set
         {
            _sourceMove = value;
         }
      }

      public bool GoldMaster
      {
         get
         {
            return _goldMaster;
         }

         set
         {
            _goldMaster = value;
         }
      }

      #endregion

      /// <summary>
      /// Each call returns a new schema object, so edits made to it later never reach this view.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppTemplateParamsType();
         // These four inherited fields are set here by hand. A new field added to the base would
         // have to be added here too.
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         // A null extension array stays null, and an empty one gives an empty array. For example,
         // two extensions give an array of length 2, where each element is the result of that
         // extension's own GetSchemaObject.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.Description = this.Description;
         tempVar.VmName = this.VmName;
         tempVar.VmMoRef = this.VmMoRef;
         // Each reference is converted only when present, so a missing vdc or catalog stays null
         // in the request.
         if (this.Vdc != null)
         {
            tempVar.Vdc = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Vdc.GetSchemaObject();
         }
         if (this.Catalog != null)
         {
            tempVar.Catalog = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Catalog.GetSchemaObject();
         }
         tempVar.ComputerName = this.ComputerName;
         // Both flags are plain bools and are always written, false when never set.
         tempVar.sourceMove = this.SourceMove;
         tempVar.goldMaster = this.GoldMaster;
         return tempVar;
      }
   }
}
