/*
 * Looks up datastore clusters through the client's query and managed-object services, filtering by
 * id, by related inventory entity and by name pattern. The five-filter overload first yields the
 * clusters found by id. Unless ids were the only entity filter, it then merges containers, VMs and
 * templates into one related-object array and delegates to the related-object overload. That
 * overload asks the query service for matching cluster ids and names, keeps ids whose name passes
 * the filter, and fetches each cluster by id. All overloads are lazy iterators, so the API version
 * check runs only when enumeration begins.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;
using System.Security.Cryptography;
using System.Web.Services.Protocols;
using EvteTo.Security.CredentialStore;
using EvteTo.Vim;
using EvteTo.VimAutomation.Logging.SoapInterceptor;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;
using VirtualMachine = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine;
using Template = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.Template;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using ManagedObjectNotFound = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound;
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class StorageServiceImpl : StorageService
    {
        internal enum DatastoreType
        {
            Unknown,
            Nas,
            Vmfs
        }

        /// <summary>
        /// Entry point combining every filter; results from the id path and the related-entity path
        /// are concatenated in that order.
        /// </summary>
        public IEnumerable<DatastoreClusterInterop> GetDatastoreClusterStream(
            string[] idFilter,
            string[] nameFilter,
            VIContainer[] containerFilter,
            VirtualMachine[] vmFilter,
            Template[] templateFilter)
        {
            // BEGIN of main logic
            if (!CommonUtil.IsEmpty(idFilter))
            {
                // The name filter is applied to id lookups too, so an id whose cluster name fails
                // the pattern yields nothing.
                foreach (var item in GetDatastoreClusterStream(idFilter, nameFilter))
                {
                    yield return item;
                }
            }

            // Only ids are passed, so there is nothing more to return
            if (CommonUtil.IsEmpty(containerFilter) &&
                CommonUtil.IsEmpty(vmFilter) &&
                CommonUtil.IsEmpty(templateFilter) &&
                !CommonUtil.IsEmpty(idFilter))
            {
                // With ids given and no entity filters, the related-entity query is skipped; with
                // no ids, execution always continues to it, even when every other filter is empty.
                yield break;
            }

            // Make a collection of all entity references passed
            var relatedEntityList = new List<VIObjectInterop>();

            if (containerFilter != null)
            {
                foreach (var container in containerFilter)
                {
                    // Each filter element must also be a VIObjectInterop, otherwise this cast
                    // throws InvalidCastException during enumeration.
                    relatedEntityList.Add((VIObjectInterop) container);
                }
            }

            if (vmFilter != null)
            {
                foreach (var vm in vmFilter)
                {
                    relatedEntityList.Add((VIObjectInterop) vm);
                }
            }

            if (templateFilter != null)
            {
                foreach (var template in templateFilter)
                {
                    relatedEntityList.Add((VIObjectInterop) template);
                }
            }

            // Containers, VMs and templates are passed together in one array, so a single property
            // query covers all of them.
            foreach (var item in GetDatastoreClusterStream(relatedEntityList.ToArray(), nameFilter))
            {
                yield return item;
            }
        }

        /// <summary>
        /// Resolves the related objects to cluster ids by name, then loads each full cluster object
        /// one at a time as the caller enumerates.
        /// </summary>
        public IEnumerable<DatastoreClusterInterop> GetDatastoreClusterStream(VIObjectInterop[] relatedObjectList, string[] nameFilter)
        {
            // Validate API version for this operation
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            // Ids come from a property query, so a cluster can disappear between that query and
            // the fetch below.
            var datastoreClusterIds = GetMatchingDatastoreClusterIds(nameFilter, relatedObjectList);
            foreach (var id in datastoreClusterIds)
            {
                DatastoreClusterInterop datastoreCluster;
                try
                {
                    datastoreCluster = _client.MoService.GetMoById<DatastoreClusterInterop>(id);
                }
                catch (Exception ex)
                {
                    // Raw server exceptions are converted first so the not-found case can be
                    // recognised by type.
                    var error = _client.ErrorService.ConvertRawServerException(
                        "Client20_StorageServiceImpl_GetDatastoreCluster_ViError", ex);

                    // The cluster was removed in the meantime
                    if (error is ManagedObjectNotFound)
                    {
                        // A cluster removed since the query is silently skipped; every other
                        // converted error ends the enumeration by being thrown.
                        continue;
                    }

                    throw error;
                }

                yield return datastoreCluster;
            }
        }

        /// <summary>
        /// Fetches clusters by explicit id and keeps those whose name matches the pattern; a null
        /// id list yields nothing.
        /// </summary>
        public IEnumerable<DatastoreClusterInterop> GetDatastoreClusterStream(string[] idList, string[] nameFilter)
        {
            // Validate API version for this operation
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);

            if (idList == null)
            {
                yield break;
            }

            // The matcher is built once and reused for every id.
            var matcher = PsCommonUtil.CreateMatcher(nameFilter);
            foreach (var id in idList)
            {
                DatastoreClusterInterop datastoreCluster = null;
                try
                {
                    datastoreCluster = _client.MoService.GetMoById<DatastoreClusterInterop>(id);
                }
                catch (ManagedObjectNotFound ex)
                {
                    // Unknown or malformed ids go to the error service instead of being thrown
                    // here; if ProcessError returns, the cluster stays null and is skipped.
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                }
                catch (InvalidIdFormatException ex)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                }

                if (datastoreCluster == null)
                {
                    continue;
                }

                // Return the cluster only if its name matches the filter
                if (CommonUtil.IsEmpty(matcher) || PsCommonUtil.MatchAny(matcher, datastoreCluster.Name))
                {
                    yield return datastoreCluster;
                }
            }
        }

        #region Helpers
        /// <summary>
        /// Runs one property query for cluster ids and names related to the given objects and
        /// yields the ids whose name passes the filter.
        /// </summary>
        private IEnumerable<string> GetMatchingDatastoreClusterIds(string[] nameFilter, params VIObjectInterop[] relatedObject)
        {
            var pfs = _client.QueryService.CreateDatastoreClusterIdNamePropertyFilterSpec(relatedObject);
            var datastoreClusterObjectContents = _client.QueryService.RetrievePropertiesStream(new[] { pfs });

            var matcher = PsCommonUtil.CreateMatcher(nameFilter);
            if (datastoreClusterObjectContents != null)
            {
                foreach (var proj in datastoreClusterObjectContents)
                {
                    // Make sure the object is of DatastoreCluster type.
                    if (proj.Obj.Type != DatastoreClusterImpl.ClassInfo.TypeName)
                    {
                        continue;
                    }
                    // Extract the id from the object content
                    var id = InteropHelper.ConvertToStringId(proj.Obj);

                    // If no filter then return the id for all objects found
                    if (CommonUtil.IsEmpty(nameFilter))
                    {
                        // With no name filter, each cluster id is yielded without reading its
                        // name.
                        yield return id;
                        continue;
                    }

                    // Test the name from the object content against the filter
                    // Return the id if it is a match
                    var sourceContent = proj.PropSet;
                    // The property name is compared in lower case, so any casing of "name" is
                    // matched.
                    var name = (string) Array.Find(sourceContent, property => property.Name.ToLower() == "name").Val;

                    // Only the name property is tested, for example a cluster named "Gold" is
                    // yielded only if some pattern in nameFilter matches "Gold".
                    if (PsCommonUtil.MatchAny(matcher, name))
                    {
                        yield return id;
                    }
                }
            }
        }

        #endregion

    }
}
