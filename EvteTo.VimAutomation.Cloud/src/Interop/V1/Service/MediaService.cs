using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Media files of the catalogs.
   /// </summary>
   public interface MediaService
   {
      /// <summary>
      /// The media whose name matches one of the patterns, of the given catalogs and owners; a
      /// null filter does not restrict.
      /// </summary>
      IEnumerable<MediaInterop> GetCloudMedia(string[] names, List<CatalogInterop> catalogs, List<CIUserInterop> owners);

      /// <summary>
      /// The media with the given ids.
      /// </summary>
      IEnumerable<MediaInterop> GetCloudMedia(string[] ids);
   }
}
