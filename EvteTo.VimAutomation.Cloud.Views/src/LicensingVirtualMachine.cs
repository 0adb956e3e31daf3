/*
 * Carries the CPU count, the memory figure and the object reference for one licensing entry, and
 * maps them to and from LicensingVirtualMachineType.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LicensingVirtualMachine:SchemaConvertable{
      
      private int _cpu;
      
      private int _memory;
      
      private VimObjectRef _vimObjectRef;
      
      internal LicensingVirtualMachine(LicensingVirtualMachineType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Cpu and Memory are plain ints, so they are always copied. VimObjectRef is passed to
      /// ConvertFromSchemaObject without a null check, which leaves the handling of a missing
      /// reference to that method.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LicensingVirtualMachineType source = ((LicensingVirtualMachineType)(schemaObjectData));
         this._cpu = source.cpu;
         this._memory = source.memory;
         this._vimObjectRef = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(source.VimObjectRef, client);
         this.AfterUpdateFromServer();
      }
      
      public LicensingVirtualMachine() : 
            base() {
      }
      
      public int Cpu {
         get {
            return this._cpu;
         }
         set {
            this._cpu = value;
         }
      }
      
      public int Memory {
         get {
            return this._memory;
         }
         set {
            this._memory = value;
         }
      }
      
      public VimObjectRef VimObjectRef {
         get {
            return this._vimObjectRef;
         }
         set {
            this._vimObjectRef = value;
         }
      }
      
      /// <summary>
      /// Here the reference is converted only when it is present, and a null VimObjectRef leaves
      /// result.VimObjectRef unset. Cpu and Memory are written as they stand, including zero.
      /// </summary>
      internal override object GetSchemaObject() {
         LicensingVirtualMachineType result = new LicensingVirtualMachineType();
         result.cpu =  Cpu;
         result.memory =  Memory;
         if ((this.VimObjectRef != null)) {
            result.VimObjectRef = ((VimObjectRefType)(this.VimObjectRef.GetSchemaObject()));
         }
         return result;
      }
   }
}
