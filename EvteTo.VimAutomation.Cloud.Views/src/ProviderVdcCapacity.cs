/*
 * Holds one capacity figure of a provider VDC: a units string, a required total, and optional
 * allocation, reserved, used and overhead amounts. PopulateFromSchemaObject copies a
 * ProviderVdcCapacityType into the fields, and GetSchemaObject builds a new one from the
 * properties. Optional amounts travel between the two as nullable longs paired with Specified
 * flags. It carries no href, id or name and has no refresh or operations, so it is reached through
 * an enclosing view such as ProviderVdc or built locally.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdcCapacity type [created by XML schema editor for type providerVdcCapacityType].
   /// </summary>
   public class ProviderVdcCapacity : VCloudExtensible
   {
      #region Fields
      
      private string _units;
      
      private Nullable<long> _allocation;
      
      private Nullable<long> _reserved;
      
      /// <summary>
      /// The only amount that is not nullable. It is copied in both directions without a flag and
      /// is 0 on a newly constructed instance.
      /// </summary>
      private long _total;
      
      private Nullable<long> _used;
      
      private Nullable<long> _overhead;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdcCapacity(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcCapacityType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Base fields are filled first and AfterUpdateFromServer runs last. An optional amount whose
      /// Specified flag is false leaves its field untouched, so a second call on the same instance
      /// keeps the earlier value for that amount.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcCapacityType value = (ProviderVdcCapacityType)schemaObjectData;
         // Copied as given, null included; no flag guards it.
         _units = value.Units;
         
         if (value.AllocationSpecified)
         {
            _allocation = value.Allocation;
         }
         
         if (value.ReservedSpecified)
         {
            _reserved = value.Reserved;
         }
         // Copied with no flag check, so the field always takes whatever value the schema object
         // holds.
         _total = value.Total;
         
         if (value.UsedSpecified)
         {
            _used = value.Used;
         }
         
         if (value.OverheadSpecified)
         {
            _overhead = value.Overhead;
         }
         
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// For local construction; no client is attached.
      /// </summary>
      public ProviderVdcCapacity() : base()
      {
      }

      #endregion

      #region Properties
      
      #endregion
      
      #region Public Properties
      
      public string Units
      {
         get
         {
            return _units;
         }
         
         set
         {
            this._units = value;
         }
      }
      
      public Nullable<long> Allocation
      {
         get
         {
            return _allocation;
         }
         
         set
         {
            this._allocation = value;
         }
      }
      
      public Nullable<long> Reserved
      {
         get
         {
            return _reserved;
         }
         
         set
         {
            this._reserved = value;
         }
      }
      
      public long Total
      {
         get
         {
            return _total;
         }
         
         set
         {
            this._total = value;
         }
      }
      
      public Nullable<long> Used
      {
         get
         {
            return _used;
         }
         
         set
         {
            this._used = value;
         }
      }
      
      public Nullable<long> Overhead
      {
         get
         {
            return _overhead;
         }
         
         set
         {
            this._overhead = value;
         }
      }
      
      #endregion
      
      #region Methods
      
      /// <summary>
      /// Only AnyAttr and the extensions come from the base; every other property maps straight to
      /// its schema field.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcCapacityType schemaObject = new ProviderVdcCapacityType();
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            
            for (int index = 0; (index < this.VCloudExtension.Length); index = (index + 1))
            {
               schemaObject.VCloudExtension[index] = ((VCloudExtensionType)(VCloudExtension[index].GetSchemaObject()));
            }
         }
         schemaObject.Units = Units;
         // Example: Allocation = 2048 writes 2048 with AllocationSpecified true. Allocation = null
         // sets the flag false, so the amount counts as absent. Reserved, Used and Overhead follow
         // the same rule below.
         if (this.Allocation != null)
         {
            schemaObject.Allocation = (long)this.Allocation;
            schemaObject.AllocationSpecified = true;
         }
         else
         {
            schemaObject.AllocationSpecified = false;
         }
         if (this.Reserved != null)
         {
            schemaObject.Reserved = (long)this.Reserved;
            schemaObject.ReservedSpecified = true;
         }
         else
         {
            schemaObject.ReservedSpecified = false;
         }
         // Always written, matching its non-nullable property.
         schemaObject.Total = Total;
         if (this.Used != null)
         {
            schemaObject.Used = (long)this.Used;
            schemaObject.UsedSpecified = true;
         }
         else
         {
            schemaObject.UsedSpecified = false;
         }
         if (this.Overhead != null)
         {
            schemaObject.Overhead = (long)this.Overhead;
            schemaObject.OverheadSpecified = true;
         }
         else
         {
            schemaObject.OverheadSpecified = false;
         }
         return schemaObject;
      }
      
      #region Operations
      
      #endregion
      
      #endregion
   }
}
