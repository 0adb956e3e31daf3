/*
 * Keeps a lock-guarded in-memory map from managed object references to interop objects. String ids
 * are converted to references before each add or lookup, so both overloads share entries. Every
 * operation locks the dictionary, and invalidation by type scans and deletes inside one lock.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    using System;
    using System.Collections.Generic;
    using EvteTo.Vim;
    using EvteTo.VimAutomation.ViCore.Interop.V1;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Service;

    public class MoCacheServiceImpl : MoCacheService
    {
        #region Constructors
        public MoCacheServiceImpl(Impl.V1.VimClient client)
        {
            // The custom comparer lets two distinct reference objects with equal type and value
            // find the same entry.
            this._moCache = new Dictionary<ManagedObjectReference, VIObjectInterop>(new MoCacheEqualityComparer());
        }
        #endregion

        #region Methods
        public void ClearCache()
        {
            lock (_moCache)
            {
                _moCache.Clear();
            }
        }

        public void AddToCache(String id, VIObjectInterop item)
        {
            AddToCache(InteropHelper.ConvertToMoRef(id), item);
        }

        public void AddToCache(ManagedObjectReference moRef, VIObjectInterop item)
        {
            lock (_moCache)
            {
                // An existing key has its item replaced, so the last write wins instead of
                // throwing.
                if (!_moCache.ContainsKey(moRef))
                    _moCache.Add(moRef, item);
                else
                    _moCache[moRef] = item;
            }
        }

        public VIObjectInterop GetFromCache(String id)
        {
            return GetFromCache(InteropHelper.ConvertToMoRef(id));
        }

        public VIObjectInterop GetFromCache(ManagedObjectReference moRef)
        {
            VIObjectInterop item = null;

            lock (_moCache)
            {
                // A miss leaves item null, which is what callers receive for unknown references.
                _moCache.TryGetValue(moRef, out item);
            }

            return item;
        }

        public void InvalidateCacheByType(Type[] types)
        {
            // A null array removes nothing.
            if (types == null)
                return;

            foreach (Type type in types)
            {
                InvalidateCacheByType(type);
            }
        }

        private void InvalidateCacheByType(Type type)
        {
            List<ManagedObjectReference> keysToRemove = new List<ManagedObjectReference>();

            lock (_moCache)
            {
                foreach (KeyValuePair<ManagedObjectReference, VIObjectInterop> pair in _moCache)
                {
                    // An entry is dropped when its object's runtime type implements an interface
                    // whose name matches the given type's full name.
                    if (pair.Value.GetType().GetInterface(type.FullName) != null)
                        keysToRemove.Add(pair.Key);
                }

                // Keys are removed after the scan because changing the dictionary during
                // enumeration would break the enumerator.
                foreach (ManagedObjectReference key in keysToRemove)
                {
                    _moCache.Remove(key);
                }
            }
        }
        #endregion

        #region Data members
        private readonly Dictionary<ManagedObjectReference, VIObjectInterop> _moCache;
        #endregion
    }

    public class MoCacheEqualityComparer : IEqualityComparer<ManagedObjectReference>
    {
        #region IEqualityComparer<ManagedObjectReference> Members

        public bool Equals(ManagedObjectReference moRef1, ManagedObjectReference moRef2)
        {
            return (moRef1.Type == moRef2.Type) && (moRef1.Value == moRef2.Value);
        }

        public int GetHashCode(ManagedObjectReference moRef)
        {
            // Hashing only Value agrees with Equals, since equal references share Value;
            // references differing only in Type share a hash and are told apart by Equals.
            return moRef.Value.GetHashCode();
        }

        #endregion
    }
}
