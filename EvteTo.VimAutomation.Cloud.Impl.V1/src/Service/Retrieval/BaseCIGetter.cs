/*
 * Walks the entities a retrieval strategy yields, drops those the subclass's client-side filter
 * rejects, and turns each remaining one into a result through the subclass's ConstructResult. The
 * enumeration is lazy, so nothing is fetched until a caller iterates GetObjects. A failure while
 * building one result is passed to ExceptionUtil.ProcessCloudError with the client's connection
 * id, and that entity is skipped so later entities still come out.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval
{
    internal abstract class BaseCIGetter<TResult, TRecord, TView> : Getter<TResult>
       where TView : Entity
       where TRecord : QueryResultRecord
    {
        private readonly RetrievalStrategy<TRecord, TView> _retrievalStrategy;
        private readonly CIClientImpl _client;

        protected CIClientImpl Client
        {
            get { return _client; }
        }

        protected BaseCIGetter(RetrievalStrategy<TRecord, TView> retrievalStrategy, CIClientImpl client)
        {
            _retrievalStrategy = retrievalStrategy;
            _client = client;

            return;
        }

        #region Getter<TResult> Members

        public IEnumerable<TResult> GetObjects()
        {


            foreach (CIObjectData<TRecord, TView> objectData in _retrievalStrategy.GetEntites())
            {
                if (! CheckClientSideFilter(objectData))
                {
                    continue;
                }
                TResult result;
                // Only ConstructResult is guarded here; an exception thrown by the strategy's
                // enumeration or by the filter is not caught and leaves this loop.
                try
                {
                    result = ConstructResult(objectData);
                }
                catch (Exception e)
                {
                    ExceptionUtil.ProcessCloudError(e, "CloudImpl_QueryService_GeneralGetStrategy", _client.ConnectionId);
                    continue;
                }

                yield return result;
            }

            yield break;
        }

        #endregion

        protected abstract bool CheckClientSideFilter(CIObjectData<TRecord, TView> data);

        protected abstract TResult ConstructResult(CIObjectData<TRecord, TView> data);
    }
}
