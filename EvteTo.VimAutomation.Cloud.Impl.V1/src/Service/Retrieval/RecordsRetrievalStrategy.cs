using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
   /// <summary>
   /// Retrieves the query records of the entities (the views are left null).
   /// </summary>
   internal interface RecordsRetrievalStrategy<TRecord, TView> : RetrievalStrategy<TRecord, TView>
      where TRecord : QueryResultRecord
      where TView : Entity
   {
   }
}
