using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// Reads the zip archives of host updates.
   /// </summary>
   internal static class ZipHelper
   {
      /// <summary>
      /// Extracts every entry of the archive into the folder, keeping the folder layout.
      /// </summary>
      public static void UnzipAllContentsToFolder(string archivePath, string folder)
      {
         new FastZip().ExtractZip(archivePath, folder, null);
      }

      /// <summary>
      /// The content of the archive entry named fileName (in any folder, compared without case),
      /// read into memory; null when the archive has no such entry.
      /// </summary>
      public static MemoryStream UnzipFileToMemoryStream(string archivePath, string fileName)
      {
         using (var zipFile = new ZipFile(archivePath))
         {
            foreach (ZipEntry entry in zipFile)
            {
               if (entry.IsFile && string.Equals(Path.GetFileName(entry.Name), fileName, System.StringComparison.OrdinalIgnoreCase))
               {
                  var result = new MemoryStream();
                  using (var input = zipFile.GetInputStream(entry))
                  {
                     input.CopyTo(result);
                  }
                  result.Position = 0;
                  return result;
               }
            }
         }
         return null;
      }
   }
}
