using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    // Summary:
    //     Common interface for different means of retrieval for cloud entities.
    internal interface RetrievalStrategy<TRecord, TView>
        where TRecord : EvteTo.VimAutomation.Cloud.Views.QueryResultRecord
        where TView : EvteTo.VimAutomation.Cloud.Views.Entity
    {
        // Summary:
        //     Gets all entities associated with this strategy.
        System.Collections.Generic.IEnumerable<CIObjectData<TRecord, TView>> GetEntites();

        // Summary:
        //     If this RetrievalStrategy is full strategy it returns itself, otherwise
        //     it returns an appropriate full strategy.
        FullRetrievalStrategy<TRecord, TView> ToFullRetrievalStrategy();

        // Summary:
        //     True if and only if this strategy is Full.
        bool IsFullRetrievalStrategy { get; }
    }
}
