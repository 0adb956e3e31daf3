using EvteTo.VimAutomation.Cloud.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// The (empty) result of a search on one cloud server connection.
    /// </summary>
    internal class CISearchResultImpl : CISearchResult
    {
        public CISearchResultImpl(string connectionId)
        {
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; private set; }
    }
}
