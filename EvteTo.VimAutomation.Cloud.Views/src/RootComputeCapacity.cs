/*
 * Holds a CPU capacity and a memory capacity, both ProviderVdcCapacity, and moves them between
 * this view and RootComputeCapacityType. The internal constructor and PopulateFromSchemaObject
 * read a schema object in a fixed order: the base class fills the inherited fields, then
 * SchemaConvertable converts Cpu and Memory, then AfterUpdateFromServer runs. GetSchemaObject goes
 * the other way and builds a fresh RootComputeCapacityType from the current property values, so
 * changes made through the setters appear in it.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The CPU and memory capacity of a provider vDC.
   /// </summary>
   public class RootComputeCapacity : VCloudExtensible
   {
      private ProviderVdcCapacity _cpu;
      private ProviderVdcCapacity _memory;

      #region Constructor
      /// <summary>
      /// Runs the base constructor with the same schema object, then fills this class's own fields
      /// from it.
      /// </summary>
      internal RootComputeCapacity(EvteTo.VimAutomation.Cloud.Schema.RootComputeCapacityType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for an object of any other type, so only
         // RootComputeCapacityType data can fill this class.
         EvteTo.VimAutomation.Cloud.Schema.RootComputeCapacityType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RootComputeCapacityType)schemaObjectData;
         this._cpu = SchemaConvertable.ConvertFromSchemaObject<ProviderVdcCapacity>(schemaObject.Cpu, client);
         this._memory = SchemaConvertable.ConvertFromSchemaObject<ProviderVdcCapacity>(schemaObject.Memory, client);
         // Called last, once Cpu and Memory are both set.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RootComputeCapacity()
      {
      }
      #endregion

      #region Properties
      public ProviderVdcCapacity Cpu
      {
         get
         {
            return _cpu;
         }

         set
         {
            _cpu = value;
         }
      }

      public ProviderVdcCapacity Memory
      {
         get
         {
            return _memory;
         }

         set
         {
            _memory = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RootComputeCapacityType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RootComputeCapacityType();
         tempVar.AnyAttr = this.AnyAttr;
         // A null extension array leaves the schema's field unassigned. Otherwise the new array
         // has the same length and each element is converted in turn, so every element must be
         // non-null.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Cpu and Memory are converted only when set. A null property leaves the matching schema
         // field unassigned.
         if (this.Cpu != null)
         {
            tempVar.Cpu = (EvteTo.VimAutomation.Cloud.Schema.ProviderVdcCapacityType)this.Cpu.GetSchemaObject();
         }
         if (this.Memory != null)
         {
            tempVar.Memory = (EvteTo.VimAutomation.Cloud.Schema.ProviderVdcCapacityType)this.Memory.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
