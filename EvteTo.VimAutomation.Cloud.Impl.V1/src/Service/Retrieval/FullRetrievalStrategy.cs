using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
   /// <summary>
   /// Retrieves both the query record and the view of every entity.
   /// </summary>
   internal interface FullRetrievalStrategy<TRecord, TView> : RetrievalStrategy<TRecord, TView>
      where TRecord : QueryResultRecord
      where TView : Entity
   {
   }
}
