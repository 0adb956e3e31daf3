using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// Splits datastore paths of the form "[datastore] folder/file".
   /// </summary>
   internal static class DatastorePathHelper
   {
      /// <summary>
      /// The datastore name and the path inside the datastore (without leading spaces); throws
      /// InvalidDatastorePath when the path does not start with a bracketed datastore name.
      /// </summary>
      public static void ParseDatastorePath(string datastorePath, out string datastore, out string path)
      {
         int end = datastorePath == null ? -1 : datastorePath.IndexOf(']');
         if (end < 2 || datastorePath[0] != '[')
         {
            throw new InvalidDatastorePath("Client20_DatastorePathHelper_ParseDatastorePath_InvalidPath", ErrorCategory.InvalidArgument,
               string.Format("The datastore path '{0}' is not in the form \"[datastore] folder/file\".", datastorePath));
         }
         datastore = datastorePath.Substring(1, end - 1);
         path = datastorePath.Substring(end + 1).TrimStart(' ');
      }

      /// <summary>
      /// The file name at the end of a datastore path; empty when the path ends in a folder.
      /// </summary>
      public static string GetFilename(string datastorePath)
      {
         string datastore, path;
         ParseDatastorePath(datastorePath, out datastore, out path);
         return path.Substring(path.LastIndexOf('/') + 1);
      }
   }
}
