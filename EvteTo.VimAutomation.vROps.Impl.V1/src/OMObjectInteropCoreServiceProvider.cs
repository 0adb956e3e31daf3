/*
 * Resolves objects by name for the OM component. GetObn first takes OMServer out of the requested
 * types and answers it from the core connection list, then starts one worker thread for each
 * connection id that has a client. Each worker queries its server by type and context, stores the
 * lists in an ObnCache keyed by client, type, context and name filter, and filters the results by
 * name. When all workers finish, their results are merged and their exceptions go to the error
 * service. CreateObjectCache and DestroyObjectCache share one cache across calls until it is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using Utils = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;


namespace EvteTo.VimAutomation.vROps.Impl.V1
{
    class OMObjectInteropCoreServiceProvider : ObjectInteropCoreServiceProvider, ObjectInteropCoreServiceProvider2
    {
        /// <summary>
        /// Set only between CreateObjectCache and DestroyObjectCache; a lookup without it uses a
        /// cache of its own.
        /// </summary>
        private Service.ObnCache _obnCache;

        public void CreateObjectCache()
        {
            _obnCache = new Service.ObnCache();
        }

        public void DestroyObjectCache()
        {
            _obnCache = null;
        }

        public VIObjectCore GetObjectById(string id)
        {
            // This provider does not support lookup by id; every call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList,
            IList<Type> objectInterfaceTypeList, IList<object> contextList)
        {
            return GetObn(connectionIdList, objectNameList, objectInterfaceTypeList, contextList, null);
        }

        public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList,
            IList<Type> objectInterfaceTypeList, IList<object> contextList, string contextRelationName)
        {
            var result = new List<NamedObjectInterop>();

            // Runs first and, through ref, swaps objectInterfaceTypeList for a copy without
            // OMServer, so the workers below never ask a server for OMServer objects.
            result.AddRange(GetOMServerByName(objectNameList, ref objectInterfaceTypeList));

            var exceptionList = new List<VimException>();
            var objectListWorkers = new List<ThreadWorker<List<NamedObjectInterop>>>(connectionIdList.Count);
            foreach (string connectionId in connectionIdList)
            {
              BasicThreadWorker<List<NamedObjectInterop>>.DoWorkDelegate<List<NamedObjectInterop>> doWorkMethod = null;
              // Connection ids with no client in the manager are skipped without error.
              var client = OMServiceFactory.OmCoreComponentService.ClientManager.GetClientByConnectionId(connectionId);
              if (client != null)
               {
                  // Each iteration captures its own client; a null contextList makes the worker
                  // fall back to the default context.
                  doWorkMethod = () => GetObjectsByName(client, objectNameList.AsReadOnly(), objectInterfaceTypeList.AsReadOnly(), contextList?.AsReadOnly());
                  var objectListWorker = new BasicThreadWorker<List<NamedObjectInterop>>(doWorkMethod, string.Format("OBN for connection id: {0}", connectionId));
                  objectListWorkers.Add(objectListWorker);
                  // Workers start as soon as they are created, so the servers are queried in
                  // parallel.
                  objectListWorker.Start();
               }
            }
            if (objectListWorkers.Count > 0)
            {
                foreach (ThreadWorker<List<NamedObjectInterop>> objectListWorker in objectListWorkers)
                {
                    // Waits in start order, so results are grouped by connection in the order of
                    // connectionIdList, after any OMServer matches.
                    objectListWorker.Wait();
                    result.AddRange(objectListWorker.Result);
                    exceptionList.AddRange(objectListWorker.ExceptionList);
                }
            }
            if (exceptionList.Count > 0)
            {
                // Collected exceptions go to the core error service instead of being thrown, so
                // the method still returns what the other connections found.
                foreach (OMException exception in exceptionList)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
                }
            }
            return result;
        }

        protected virtual List<NamedObjectInterop> GetObjectsByName(OMClient client, IList<string> nameList, IList<Type> interfaceTypeList, IList<object> contextList)
        {

            var result = new List<NamedObjectInterop>();
            // The copied array serves both as the server-side filter and as part of the cache key;
            // null means no name filter.
            var nameFilter = nameList == null ? null : new List<string>(nameList).ToArray();
            // The cache of this lookup; one of its own when no cache is made (or another thread ends it).
            var obnCache = _obnCache ?? new Service.ObnCache();
            foreach (var interfaceType in interfaceTypeList)
            {
                // The parameter itself is reassigned, so the default context found for the first
                // type is reused for all later types.
                if (contextList == null)
                {
                    contextList = GetDefaultContextByType(client, interfaceType);
                }
                // Add lock
                lock (obnCache)
                {
                    foreach (var context in contextList)
                    {
                        List<NamedObjectInterop> objectList;
                        if (!obnCache.TryGetObjectList(client, interfaceType, context, nameFilter, out objectList))
                        {
                            objectList = GetObjectListFromServer(nameFilter, client, interfaceType, context);
                            obnCache.InsertObjectList(client, interfaceType, context, nameFilter, objectList);
                        }
                        result.AddRange(objectList);
                    }
                }
            }
            // Names are matched again here with wildcard matchers built from the original
            // nameList.
            return FilterCollection(result, nameList);
        }

        private static List<NamedObjectInterop> GetObjectListFromServer(string[] nameFilter, OMClient client,
           Type interfaceType, object contextEntity)
        {
           var objectList = new List<NamedObjectInterop>();
           // Checks run in this order, and the first type that interfaceType is or derives from
           // wins; a type matching none of them gives an empty list.
           if (typeof(OMAlert).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmAlertService.GetOMAlerts(nameFilter, null).UpcastList<OMAlertInterop, NamedObjectInterop>());
           }
           else if (typeof(OMAlertType).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmAlertService.GetOMAlertType(nameFilter).
                        UpcastList<OMAlertTypeInterop, NamedObjectInterop>());
           }
           else if (typeof(OMAlertSubtype).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmAlertService.GetOMAlertSubtype(nameFilter).
                        UpcastList<OMAlertSubtypeInterop, NamedObjectInterop>());
           }
           else if (typeof(OMAlertDefinition).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmAlertService.GetOMAlertDefinitionByName(nameFilter).
                        UpcastList<OMAlertDefinitionInterop, NamedObjectInterop>());
           }
           else if (typeof(OMUser).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmUserService.GetOMUserByName(nameFilter).
                        UpcastList<OMUserInterop, NamedObjectInterop>());
           }
           else if (typeof(OMResource).IsAssignableFrom(interfaceType))
           {
              objectList.AddRange(client.OmResourceService.GetOMResource(nameFilter, null, null, false).
                        UpcastList<OMResourceInterop, NamedObjectInterop>());
           }
           else if (typeof(OMStatKey).IsAssignableFrom(interfaceType))
           {
              // Stat keys are scoped to a resource context; the default null context passes
              // through as null.
              var context = (OMResource)contextEntity;
              objectList.AddRange(client.OmStatService.GetOMStatKey(context, nameFilter).
                        UpcastList<OMStatKeyInterop, NamedObjectInterop>());
           }

           return objectList;
        }

        private static List<object> GetDefaultContextByType(OMClient client, Type interfaceType)
        {
            // Every type gets a single null context, so each type is queried once with no scope.
            return new List<object> {null};
        }

        /// <summary>
        /// Returns OMServer connections matching the names and, through ref, leaves the caller a
        /// type list with every OMServer entry removed.
        /// </summary>
        private List<NamedObjectInterop> GetOMServerByName(IList<string> objectNameList, ref IList<Type> objectInterfaceTypeList)
        {
            bool isOMServerType = false;
            List<Type> newObjectInterfaceTypeList = new List<Type>();
            foreach (var interfaceType in objectInterfaceTypeList)
            {
                if (interfaceType != typeof(OMServer))
                {
                    newObjectInterfaceTypeList.Add(interfaceType);
                }
                else
                {
                    isOMServerType = true;
                }
            }

            objectInterfaceTypeList = newObjectInterfaceTypeList;
            // get server from server list
            List<NamedObjectInterop> result = new List<NamedObjectInterop>();
            if (isOMServerType)
            {
                List<OMServerInterop> omServers = new List<OMServerInterop>();
                foreach (var connection in CoreServiceFactory.CoreService.ConnectionService.ConnectionList)
                {
                    if (connection is OMServer)
                    {
                        omServers.Add((OMServerInterop)connection);
                    }
                }
                // Only connections that are OMServer are kept, and they are filtered by name the
                // same way as server results.
                result.AddRange(FilterCollection(omServers.UpcastList<OMServerInterop, NamedObjectInterop>(), objectNameList));
            }
            return result;
        }

        private static List<NamedObjectInterop> FilterCollection(IEnumerable<NamedObjectInterop> nonFilteredCollection, IList<string> nameList)
        {
            List<NamedObjectInterop> result = new List<NamedObjectInterop>();
            // Builds the matchers from nameList once and keeps an object whose Name matches any of
            // them; CommonUtil decides how an empty or null list matches.
            var matchers = Utils.CreateMatcher(nameList);
            foreach (var nonFilteredObj in nonFilteredCollection)
            {
                if (Utils.MatchAny(matchers, nonFilteredObj.Name))
                {
                    result.Add(nonFilteredObj);
                }
            }
            return result;
        }


    }
}
