using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// One step of the inventory path of an object: an object with its name and the id of its
   /// parent (empty at the root).
   /// </summary>
   internal class InventoryPathItem : VIObjectImpl
   {
      public InventoryPathItem(ManagedObjectReference moRef, string name, VimClient client, string parentId)
         : base(moRef, name, moRef.Type, client)
      {
         ParentId = parentId;
      }

      public string ParentId { get; private set; }
   }
}
