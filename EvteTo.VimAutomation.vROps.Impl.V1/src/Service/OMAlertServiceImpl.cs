/*
 * Reads alerts, alert definitions, alert types, subtypes and recommendations through the server
 * API of one OM client and turns them into the implementation objects the cmdlets get back. Public
 * methods call private fetchers, which call the server, convert any exception through the client's
 * error service, and pass each API object to a Create method or a constructor. The alert types are
 * read first and handed down, so definitions and alerts look up their type and subtype in the same
 * list. Public methods end with ToList, so lazy iterators run, and fail, inside the call and not
 * at a later enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.vROps.Impl.Resources;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using VimExceptionSeverity = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using SdkPsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   /// <summary>
   /// Alerts, alert definitions, alert types and subtypes, and recommendations of the server. An
   /// alert is read one page at a time; the definitions, resources and users that the alerts of a
   /// page refer to are fetched once per page, and the alert types once per call. Names are
   /// matched on the client, with wildcards.
   /// </summary>
   internal class OMAlertServiceImpl : OMAlertService
   {
      /// <summary>
      /// The only state of the service; it supplies the connection, the error service and the
      /// resource and user services, and nothing fetched is kept between calls.
      /// </summary>
      private readonly OMClientImpl _client;

      internal OMAlertServiceImpl(OMClientImpl client)
      {
         _client = client;
      }

      /// <summary>
      /// Looked up through the connection service on every access instead of being stored.
      /// </summary>
      private ServerApi ServerApi
      {
         get { return _client.ConnectionService.ViewClient.ServerApi; }
      }

      private string ConnectionId
      {
         get { return _client.ConnectionService.ConnectionId; }
      }

      #region Alerts

      /// <inheritdoc/>
      public IEnumerable<OMAlertInterop> GetOMAlert(string[] id)
      {
         // Null is refused here because GetAlerts reads every alert for a null id array; the
         // all-alerts path is GetOMAlerts.
         if (id == null)
         {
            throw new ArgumentNullException("id");
         }

         // GetAlerts is an iterator, so without ToList no server call would happen until the
         // caller enumerated the result.
         return GetAlerts(id, null).ToList();
      }

      /// <inheritdoc/>
      public IEnumerable<OMAlertInterop> GetOMAlerts(string[] name, string resourceId = null)
      {
         // Only the resource filter goes to the server; names are matched on the client
         // afterwards, so every alert of the resource (or of the server) is fetched first.
         IEnumerable<OMAlertInterop> alerts = GetAlerts(null, resourceId == null ? null : new[] { resourceId });
         return FilterByName(alerts, name).ToList();
      }

      /// <summary>
      /// Applies the action (sent by its enum name) to the alert, then reads the alert again.
      /// </summary>
      public OMAlert SetOmAlert(OMAlertInterop alert, OMAlertChangeStateActionTypeEnum action, int? suspendMinutes)
      {
         if (alert == null)
         {
            throw new ArgumentNullException("alert");
         }

         try
         {
            // The action goes as its enum name, and minutes are sent only for SUSPENSION; for any
            // other action suspendMinutes is dropped and null is sent.
            ServerApi.ModifyAlerts(
               new Uuidvalues { Uuids = new[] { alert.Id } },
               action: action.ToString(),
               minutes: action == OMAlertChangeStateActionTypeEnum.SUSPENSION ? suspendMinutes : null);
         }
         catch (Exception ex)
         {
            throw new OMException(
               "OM_AlertServiceImpl_SetOmAlert_Error",
               ErrorCategory.NotSpecified,
               string.Format(Strings.OM_AlertServiceImpl_SetOmAlert_Error, alert.Name),
               VimExceptionSeverity.Error,
               targetObj: alert,
               innerEx: ex,
               sessionId: null,
               connectionId: ConnectionId);
         }

         // The alert is read again so the result shows its state after the change; FirstOrDefault
         // gives null if the server returns no alert for the id.
         return GetOMAlert(new[] { alert.Id }).FirstOrDefault();
      }

      private IEnumerable<OMAlertInterop> GetAlerts(string[] id, string[] resourceId)
      {
         // Read once before the first page and shared by all pages; being inside an iterator, this
         // call runs on the first enumeration, not when GetAlerts is called.
         var alertTypes = GetAlertTypeImpls();

         IEnumerable<Alert[]> pages;
         try
         {
            // This try only covers building the page sequence; exceptions raised while pages are
            // fetched are converted in Enumerate.
            pages = Util.CommonUtil.GetApiObjectPages<Alert>((page, pageSize) =>
               ServerApi.GetAlerts(page, pageSize, id, resourceId).Alert);
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetAlerts_Error", ex);
         }

         foreach (var page in Enumerate(pages))
         {
            // Null entries are dropped before any ids are collected from the page.
            var alerts = page.Where(a => a != null).ToArray();

            // A definition id used by several alerts on the page is requested once; ToDictionary
            // throws if the server returns two definitions with the same Id.
            var definitions = GetAlertDefinitions(
               alerts.Select(a => a.AlertDefinitionId).Where(d => !string.IsNullOrEmpty(d)).Distinct().ToArray(),
               alertTypes)
               .ToDictionary(d => d.Id);
            var resources = GetResources(
               alerts.Select(a => a.ResourceId).Where(r => !string.IsNullOrEmpty(r)).Distinct().ToArray());
            var users = GetUsers(
               alerts.Select(a => a.OwnerId).Where(u => !string.IsNullOrEmpty(u)).Distinct().ToArray());

            foreach (var alert in alerts)
            {
               // Each alert of the page is built from the lookups of that page only.
               yield return CreateAlert(alert, alertTypes, definitions, resources, users);
            }
         }
      }

      /// <summary>
      /// Reads the pages one by one, converting a failure of any page.
      /// </summary>
      private IEnumerable<T[]> Enumerate<T>(IEnumerable<T[]> pages)
      {
         // C# does not allow yield return inside a try with a catch, so only MoveNext is guarded,
         // and its failures get the same error id as the rest of GetAlerts.
         using (var enumerator = pages.GetEnumerator())
         {
            while (true)
            {
               try
               {
                  if (!enumerator.MoveNext())
                  {
                     yield break;
                  }
               }
               catch (Exception ex)
               {
                  throw _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetAlerts_Error", ex);
               }

               yield return enumerator.Current;
            }
         }
      }

      private OMAlertInterop CreateAlert(
         Alert alert,
         IList<OMAlertTypeImpl> alertTypes,
         IDictionary<string, OMAlertDefinitionImpl> definitions,
         IDictionary<string, Types.V1.OMResource> resources,
         IDictionary<string, OMUser> users)
      {
         // These stay null when the alert has no id for them or the id is missing from the lookup,
         // for example a user that GetUsers could not read.
         OMAlertDefinitionImpl definition = null;
         Types.V1.OMResource resource = null;
         OMUser owner = null;

         if (alert.AlertDefinitionId != null)
         {
            definitions.TryGetValue(alert.AlertDefinitionId, out definition);
         }
         if (alert.ResourceId != null)
         {
            resources.TryGetValue(alert.ResourceId, out resource);
         }
         if (alert.OwnerId != null)
         {
            users.TryGetValue(alert.OwnerId, out owner);
         }

         // The type is matched by its id as text; an unknown type leaves both type and subtype
         // null.
         var type = alertTypes.FirstOrDefault(t => t.Id == alert.Type);
         var subtype = FindSubtype(type, alert.SubType);

         // The alert's own definition name wins; the name of the looked-up definition is only a
         // fallback.
         return new OMAlertImpl(
            alert.AlertId,
            alert.AlertDefinitionName ?? (definition != null ? definition.Name : null),
            resource,
            subtype,
            owner,
            ParseEnum<OMAlertControlState>(alert.ControlState),
            type,
            ParseEnum<OMAlertStatus>(alert.Status),
            ParseEnum<OMCriticality>(alert.AlertLevel),
            Util.CommonUtil.ApiTimeToLocalDateTime(alert.StartTimeUTC),
            Util.CommonUtil.ApiTimeToLocalDateTime(alert.UpdateTimeUTC),
            Util.CommonUtil.ApiTimeToLocalDateTime(alert.CancelTimeUTC),
            Util.CommonUtil.ApiTimeToLocalDateTime(alert.SuspendUntilTimeUTC),
            definition,
            alert,
            ConnectionId);
      }

      private IDictionary<string, Types.V1.OMResource> GetResources(string[] resourceIds)
      {
         var result = new Dictionary<string, Types.V1.OMResource>();
         // Unlike GetUsers, a failure here is not caught, so it ends the whole alert read.
         foreach (var batch in Util.CommonUtil.GetStringsInBatches(resourceIds))
         {
            foreach (var resource in _client.OmResourceService.GetOMResource(batch))
            {
               // The indexer overwrites, so a resource returned twice does not throw.
               result[resource.Id] = resource;
            }
         }

         return result;
      }

      /// <summary>
      /// An owner that cannot be read is left out, so its alerts have no assigned user.
      /// </summary>
      private IDictionary<string, OMUser> GetUsers(string[] userIds)
      {
         var result = new Dictionary<string, OMUser>();
         foreach (var batch in Util.CommonUtil.GetStringsInBatches(userIds))
         {
            try
            {
               // The async call is waited on synchronously because the surrounding code is
               // synchronous.
               foreach (var user in _client.OmUserService.GetOMUserByIdAsync(batch).GetAwaiter().GetResult())
               {
                  result[user.Id] = user;
               }
            }
            catch (Exception ex)
            {
               // The error is reported and the loop goes on, so one failing batch only loses the
               // owners in that batch.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetUsers_Error", ex));
            }
         }

         return result;
      }

      #endregion

      #region Alert definitions

      /// <inheritdoc/>
      public IEnumerable<OMAlertDefinitionInterop> GetOMAlertDefinitionById(string[] id)
      {
         // Null is refused because GetAlertDefinitions reads every definition for null ids.
         if (id == null)
         {
            throw new ArgumentNullException("id");
         }

         return GetAlertDefinitions(id, GetAlertTypeImpls()).Cast<OMAlertDefinitionInterop>().ToList();
      }

      /// <inheritdoc/>
      public IEnumerable<OMAlertDefinitionInterop> GetOMAlertDefinitionByName(string[] name)
      {
         // Every definition is fetched, then names are matched on the client.
         IEnumerable<OMAlertDefinitionInterop> definitions =
            GetAlertDefinitions(null, GetAlertTypeImpls());
         return FilterByName(definitions, name).ToList();
      }

      /// <summary>
      /// Null ids read every definition; an empty array reads none.
      /// </summary>
      private IEnumerable<OMAlertDefinitionImpl> GetAlertDefinitions(string[] id, IList<OMAlertTypeImpl> alertTypes)
      {
         var result = new List<OMAlertDefinitionImpl>();
         // Null becomes a single null batch, so exactly one paged request is made with no id
         // filter.
         var idBatches = id == null ? new string[][] { null } : Util.CommonUtil.GetStringsInBatches(id);

         try
         {
            foreach (var idBatch in idBatches)
            {
               var batch = idBatch;
               // The lambda captures a per-iteration copy; AddRange reads all pages right away, so
               // paging failures are caught by this try and no Enumerate wrapper is needed.
               result.AddRange(Util.CommonUtil.GetApiObjectPages<AlertDefinition>((page, pageSize) =>
                     ServerApi.GetAlertDefinitions(null, batch, null, page, pageSize).Alertdefinition)
                  .SelectMany(page => page)
                  .Where(definition => definition != null)
                  .Select(definition => CreateAlertDefinition(definition, alertTypes)));
            }
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetAlertDefinitions_Error", ex);
         }

         return result;
      }

      /// <summary>
      /// Criticality and impact are those of the first state of the definition.
      /// </summary>
      private OMAlertDefinitionImpl CreateAlertDefinition(AlertDefinition definition, IList<OMAlertTypeImpl> alertTypes)
      {
         // The enum Type is turned into text to compare with type ids built from
         // apiType.Id.ToString().
         var type = alertTypes.FirstOrDefault(t => t.Id == definition.Type.ToString());
         var subtype = FindSubtype(type, definition.SubType.ToString());
         // Only the first state counts; a definition without states gets null criticality and
         // impact.
         var state = SdkCommonUtil.HasValue(definition.States) ? definition.States[0] : null;

         OMCriticality? criticality = null;
         OMImpact? impact = null;
         if (state != null)
         {
            // "AUTO" is mapped by hand to Automatic; any other severity goes through ParseEnum.
            criticality = string.Equals(state.Severity, "AUTO", StringComparison.OrdinalIgnoreCase)
               ? OMCriticality.Automatic
               : ParseEnum<OMCriticality>(state.Severity);
            impact = state.Impact == null ? null : ParseEnum<OMImpact>(state.Impact.Detail);
         }

         // The inner object holds the values and the id; the outer one wraps it in a Lazy already
         // holding it, with the connection id, the same pattern used for types and subtypes.
         var definitionImpl = new OMAlertDefinitionImpl(
            definition.Name,
            definition.Description,
            definition.AdapterKindKey,
            definition.ResourceKindKey,
            type,
            subtype,
            criticality,
            impact,
            definition.WaitCycles,
            definition.CancelCycles,
            definition) { _id = definition.Id };

         return new OMAlertDefinitionImpl(new Lazy<OMAlertDefinition>(() => definitionImpl), ConnectionId);
      }

      #endregion

      #region Alert types and subtypes

      /// <inheritdoc/>
      public IEnumerable<OMAlertTypeInterop> GetOMAlertType(string[] name)
      {
         IEnumerable<OMAlertTypeInterop> alertTypes = GetAlertTypeImpls();
         return FilterByName(alertTypes, name).ToList();
      }

      /// <inheritdoc/>
      public IEnumerable<OMAlertSubtypeInterop> GetOMAlertSubtype(string[] name)
      {
         // Subtypes of all types are flattened before filtering, so one name pattern can match
         // subtypes of several types.
         IEnumerable<OMAlertSubtypeInterop> subtypes = GetAlertTypeImpls()
            .SelectMany(alertType => GetSubtypes(alertType));
         return FilterByName(subtypes, name).ToList();
      }

      /// <summary>
      /// The subtypes of a type are built with the type; its id is the id of the type and of the
      /// subtype, as subtype ids are only unique within their type.
      /// </summary>
      private IList<OMAlertTypeImpl> GetAlertTypeImpls()
      {
         AlertType[] apiTypes;
         try
         {
            // A null type array from the server is treated as no types.
            apiTypes = ServerApi.GetAlertTypes(null).AlertType ?? new AlertType[0];
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetAlertTypes_Error", ex);
         }

         var result = new List<OMAlertTypeImpl>();
         foreach (var apiType in apiTypes.Where(t => t != null))
         {
            var typeImpl = new OMAlertTypeImpl(apiType.Name, apiType.Description, apiType) { _id = apiType.Id.ToString() };
            result.Add(new OMAlertTypeImpl(new Lazy<OMAlertType>(() => typeImpl), ConnectionId));
         }

         return result;
      }

      private IEnumerable<OMAlertSubtypeImpl> GetSubtypes(OMAlertTypeImpl alertType)
      {
         // Relies on ExtensionData being the AlertType that GetAlertTypeImpls built the type from.
         var apiType = (AlertType)alertType.ExtensionData;
         if (apiType.SubTypes == null)
         {
            yield break;
         }

         foreach (var apiSubtype in apiType.SubTypes.Where(s => s != null))
         {
            // For example, type id 15 and subtype id 3 give the id "15-3".
            var subtypeImpl = new OMAlertSubtypeImpl(apiSubtype.Name, alertType, apiSubtype.Description, apiSubtype)
               { _id = string.Format("{0}-{1}", alertType.Id, apiSubtype.Id) };
            yield return new OMAlertSubtypeImpl(new Lazy<OMAlertSubtype>(() => subtypeImpl), ConnectionId);
         }
      }

      private OMAlertSubtypeImpl FindSubtype(OMAlertTypeImpl alertType, string subtypeId)
      {
         if (alertType == null || subtypeId == null)
         {
            return null;
         }

         // Matches the raw API subtype id, not the composite id; the subtypes are built anew on
         // every call.
         return GetSubtypes(alertType)
            .FirstOrDefault(subtype => ((AlertSubType)subtype.ExtensionData).Id.ToString() == subtypeId);
      }

      #endregion

      #region Recommendations

      /// <inheritdoc/>
      public IEnumerable<OMRecommendationInterop> GetOMRecommendation(string[] id)
      {
         // A null id array is passed on unchanged and so reads every recommendation.
         return GetRecommendations(id, null, null);
      }

      /// <summary>
      /// The recommendations of the definition of each alert.
      /// </summary>
      public IEnumerable<OMRecommendationInterop> GetOMRecommendation(OMAlert[] alert)
      {
         if (alert == null)
         {
            throw new ArgumentNullException("alert");
         }

         // Alerts without a definition are skipped; the alert is passed along so each
         // recommendation refers back to it.
         return alert
            .Where(a => a != null && a.AlertDefinition != null)
            .SelectMany(a => GetRecommendations(GetRecommendationIds(a.AlertDefinition), a, a.AlertDefinition))
            .ToList();
      }

      /// <inheritdoc/>
      public IEnumerable<OMRecommendationInterop> GetOMRecommendation(OMAlertDefinition[] alertDefinition)
      {
         if (alertDefinition == null)
         {
            throw new ArgumentNullException("alertDefinition");
         }

         return alertDefinition
            .Where(d => d != null)
            .SelectMany(d => GetRecommendations(GetRecommendationIds(d), null, d))
            .ToList();
      }

      /// <summary>
      /// The recommendation ids of every state of the definition.
      /// </summary>
      private static string[] GetRecommendationIds(OMAlertDefinition alertDefinition)
      {
         // A definition whose ExtensionData is not an AlertDefinition has no ids and so yields no
         // recommendations.
         var apiDefinition = alertDefinition.ExtensionData as AlertDefinition;
         if (apiDefinition == null || apiDefinition.States == null)
         {
            return new string[0];
         }

         // The keys of the priority maps of all states are the recommendation ids; an id used by
         // several states appears once.
         return apiDefinition.States
            .Where(state => state != null && state.RecommendationPriorityMap != null)
            .SelectMany(state => state.RecommendationPriorityMap)
            .Where(entry => entry != null && !string.IsNullOrEmpty(entry.Key))
            .Select(entry => entry.Key)
            .Distinct()
            .ToArray();
      }

      /// <summary>
      /// Null ids read every recommendation; an empty array reads none.
      /// </summary>
      private IEnumerable<OMRecommendationInterop> GetRecommendations(string[] id, OMAlert alert,
         OMAlertDefinition alertDefinition)
      {
         // Returning here, without a server call, is what makes a definition with no
         // recommendation ids give nothing; passing the empty array on as null would read every
         // recommendation.
         if (id != null && id.Length == 0)
         {
            return new OMRecommendationInterop[0];
         }

         Recommendation[] recommendations;
         try
         {
            recommendations = ServerApi.GetRecommendations(id).Recommendation ?? new Recommendation[0];
         }
         catch (Exception ex)
         {
            throw _client.OmErrorService.ConvertException("OM_OMAlertServiceImpl_GetRecommendations_Error", ex);
         }

         return recommendations
            .Where(recommendation => recommendation != null)
            .Select(recommendation => (OMRecommendationInterop)new OMRecommendationImpl(
               recommendation.Id,
               recommendation.Description,
               alert,
               alertDefinition,
               ConnectionId,
               recommendation))
            .ToList();
      }

      #endregion

      #region Helpers

      /// <summary>
      /// Server values such as "CRITICAL" or "ACTIVE" name the members case-insensitively; an
      /// empty value gives null.
      /// </summary>
      private static T? ParseEnum<T>(string value) where T : struct
      {
         // Underscores are removed before parsing, so "AUTO_CANCEL" is parsed as "AUTOCANCEL".
         return Util.CommonUtil.TryParse<T>(value == null ? null : value.Replace("_", ""));
      }

      /// <summary>
      /// No names keeps every object; otherwise an object is kept when any name (wildcards
      /// allowed) matches its name.
      /// </summary>
      private static IEnumerable<T> FilterByName<T>(IEnumerable<T> objects, string[] name) where T : NamedObjectInterop
      {
         if (!SdkCommonUtil.HasValue(name))
         {
            return objects;
         }

         // The matcher is built once for all names and reused for every object.
         var matcher = SdkPsCommonUtil.CreateMatcher(name);
         return objects.Where(o => SdkPsCommonUtil.MatchAny(matcher, o.Name));
      }

      #endregion
   }
}
