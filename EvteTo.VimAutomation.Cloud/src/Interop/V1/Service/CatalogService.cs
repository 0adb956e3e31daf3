using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Catalogs of the organizations.
   /// </summary>
   public interface CatalogService
   {
      /// <summary>
      /// The catalogs with the given ids.
      /// </summary>
      IEnumerable<CatalogInterop> GetCloudCatalog(string[] idFilter);

      /// <summary>
      /// The catalogs whose name matches one of the patterns (all when null), of the given
      /// organizations (all when null), or only of the organization of the connection when
      /// myOrgOnly is set.
      /// </summary>
      IEnumerable<CatalogInterop> GetCloudCatalog(string[] name, Org[] organizations, bool myOrgOnly);
   }
}
