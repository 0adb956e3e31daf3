/*
 * Holds the VirtualSystemType setting of a virtual system and converts it between the view and
 * VSSD_Type. PopulateFromSchemaObject turns the schema value into a CimString view and calls
 * AfterUpdateFromServer, and GetSchemaObject converts it back to cimString when it is set.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The virtual system settings (virtual system setting data) of a virtual hardware section,
   /// such as the virtual hardware version in VirtualSystemType.
   /// </summary>
   public class OvfVSSD : SchemaConvertable
   {
      /// <summary>
      /// The only setting this view carries; no other VSSD_Type property is read or written.
      /// </summary>
      private CimString _virtualSystemType;

      #region Constructor
      internal OvfVSSD(EvteTo.VimAutomation.Cloud.Schema.VSSD_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VSSD_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VSSD_Type)schemaObjectData;
         // Overwritten on every fill with whatever the converter returns, also when the schema
         // element is absent.
         this._virtualSystemType = SchemaConvertable.ConvertFromSchemaObject<CimString>(schemaObject.VirtualSystemType, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfVSSD()
      {
      }
      #endregion

      #region Properties
      public CimString VirtualSystemType
      {
         get
         {
            return _virtualSystemType;
         }

         set
         {
            _virtualSystemType = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VSSD_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.VSSD_Type();
         // When VirtualSystemType is null the schema property is left unset instead of calling
         // GetSchemaObject on null.
         if (this.VirtualSystemType != null)
         {
            tempVar.VirtualSystemType = (EvteTo.VimAutomation.Cloud.Schema.cimString)this.VirtualSystemType.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
