using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
   /// <summary>
   /// Retrieves the views of the entities (the records are left null).
   /// </summary>
   internal interface ViewRetrievalStrategy<TRecord, TView> : RetrievalStrategy<TRecord, TView>
      where TRecord : QueryResultRecord
      where TView : Entity
   {
   }
}
