/*
 * Looks up vROps resources through the server API and wraps each returned resource DTO as an OM
 * resource object bound to the current connection. The lookups work by ID, by name with wildcard
 * support, by resource and adapter kind, and by vSphere entity. They all go through the client's
 * connection service for the API and the connection ID, and through its error service for
 * exception conversion. The private paged fetch is the common path for the name and entity
 * lookups. CreateOMResourceImpl flattens a DTO's key, status, health and location fields into an
 * OMResourceImpl.
 */
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Threading.Tasks;
using EvteTo.VimAutomation.vROps.Impl.Resources;
using EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   public class OMResourceServiceImpl : OMResourceService
   {
      /// <summary>
      /// Identifier type name whose value in a resource key is taken as the vCenter object ID.
      /// </summary>
      private const string VCenterObjectId = "VMEntityObjectID";

      /// <summary>
      /// Owning client; it supplies the connection, adapter and error services used by every
      /// lookup.
      /// </summary>
      private readonly OMClientImpl _client;
      
      internal OMResourceServiceImpl(OMClientImpl client)
      {
         _client = client;
      }

      /// <summary>
      /// Read through the connection service on each access rather than cached, so it reflects the
      /// client's current connection.
      /// </summary>
      private string ConnectionId
      {
         get { return _client.ConnectionService.ConnectionId; }
      }

      internal ServerApi ServerApi
      {
         get { return _client.ConnectionService.ViewClient.ServerApi; }
      }

      /// <summary>
      /// Rejects a null kind up front; any failure inside the lookup is rethrown as the client's
      /// converted error type.
      /// </summary>
      internal IEnumerable<ResourceTypeAttribute> GetResourceKindAttributes(ResourceKind resource)
      {
         if (resource == null)
         {
            throw new ArgumentNullException("resource");
         }

         try
         {
            return resource.GetResourceTypeAttributesForAdapterType().Resourcekindattribute;
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAdapterServiceImpl_GetResourceTypeAttributesForAdapterType_Error", ex);
         }
      }

      /// <summary>
      /// Pages through every matching resource, then keeps only exact case-insensitive name matches
      /// when a name is given. With a null or empty name, every returned resource is kept. The
      /// result is a lazy projection, so the server is queried each time it is enumerated.
      /// </summary>
      private IEnumerable<OMResourceInterop> GetResourceFromServer(string name = null, string[] resourceKindKey = null, string[] adapterKindKey = null, string[] adapterInstaceId = null)
      {
         var resources = EvteTo.VimAutomation.vROps.Impl.V1.Util.CommonUtil.GetApiObjectsPaged((page, pageSize) =>
               ServerApi.GetResources(name: new[] { name },
                                      resourceKindKey: resourceKindKey,
                                      adapterKindKey: adapterKindKey,
                                      adapterInstanceId: adapterInstaceId,
                                      page: page,
                                      pageSize: pageSize).Resource);
         return resources.Where(resource => string.IsNullOrEmpty(name) || name.Equals(resource.ResourceKey.Name, StringComparison.OrdinalIgnoreCase))
                         .Select((resource => OMResourceFactory.Create(ConnectionId, resource)));
      }

      /// <summary>
      /// Fetches in one call without paging. An empty or missing result gives an empty list rather
      /// than null, and a null array throws before any request is made.
      /// </summary>
      public IEnumerable<OMResourceInterop> GetOMResource(params string[] id)
      {
         if (id == null)
         {
            throw new ArgumentNullException("id");
         }

         IEnumerable<OMResourceInterop> resources = null;
         ResourceDtoList resourceViews = null;

         try
         {
            resourceViews = ServerApi.GetResources(resourceId: id);
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMResourceServiceImpl_GetOMResource_ById_Error", ex);
         }


         // Only the server call is wrapped for error conversion; the projection below runs lazily
         // when the caller enumerates.
         if (resourceViews != null && EvteTo.VimAutomation.Sdk.Util10.CommonUtil.HasValue(resourceViews.Resource))
         {
            resources = resourceViews.Resource.Select(resource => OMResourceFactory.Create(ConnectionId, resource));
         }

         return resources ?? new List<OMResourceInterop>();
      }

      public async Task<IEnumerable<OMResourceInterop>> GetOMResourceByIdAsync(string[] idList)
      {
         ResourceDtoList resourceViews;
         // Requests only page 0 with 1000 entries, so at most that many resources come back for a
         // larger ID list. Null entries in the response are skipped.
         resourceViews = await _client.ConnectionService.ViewClient.ServerApi.GetResourcesAsync(resourceId: idList, page: 0, pageSize: 1000);

         return resourceViews.Resource.Where(r => r != null).Select(resource => OMResourceFactory.Create(ConnectionId, resource));
      }

      /// <summary>
      /// Kind filters are first resolved to server keys through the adapter service; names are then
      /// queried exactly or by wildcard. The merged result is filtered on the orphaned flag, so the
      /// default false leaves out orphaned resources.
      /// </summary>
      public IEnumerable<OMResourceInterop> GetOMResource(string[] name, string[] resourceKind, string[] adapterKind, bool orphaned = false)
      {
         if (resourceKind != null || adapterKind != null)
         {
            // Resolution happens only when at least one kind filter is supplied; the keys that are
            // found replace the caller's values.
            var matchedAdapterKind = _client.OmAdapterService.GetAdapterKind(adapterKind).ToArray();
            var matchedResourceKind = matchedAdapterKind.SelectMany(adapterKindItem => _client.OmAdapterService.GetResourceKind(adapterKindItem, resourceKind)).ToArray();

            adapterKind = matchedAdapterKind.Select(adapterKindItem => adapterKindItem.Key).ToArray();
            resourceKind = matchedResourceKind.Select(resourceKindItem => resourceKindItem.Key).Distinct().ToArray();
         }

         // When a filter was given but resolved to no keys, nothing can match, so an empty result
         // is returned without querying resources.
         if ((adapterKind != null && adapterKind.Length == 0) || (resourceKind != null && resourceKind.Length == 0))
         {
            return new OMResourceInterop[0];
         }

         IEnumerable<OMResourceInterop> resources;

         if (EvteTo.VimAutomation.Sdk.Util10.CommonUtil.IsEmpty(name))
         {
            resources = GetResourceFromServer(resourceKindKey: resourceKind, adapterKindKey: adapterKind);
         }
         else
         {
            var names = name.ToArray();
            // Names are split by PowerShell wildcard characters. For example, "web*" goes to the
            // wildcard list and "db01" to the exact list.
            var wildCardNames = names.Where(WildcardPattern.ContainsWildcardCharacters).ToArray();
            var exactNames = names.Except(wildCardNames).ToArray();

            // Each exact name costs one paged server query, which is also narrowed to that exact
            // name.
            resources = exactNames.SelectMany(exactName => GetResourceFromServer(exactName, resourceKind, adapterKind));

            if (EvteTo.VimAutomation.Sdk.Util10.CommonUtil.HasValue(wildCardNames))
            {
               var nameFilter = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.CreateMatcher(wildCardNames);
               // Wildcard names share a single query with no name filter, and the pattern matching
               // is done on the client against each resource's Name.
               var wildCardResources = GetResourceFromServer(resourceKindKey: resourceKind, adapterKindKey: adapterKind)
                                       .Where(resource => EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, resource.Name));

               resources = resources.Concat(wildCardResources);
            }

            // A resource found by both an exact name and a pattern, or by two patterns, appears
            // twice; grouping by Uid keeps the first occurrence.
            resources = resources.GroupBy(resource => resource.Uid).Select<IGrouping<string, OMResourceInterop>, OMResourceInterop>(group => group.First());
         }

         return resources.Where(resource => resource.IsOrphaned == orphaned);
      }

      /// <summary>
      /// An iterator, so nothing runs until the caller enumerates. Each resolved entity is paired
      /// with its resource. Entities that were resolved but have no matching resource are yielded
      /// afterwards with a null resource. Entities with no filter, or whose solution UUID is not
      /// related, are not yielded at all.
      /// </summary>
      public IEnumerable<KeyValuePair<VIObjectCore, EvteTo.VimAutomation.vROps.Types.V1.OMResource>> GetOMResource(VIObjectCore[] entities)
      {
         List<VIObjectCore> notFoundEntities = new List<VIObjectCore>();

         var relatedObjectHelper = new RelatedObjectHelper(_client);

         // If no related solution UUIDs come back, the whole lookup is skipped and the sequence is
         // empty.
         IEnumerable<string> relatedSolutionUuids = relatedObjectHelper.GetRelatedSolutionUuids();
         if (relatedSolutionUuids != null)
         {
            var filters = new List<EntityFilter>();

            foreach (VIObjectCore entity in entities)
            {
               EntityFilter filter = EntityFilterFactory.Create(entity);

               if ((filter != null) && relatedSolutionUuids.Contains(filter.SolutionInstanceUuid))
               {
                  // An entity counts as pending only once its solution instance maps to an adapter
                  // instance; otherwise an error is reported and the entity is left out of the
                  // result.
                  filter.AdapterInstanceId = relatedObjectHelper.GetAdapterInstanceId(filter.SolutionInstanceUuid);

                  if (filter.AdapterInstanceId != null)
                  {
                     filters.Add(filter);
                     // Each entity starts out as not found and is removed when a resource matches
                     // it, so whatever is left gets the null-resource pairs.
                     notFoundEntities.Add(filter.Entity);
                  }
                  else
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(new OMException("OM_OMResourceServiceImpl_GetOMResource_AdapterNotFoundForEntity",
                        EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                        string.Format(Strings.OM_OMResourceServiceImpl_GetOMResource_AdapterNotFoundForEntity, filter.Entity)));
                  }
               }
            }

            // Entities are grouped by adapter instance so that each instance needs only one paged
            // query. For example, three VMs under one instance, with kinds VM, VM and Host, give
            // one query for the distinct kinds VM and Host.
            var adapterInstanceIdParameters = filters.Select(filter => filter.AdapterInstanceId).Distinct().ToArray();

            foreach (string adapterInstanceId in adapterInstanceIdParameters)
            {
               var resourceKindParameters = filters.Where(filter => filter.AdapterInstanceId == adapterInstanceId).Select(filter => filter.ResourceKind).Distinct().ToArray();

               var omResources = GetResourceFromServer(resourceKindKey: resourceKindParameters, adapterInstaceId: new[] { adapterInstanceId });

               foreach (var omResource in omResources)
               {
                  // Resources are matched back to entities by comparing the entity ID with the
                  // resource's solution object ID within the same adapter instance. Resources that
                  // match no entity are skipped.
                  var filter = filters.FirstOrDefault(f => f.EntityId == omResource.SolutionObjectId && f.AdapterInstanceId == adapterInstanceId);
                  if (filter == null)
                  {
                     continue;
                  }

                  notFoundEntities.Remove(filter.Entity);
                  yield return new KeyValuePair<VIObjectCore, EvteTo.VimAutomation.vROps.Types.V1.OMResource>(filter.Entity, omResource);
               }
            }
         }

         foreach (var entity in notFoundEntities)
         {
            yield return new KeyValuePair<VIObjectCore, EvteTo.VimAutomation.vROps.Types.V1.OMResource>(entity, null);
         }
      }

      /// <summary>
      /// Maps one server DTO to the resource object. Only the first status-state entry is used.
      /// ResourceIdentifiers must be non-null, because Array.Find throws on a null array.
      /// </summary>
      internal OMResourceImpl CreateOMResourceImpl(string connectionId, ResourceDto resourceView)
      {
         ResourceDto resourceDto = resourceView;

         // Resource health
         var resourceHealthState = EvteTo.VimAutomation.Sdk.Util10.CommonUtil.ConvertEnumNameBased<OMResourceHealth>(resourceView.ResourceHealth);
         var resourceHealthValue = resourceView.ResourceHealthValue;

         // Instance UUID
         string instanceUuid = null;
         // Compares by identifier type name; when no identifier matches, the vCenter object ID
         // stays null.
         ResourceIdentifier uuidIdentifier = Array.Find(resourceView.ResourceKey.ResourceIdentifiers, identifier => identifier.IdentifierType.Name == VCenterObjectId);
         if (uuidIdentifier != null)
         {
            instanceUuid = uuidIdentifier.Value;
         }

         // Data collection enabled
         bool dataCollectionEnabled = resourceView.DtEnabled;

         // Adapter kind key
         var adapterKindKey = resourceView.ResourceKey.AdapterKindKey;

         // Resource kind
         var resourceKindKey = resourceView.ResourceKey.ResourceKindKey;

         // Creation time
         var creationTime = EvteTo.VimAutomation.vROps.Impl.V1.Util.CommonUtil.ApiTimeToLocalDateTime(resourceView.CreationTime, true).GetValueOrDefault();

         // Description
         var description = resourceView.Description;

         // Data collection and resource state
         string collectionAdapterInstanceId = null;
         OMResourceDataCollectionStatus? collectionStatus = null;
         OMResourceState? resourceState = null;
         string statusMessage = null;

         // When there are no status states, the adapter instance ID, status, state and message all
         // stay null.
         if (EvteTo.VimAutomation.Sdk.Util10.CommonUtil.HasValue(resourceView.ResourceStatusStates))
         {
            collectionAdapterInstanceId = resourceView.ResourceStatusStates[0].AdapterInstanceId;

            var collectionStatusString = resourceView.ResourceStatusStates[0].ResourceStatus;
            if (!string.IsNullOrEmpty(collectionStatusString))
            {
               // Underscores are removed so the server's spelling matches the enum member names
               // when converting by name. For example, "A_B" becomes "AB".
               collectionStatus = EvteTo.VimAutomation.Sdk.Util10.CommonUtil.ConvertEnumNameBased<OMResourceDataCollectionStatus>(collectionStatusString.Replace("_", ""));
            }

            var resourceStateString = resourceView.ResourceStatusStates[0].ResourceState;
            if (!String.IsNullOrEmpty(resourceStateString))
            {
               resourceState = EvteTo.VimAutomation.Sdk.Util10.CommonUtil.ConvertEnumNameBased<OMResourceState>(resourceStateString.Replace("_", ""));
            }

            statusMessage = resourceView.ResourceStatusStates[0].StatusMessage;
         }

         // Starts as an unknown GeoCoordinate and is replaced only when the DTO carries a
         // location.
         var resourceGeoLocation = new GeoCoordinate();
         if (resourceView.GeoLocation != null)
         {
            resourceGeoLocation = new GeoCoordinate(resourceView.GeoLocation.Latitude, resourceView.GeoLocation.Longitude);
         }

         // The original DTO is kept as the native view, next to the flattened fields.
         return new OMResourceImpl(name: resourceView.ResourceKey.Name,
                                   uid: resourceView.Identifier,
                                   origin: connectionId,
                                   nativeView: resourceDto,
                                   resourceHealth: resourceHealthState,
                                   resourceHealthValue: resourceHealthValue,
                                   vmEntityObjectId: instanceUuid,
                                   dataCollectionEnabled: dataCollectionEnabled,
                                   dataCollectionAdapterInstanceId: collectionAdapterInstanceId,
                                   resourceDataCollectionStatus: collectionStatus,
                                   resourceState: resourceState,
                                   resourceStatusMessage: statusMessage,
                                   resourceGeoLocation: resourceGeoLocation,
                                   adapterKindKey: adapterKindKey,
                                   resourceKindKey: resourceKindKey,
                                   creationTime: creationTime,
                                   description: description);
      }
   }
}
