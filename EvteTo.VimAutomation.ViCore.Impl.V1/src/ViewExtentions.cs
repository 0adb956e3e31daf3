using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// States of server objects read through the views of the binding.
   /// </summary>
   internal static class ViewExtentions
   {
      /// <summary>
      /// True when the object is in the given state; "InventoryRemoved": the object is no longer
      /// in the inventory of the server.
      /// </summary>
      public static bool UpdateViewData(EvteTo.Vim.VimClient client, ManagedObjectReference moRef, string state)
      {
         try
         {
            client.GetView(moRef, new[] { "name" });
            return false;
         }
         catch (VimException ex)
         {
            return state == "InventoryRemoved" && ex.MethodFault is ManagedObjectNotFound;
         }
      }
   }

   /// <summary>
   /// The properties read for the views of server types.
   /// </summary>
   internal static class ViewTypeProperties
   {
      public static readonly string[] DatastoreType = { "name", "parent", "info", "summary", "host", "browser", "customValue" };
   }
}
