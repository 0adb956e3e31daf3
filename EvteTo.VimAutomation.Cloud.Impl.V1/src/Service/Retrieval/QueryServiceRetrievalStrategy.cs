/*
 * Builds entity data from query records. For each server-side filter string it runs a query, keeps
 * the first record seen for each id across all filters, applies an optional record predicate, and
 * resolves a link to the entity's view. Items carry a record and a link but no view object;
 * ToFullRetrievalStrategy wraps this strategy so that views are fetched afterwards. The output is
 * lazy, and the query for a filter runs only when enumeration reaches it.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal class QueryServiceRetrievalStrategy<TRecord, TView> : RecordsRetrievalStrategy<TRecord, TView>
        where TView : Entity
        where TRecord : QueryResultRecord
    {
        private readonly IEnumerable<string> _serverSideFilters;
        private readonly LinkResolverDelegate _resolverDelegate;
        private readonly Predicate<TRecord> _recordFilter;
        private readonly CIClientImpl _client;

        /// <summary>
        /// Uses the query service's ResolveLinkById as the link resolver.
        /// </summary>
        public QueryServiceRetrievalStrategy(IEnumerable<string> serverSideFilters
                                    , Predicate<TRecord> recordFilter
                                    , CIClientImpl client)
            : this(serverSideFilters, client.QueryService.ResolveLinkById, recordFilter,
                   client)
        {
            return;
        }

        public QueryServiceRetrievalStrategy(IEnumerable<string> serverSideFilters
                                           , LinkResolverDelegate resolverDelegate
                                           , Predicate<TRecord> recordFilter
                                           , CIClientImpl client)
        {
            _serverSideFilters = serverSideFilters;
            _resolverDelegate = resolverDelegate;
            _recordFilter = recordFilter;
            _client = client;

            return;
        }

        #region RetrievalStrategy<CIView,Link> Members

        public IEnumerable<CIObjectData<TRecord, TView>> GetEntites()
        {
            // Tracks ids already seen across all filters, so a record matched by two filters, say
            // "a*" and "ab*", is produced only once.
            Dictionary<string, TRecord> idToRecords = new Dictionary<string, TRecord>();

            foreach (string nameFilter in _serverSideFilters)
            {
                foreach (TRecord record in _client.QueryService.GetIdRecords<TRecord>(nameFilter))
                {
                    if (idToRecords.ContainsKey(record.Id))
                    {
                        continue;
                    }

                    // The id is recorded before the predicate runs, so a record the predicate
                    // rejects is not reconsidered when a later filter returns it again.
                    idToRecords.Add(record.Id, record);

                    if (_recordFilter != null && ! _recordFilter(record))
                    {
                        continue;
                    }

                    // With no resolver the link stays null and the record is still produced.
                    Link link = null;
                    if (_resolverDelegate != null)
                    {
                        try
                        {
                            link = _resolverDelegate(record.Id);
                        }
                        catch (CIEntityNotFoundException)
                        {
                            // Means there might be no view object to produce.  Just move on.
                            continue;
                        }
                        catch (Exception e)
                        {
                            // Non-cloud exceptions are converted first so that the
                            // access-violation check can inspect them; access violations are not
                            // passed to ProcessCloudError while other errors are, and in both
                            // cases the record is dropped.
                            if (! (e is CIException))
                            {
                                e = ExceptionUtil.ConvertException(e, "CloudImpl_RetrievalByIdStrategy_GetEntites_Resolve",
                                                                   _client.ConnectionId);
                            }
                            if (! ExceptionUtil.IsAccessViolationException(e as CIException))
                            {
                                ExceptionUtil.ProcessCloudError(e, "CloudImpl_RetrievalByIdStrategy_GetEntites",
                                                                _client.ConnectionId);
                            }
                            continue;
                        }
                    }

                    // The view object is left null here; it is filled in only by the
                    // full-retrieval wrapper.
                    yield return new CIObjectData<TRecord, TView>(record, link, null);
                }
            }

            yield break;
        }

        // Converts a query based retrieval strategy to a full retrieval strategy.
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
