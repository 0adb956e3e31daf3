/*
 * Converts the request to import a VI server virtual machine into a vApp that already exists,
 * between its schema form and this editable view. Reading goes through PopulateFromSchemaObject
 * after the base has read its own fields. Writing builds a new schema object and copies the
 * inherited name, description, extension data and any-attributes by hand, then the import fields.
 * The target vApp is held as a Reference view and is converted in each direction.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the import of a VI server virtual machine into an existing vApp.
   /// </summary>
   public class ImportVmIntoExistingVAppParams : Params
   {
      private string _vmName;
      private string _vmMoRef;
      private Reference _vApp;
      private string _computerName;
      private bool _sourceMove;

      #region Constructor
      internal ImportVmIntoExistingVAppParams(EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base is populated first, then the cast, which throws for any other schema type.
      /// AfterUpdateFromServer comes last.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType)schemaObjectData;
         this._vmName = schemaObject.VmName;
         this._vmMoRef = schemaObject.VmMoRef;
         // The target vApp reference becomes a Reference view built with the same client.
         this._vApp = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VApp, client);
         this._computerName = schemaObject.ComputerName;
         this._sourceMove = schemaObject.sourceMove;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ImportVmIntoExistingVAppParams()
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

      public Reference VApp
      {
         get
         {
            return _vApp;
         }

         set
         {
            _vApp = value;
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

      #endregion

      /// <summary>
      /// Builds a new schema object on every call, so the view and what it returns stay separate.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ImportVmIntoExistingVAppParamsType();
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         // Each extension is converted by its own GetSchemaObject into an array of the same
         // length. A null array is left null.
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
         // With no VApp the schema field stays unset rather than causing a null dereference.
         if (this.VApp != null)
         {
            tempVar.VApp = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.VApp.GetSchemaObject();
         }
         tempVar.ComputerName = this.ComputerName;
         // SourceMove is a plain bool, so false is written whenever it was never set.
         tempVar.sourceMove = this.SourceMove;
         return tempVar;
      }
   }
}
