namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// Formats names the way the server writes them in paths.
   /// </summary>
   internal static class FormattingHelper
   {
      /// <summary>
      /// The volume part of a datastore path for a datastore name, e.g. "[ds1]".
      /// </summary>
      internal static string GetVolumeName(string datastoreName)
      {
         return "[" + datastoreName + "]";
      }
   }
}
