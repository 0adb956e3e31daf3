/*
 * Exposes a single factory that builds a search result object tied to the owning client's
 * connection ID.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   #region RuntimeDataServiceImpl

   internal class RuntimeDataServiceImpl : BaseServiceImpl, RuntimeDataService
   {
      /// <summary>
      /// Constructor
      /// </summary>   
      public RuntimeDataServiceImpl(CIClientImpl client)
         : base(client)
      {     
      }

      /// <summary>
      /// Creates Cloud Search Result object.
      /// </summary>
      public CISearchResult CreateCloudSearchResult()
      {
         // Each call returns a new instance; nothing is cached, and the connection ID is read from
         // the client at call time.
         return new CISearchResultImpl(Client.ConnectionId);
      }
   }
   #endregion
}
