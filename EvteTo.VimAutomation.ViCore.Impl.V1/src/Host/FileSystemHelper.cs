using System.Collections.Generic;
using System.IO;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// Local file system work for the update files of hosts.
   /// </summary>
   internal static class FileSystemHelper
   {
      /// <summary>
      /// The full paths of all files in the folder and its sub folders.
      /// </summary>
      public static List<string> GetDirectoryFilePathList(string path)
      {
         return new List<string>(Directory.GetFiles(path, "*", SearchOption.AllDirectories));
      }

      /// <summary>
      /// Deletes the folder with everything in it; read-only files are made writable first.
      /// </summary>
      public static void DeleteDirectoryAndItsContents(string path)
      {
         if (!Directory.Exists(path))
         {
            return;
         }
         foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
         {
            File.SetAttributes(file, FileAttributes.Normal);
         }
         Directory.Delete(path, true);
      }
   }
}
