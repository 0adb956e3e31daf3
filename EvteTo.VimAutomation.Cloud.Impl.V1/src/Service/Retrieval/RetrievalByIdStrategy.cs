/*
 * Fetches views directly for a list of ids. Each id that IdUtil.IsCloudId accepts is resolved to a
 * link, the view is read from that link, and an optional view predicate decides whether the item
 * is produced. Items carry a link and a view but no record; ToFullRetrievalStrategy wraps this
 * strategy to look the records up afterwards. Enumeration is lazy, one id per step.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal class RetrievalByIdStrategy<TRecord, TView> : ViewRetrievalStrategy<TRecord, TView>
                                                         , RetrievalStrategy<TRecord, TView>
                                                           where TView : Entity
                                                           where TRecord : QueryResultRecord
    {
        private readonly IEnumerable<string> _idFilter;
        private readonly LinkResolverDelegate _resolveDelegate;
        private readonly CIClientImpl _client;
        private readonly Predicate<TView> _viewFilter;

        /// <summary>
        /// Defaults to the query service's ResolveLinkById as the resolver.
        /// </summary>
        public RetrievalByIdStrategy(IEnumerable<string> idFilter, CIClientImpl client, Predicate<TView> viewFilter = null)
            : this(idFilter, client.QueryService.ResolveLinkById, client, viewFilter)
        {
            return;
        }

        public RetrievalByIdStrategy(IEnumerable<string> idFilter
                                   , LinkResolverDelegate resolveDelegate
                                   , CIClientImpl client
                                   , Predicate<TView> viewFilter)
        {
            _idFilter = idFilter;
            _resolveDelegate = resolveDelegate;
            _client = client;
            _viewFilter = viewFilter;

            return;
        }

        #region RetrievalStrategy<CIView,Link> Members

        public IEnumerable<CIObjectData<TRecord, TView>> GetEntites()
        {
            foreach (string id in _idFilter)
            {
                // Ids that fail this check are skipped without any error.
                if (!IdUtil.IsCloudId(id))
                {
                    continue;
                }

                Link link;
                TView view;
                // Resolving and fetching share one try, so a failure in either is handed to
                // ExceptionUtil.ProcessCloudError and only that id is skipped.
                try
                {
                    link = _resolveDelegate(id);

                    view = _client.ConnectivityService.ViewClient.GetView<TView>(link.Href);
                }
                catch (Exception e)
                {
                    ExceptionUtil.ProcessCloudError(e, "CloudImpl_RetrievalByIdStrategy_GetEntites", _client.ConnectionId);
                    continue;
                }

                // The predicate runs on the fetched view, so ids it rejects still cost a resolve
                // and a fetch.
                if (_viewFilter != null && !_viewFilter(view))
                {
                    continue;
                }

                // No record is available from the view alone; the full-retrieval wrapper looks it
                // up later by the view's id.
                yield return new CIObjectData<TRecord, TView>(default(TRecord), link, view);
            }

            yield break;
        }

        // Converts a view-based retrieval strategy to a full retrieval strategy.
        public FullRetrievalStrategy<TRecord, TView> ToFullRetrievalStrategy()
        {
            return new FullRetrievalStrategyWrapper<TRecord, TView>(this, _client);
        }

        public bool IsFullRetrievalStrategy
        {
            get { return false; }
        }

        #endregion
    }
}
