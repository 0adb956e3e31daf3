/*
 * Completes partial entity data so that each item carries both a query record and a view object.
 * It wraps either a records strategy, whose items lack views, or a view strategy, whose items lack
 * records, and GetEntites picks the path by which one was supplied. Each item that fails to
 * complete is handed to ExceptionUtil.ProcessCloudError and skipped, so the output may be shorter
 * than the wrapped strategy's. Both paths are lazy iterators that fetch one item per step.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal class FullRetrievalStrategyWrapper<TRecord, TView> : FullRetrievalStrategy<TRecord, TView>
        where TView : Entity
        where TRecord : QueryResultRecord

    {
        private readonly RecordsRetrievalStrategy<TRecord, TView> _recordsRetrievalStrategy;
        private readonly ViewRetrievalStrategy<TRecord, TView> _viewRetrievalStrategy;
        private readonly CIClientImpl _client;

        public FullRetrievalStrategyWrapper(RecordsRetrievalStrategy<TRecord, TView> recordsRetrievalStrategy
                                          , CIClientImpl client)
        {
            _recordsRetrievalStrategy = recordsRetrievalStrategy;
            _client = client;

            return;
        }

        public FullRetrievalStrategyWrapper(ViewRetrievalStrategy<TRecord, TView> viewRetrievalStrategy, CIClientImpl client)
        {
            _viewRetrievalStrategy = viewRetrievalStrategy;
            _client = client;

            return;
        }

        #region RetrievalStrategy<CIView,Link> Members

        public IEnumerable<CIObjectData<TRecord, TView>> GetEntites()
        {
            // Each constructor sets only one of the two strategy fields, so a null records
            // strategy means the view strategy was supplied.
            return _recordsRetrievalStrategy == null ? RetrieveViews() : RetrieveRecords();
        }

        public FullRetrievalStrategy<TRecord, TView> ToFullRetrievalStrategy()
        {
            // This strategy is already full, so it returns itself rather than wrapping again.
            return this;
        }

        public bool IsFullRetrievalStrategy
        {
            get { return true; }
        }

        #endregion

        
        private IEnumerable<CIObjectData<TRecord, TView>> RetrieveViews()
        {

            foreach (CIObjectData<TRecord, TView> objectData in _viewRetrievalStrategy.GetEntites())
            {
                TRecord entityRecord;
                try
                {
                    // Looks the record up by the view's id, with the record name derived from the
                    // view object; a null result is turned into CIEntityNotFoundException so it
                    // goes through the same error path as a failed query.
                    entityRecord = _client.QueryService.GetIdRecordByView<TRecord>(objectData.ViewObject.Id,
                                                                         QueryServiceImpl.GetRecordNameByView(objectData.ViewObject));
                    if (null == entityRecord)
                    {
                        throw new CIEntityNotFoundException(objectData.ViewObject.Id);
                    }
                }
                catch (Exception e)
                {
                    ExceptionUtil.ProcessCloudError(e, "CloudImpl_FullRetrievalStrategyWrapper_RetrieveViews", _client.ConnectionId);
                    continue;
                }

                yield return new CIObjectData<TRecord, TView>(entityRecord, objectData.ViewLink, objectData.ViewObject);
            }

            yield break;
        }

        private IEnumerable<CIObjectData<TRecord, TView>> RetrieveRecords()
        {

            foreach (CIObjectData<TRecord, TView> objectData in _recordsRetrievalStrategy.GetEntites())
            {
                TView entityView;
                try
                {
                    // The record and link are kept from the wrapped item; only the view is
                    // fetched, from the link's Href.
                    entityView = _client.ConnectivityService.ViewClient.GetView<TView>(objectData.ViewLink.Href);
                }
                catch (Exception e)
                {
                    ExceptionUtil.ProcessCloudError(e, "CloudImpl_FullRetrievalStrategyWrapper_RetrieveRecords", _client.ConnectionId);
                    continue;
                }

                yield return new CIObjectData<TRecord, TView>(objectData.Record, objectData.ViewLink, entityView);
            }

            yield break;
        }
    }
}
