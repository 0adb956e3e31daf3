/*
 * Represents a network pool whose capacity is given by VLAN ID ranges, mapping those ranges
 * between NumericRange views and the VlanPoolType schema object. The inherited pool data is read
 * by the base PopulateFromSchemaObject and written by FillSchemaObject. This class adds only the
 * range array on top.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A network pool backed by ranges of VLAN IDs.
   /// </summary>
   public class VlanPool : NetworkPool
   {
      private NumericRange[] _vlanRange;

      #region Constructor
      internal VlanPool(EvteTo.VimAutomation.Cloud.Schema.VlanPoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VlanPoolType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VlanPoolType)schemaObjectData;
         // A null range array from the server keeps the current field. Otherwise each element is
         // converted, so two schema ranges give a two-element NumericRange array in the same
         // order.
         if (schemaObject.VlanRange != null)
         {
            this._vlanRange = new NumericRange[schemaObject.VlanRange.Length];
            for (int i = 0; i < schemaObject.VlanRange.Length; i++)
            {
               this._vlanRange[i] = SchemaConvertable.ConvertFromSchemaObject<NumericRange>(schemaObject.VlanRange[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VlanPool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VlanPool()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// The VLAN ID ranges of the pool.
      /// </summary>
      public NumericRange[] VlanRange
      {
         get
         {
            return _vlanRange;
         }

         set
         {
            _vlanRange = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VlanPoolType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VlanPoolType();
         // The shared pool fields go in first, so the VLAN ranges are added to an already filled
         // schema object.
         FillSchemaObject(tempVar);
         if (this.VlanRange != null)
         {
            tempVar.VlanRange = new EvteTo.VimAutomation.Cloud.Schema.NumericRangeType[this.VlanRange.Length];
            for (int i = 0; i < this.VlanRange.Length; i++)
            {
               // Each NumericRange must give back a NumericRangeType or the cast throws, and a
               // null entry in VlanRange throws NullReferenceException.
               tempVar.VlanRange[i] = (EvteTo.VimAutomation.Cloud.Schema.NumericRangeType)this.VlanRange[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
