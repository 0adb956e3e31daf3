/*
 * Converts the request to import a VI server virtual machine as a new vApp between its schema form
 * and this editable view. The internal constructor hands the schema object to the base and then to
 * PopulateFromSchemaObject, which lets the base read the inherited vApp creation fields before
 * reading the import fields. GetSchemaObject goes the other way: it asks the base for its own
 * schema object, copies that into a new import schema object, and then adds the import fields. The
 * Vdc reference is the only field that is converted as an object of its own in each direction.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the import of a VI server virtual machine as a new vApp.
   /// </summary>
   public class ImportVmAsVAppParams : VAppCreationParams
   {
      private string _vmName;
      private string _vmMoRef;
      private Reference _vdc;
      private string _computerName;
      private bool _sourceMove;

      #region Constructor
      internal ImportVmAsVAppParams(EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs the base version first, so the inherited fields are filled before this class's
      /// fields. The cast throws InvalidCastException if given any other schema type.
      /// AfterUpdateFromServer is called last, once every field has been set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType)schemaObjectData;
         this._vmName = schemaObject.VmName;
         this._vmMoRef = schemaObject.VmMoRef;
         // The vdc reference becomes a Reference view, built with the same client as this object.
         this._vdc = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Vdc, client);
         this._computerName = schemaObject.ComputerName;
         this._sourceMove = schemaObject.sourceMove;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ImportVmAsVAppParams()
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

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ImportVmAsVAppParamsType();
         // The base builds a schema object of its own type, and its properties are copied into
         // tempVar. This way the inherited fields are set by the base's own conversion rather than
         // one by one here.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         tempVar.VmName = this.VmName;
         tempVar.VmMoRef = this.VmMoRef;
         // With no Vdc, the schema field stays unset instead of failing on a null reference.
         if (this.Vdc != null)
         {
            tempVar.Vdc = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Vdc.GetSchemaObject();
         }
         tempVar.ComputerName = this.ComputerName;
         // SourceMove is a plain bool, so false is written even when it was never set.
         tempVar.sourceMove = this.SourceMove;
         return tempVar;
      }
   }
}
