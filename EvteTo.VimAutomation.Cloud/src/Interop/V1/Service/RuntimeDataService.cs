using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Objects that hold data of the session rather than of the server.
   /// </summary>
   public interface RuntimeDataService
   {
      /// <summary>
      /// A new, empty search result of this connection.
      /// </summary>
      CISearchResult CreateCloudSearchResult();
   }
}
