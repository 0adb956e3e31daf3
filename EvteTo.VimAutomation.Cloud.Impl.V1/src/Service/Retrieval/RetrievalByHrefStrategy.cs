/*
 * Fetches each entity view by its href through the client and wraps it as object data, with a link
 * back to that same href. The iterator is lazy, so each Get call happens only as the caller
 * enumerates. An optional predicate drops views after they are fetched. The strategy is never a
 * full one, and converting it wraps it together with the same client.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
   internal class RetrievalByHrefStrategy<TRecord, TView>
      : ViewRetrievalStrategy<TRecord, TView>
      where TRecord : QueryResultRecord
      where TView : Entity
   {
      private readonly IEnumerable<string> _hrefs;
      /// <summary>
      /// When null, every fetched view is kept.
      /// </summary>
      private readonly System.Predicate<TView> _viewFilter;
      private readonly CIClientImpl _client;

      public RetrievalByHrefStrategy(IEnumerable<string> hrefs, CIClientImpl client) 
         : this(hrefs, null, client)
      { }

      public RetrievalByHrefStrategy(IEnumerable<string> hrefs, System.Predicate<TView> viewFilter, CIClientImpl client)
      {
         _hrefs = hrefs;
         _viewFilter = viewFilter;
         _client = client;
      }

      public IEnumerable<CIObjectData<TRecord, TView>> GetEntites()
      {
         foreach (var href in _hrefs)
         {
            TView entityView = _client.Get<TView>(href);
            // The filter runs after Get, so rejected views are still fetched.
            if (_viewFilter != null && !_viewFilter(entityView))
            {
               continue;
            }

            Link linkToEntity = new Link()
            {
               Relation = RelationType.Alternate,
               Type = Constants.MediaTypes.XML,
               Href = href
            };
            
            // No query record is produced on this path, so null goes in its place.
            yield return new CIObjectData<TRecord, TView>(null, linkToEntity, entityView);
         }
      }

      public FullRetrievalStrategy<TRecord, TView> ToFullRetrievalStrategy()
      {
         return new FullRetrievalStrategyWrapper<TRecord, TView>(this, _client);
      }

      public bool IsFullRetrievalStrategy
      {
         get { return false; }
      }
   }
}
