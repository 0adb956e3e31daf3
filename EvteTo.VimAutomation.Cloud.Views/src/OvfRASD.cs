/*
 * Holds three properties of a virtual hardware item, its resource type, allocation units and
 * virtual quantity, as CIM value views. PopulateFromSchemaObject converts each of them from the
 * RASD_Type schema object and then calls AfterUpdateFromServer. GetSchemaObject builds a new
 * RASD_Type, converts each property that is set back to cimString or cimUnsignedLong, and leaves
 * null ones unset.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One virtual hardware item (resource allocation setting data) of a virtual machine.
   /// </summary>
   public class OvfRASD : SchemaConvertable
   {
      /// <summary>
      /// Only these three RASD properties are carried; this view neither reads nor writes any other
      /// element of the schema object.
      /// </summary>
      private CimString _allocationUnits;
      private CimUnsignedLong _virtualQuantity;
      private CimString _resourceType;

      #region Constructor
      internal OvfRASD(EvteTo.VimAutomation.Cloud.Schema.RASD_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.RASD_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RASD_Type)schemaObjectData;
         // All three fields are overwritten on every call with whatever the converter returns,
         // also when the schema element is absent.
         this._resourceType = SchemaConvertable.ConvertFromSchemaObject<CimString>(schemaObject.ResourceType, client);
         this._allocationUnits = SchemaConvertable.ConvertFromSchemaObject<CimString>(schemaObject.AllocationUnits, client);
         this._virtualQuantity = SchemaConvertable.ConvertFromSchemaObject<CimUnsignedLong>(schemaObject.VirtualQuantity, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfRASD()
      {
      }
      #endregion

      #region Properties
      public CimString ResourceType
      {
         get
         {
            return _resourceType;
         }

         set
         {
            _resourceType = value;
         }
      }

      public CimString AllocationUnits
      {
         get
         {
            return _allocationUnits;
         }

         set
         {
            _allocationUnits = value;
         }
      }

      public CimUnsignedLong VirtualQuantity
      {
         get
         {
            return _virtualQuantity;
         }

         set
         {
            _virtualQuantity = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RASD_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.RASD_Type();
         if (this.ResourceType != null)
         {
            // The casts depend on CimString and CimUnsignedLong returning cimString and
            // cimUnsignedLong from GetSchemaObject; any other type throws InvalidCastException.
            tempVar.ResourceType = (EvteTo.VimAutomation.Cloud.Schema.cimString)this.ResourceType.GetSchemaObject();
         }
         if (this.AllocationUnits != null)
         {
            tempVar.AllocationUnits = (EvteTo.VimAutomation.Cloud.Schema.cimString)this.AllocationUnits.GetSchemaObject();
         }
         if (this.VirtualQuantity != null)
         {
            tempVar.VirtualQuantity = (EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong)this.VirtualQuantity.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
