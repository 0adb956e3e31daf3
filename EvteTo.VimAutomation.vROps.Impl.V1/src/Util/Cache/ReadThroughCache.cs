/*
 * Caches objects by id as a read-through cache. GetObjectsById returns one Lazy for each distinct
 * non-null id and reuses any Lazy stored by an earlier call. Only ids that are new to the cache go
 * to the loader, in one batch call. Entries are never removed, so the loader is asked for each id
 * at most once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util.Cache
{
    internal class ReadThroughCache<T> where T : CacheableObject
    {
        #region Fields
        private readonly ConcurrentDictionary<string, Lazy<T>> _cacheContainer = new ConcurrentDictionary<string, Lazy<T>>();
        private readonly Func<string[], Task<IEnumerable<T>>> _getObjectsAsync;
        #endregion

        #region Constructor
        public ReadThroughCache(Func<string[], Task<IEnumerable<T>>> getObjectAsync)
        {
            _getObjectsAsync = getObjectAsync;
        }

        #endregion

        public IDictionary<string, Lazy<T>> GetObjectsById(string[] idList)
        {
            var idCollection = idList
                .ToList()
                .Distinct()
                .Where(id => id != null);

            var batchedObjects = new Dictionary<string, Lazy<T>>();

            var taskCompletionSource = new TaskCompletionSource<Task<IEnumerable<T>>>();
            var objectsToGet = new List<string>();

            foreach (var id in idCollection)
            {
                // This runs only when a caller reads Value. It blocks on the batch task, then
                // returns the object whose Id matches. An id the loader omits yields null.
                T getValue() => taskCompletionSource.Task.Result.Result.ToList().Where(o => o != null).SingleOrDefault(o => o.Id == id);

                var newValue = new Lazy<T>(getValue);

                var containerValue = _cacheContainer.GetOrAdd(id, newValue);

                // Reference equality means this call's Lazy won GetOrAdd, so the id must join this
                // batch. Example: with "a" cached, the input ["a","b","b",null] batches only "b".
                if (newValue == containerValue)
                {
                    objectsToGet.Add(id);
                }

                batchedObjects.Add(id, containerValue);
            }

            // Every Lazy this call stored waits on this source. When no Lazy was stored, the
            // source is left unset, and nothing reads it.
            if (objectsToGet.Count > 0)
            {
                var batchGetTask = _getObjectsAsync(objectsToGet.ToArray());

                taskCompletionSource.SetResult(batchGetTask);
            }

            return batchedObjects;
        }
    }
}
