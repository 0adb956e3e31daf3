/*
 * Fetches time-series statistics for one resource from the server API and turns them into sample
 * objects, and lists the stat keys available by adapter kind, resource kind and name pattern.
 * GetOMStat fills in default interval settings and narrows the requested keys to the resource's
 * kinds. GetResourceStatsFromServer then makes one call per key batch, and ResourceStatsFactory
 * expands each returned Stat into one sample per timestamp. Every public method is an iterator, so
 * no server call or argument check runs until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using OMStatKeyInterop = EvteTo.VimAutomation.vROps.Interop.V1.OMStatKeyInterop;
using OMCommonUtil = EvteTo.VimAutomation.vROps.Impl.V1.Util.CommonUtil;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   internal class OMStatServiceImpl : OMStatService
   {
      private readonly OMClientImpl _client;

      internal OMStatServiceImpl(OMClientImpl client)
      {
         _client = client;
      }

      internal ServerApi ServerApi => _client.ConnectionService.ViewClient.ServerApi;

      public IEnumerable<OMStatSample> GetOMStat(Types.V1.OMResource resource,
                                                 OMStatKey[] key,
                                                 DateTime? from,
                                                 DateTime? to,
                                                 OMStatIntervalType? intervalType,
                                                 int? intervalCount,
                                                 OMStatRollupType? rollupType)
      {
         // Because this is an iterator, the null check throws on the first MoveNext of the result,
         // not when GetOMStat is called.
         if (resource == null)
         {
            throw new ArgumentNullException(nameof(resource));
         }

         // If any one of the three interval options is given, the missing ones default to Minutes,
         // 1 and Sum. If none is given, all three stay null and are passed to the server as null.
         if (intervalType.HasValue || intervalCount.HasValue || rollupType.HasValue)
         {
            if (!intervalType.HasValue)
            {
               intervalType = OMStatIntervalType.Minutes;
            }

            if (!intervalCount.HasValue)
            {
               intervalCount = 1;
            }

            if (!rollupType.HasValue)
            {
               rollupType = OMStatRollupType.Sum;
            }
         }

         // A null key array is treated as empty. Only keys whose AdapterKind and ResourceKind both
         // equal the resource's are kept.
         var statKeys = Array.FindAll(key ?? new OMStatKey[0], statKey => statKey.AdapterKind == resource.AdapterKind &&
                                                                          statKey.ResourceKind == resource.ResourceKind);

         // When keys were supplied but none belongs to this resource's kinds, nothing is yielded
         // and the server is not called. With no keys at all, statKeys stays empty, which later
         // means no key filter.
         if (!statKeys.HasValue() && !SdkCommonUtil.IsEmpty(key))
         {
            yield break;
         }

         // The resource is fetched again by Id so that each sample carries the server's copy.
         // Single() throws unless exactly one resource comes back.
         var resourceStatsFactory = new ResourceStatsFactory(
            _client.OmResourceService
                  .GetOMResource(new[] {resource.Id})
                  .Single()
         );

         foreach (var sample in GetResourceStatsFromServer(resource.Id,
                                                           statKeys,
                                                           from,
                                                           to,
                                                           intervalType,
                                                           intervalCount,
                                                           rollupType)
 .SelectMany(
         // Creates objects of Type OMStatSample from stat.
         stat => resourceStatsFactory.CreateStats(stat)
      ))
         {
            yield return sample;
         }
      }

      /// <summary>
      /// Yields the raw Stat entries for one resource. With no keys it makes a single call with a
      /// null key list; with keys it makes one call per batch of key names and yields their results
      /// in order.
      /// </summary>
      private IEnumerable<Stat> GetResourceStatsFromServer(string resourceId,
                                                           OMStatKey[] keys,
                                                           DateTime? from,
                                                           DateTime? to,
                                                           OMStatIntervalType? intervalType,
                                                           int? intervalCount,
                                                           OMStatRollupType? rollupType)
      {
         string[] keysBatch = null;
         IEnumerator<string[]> keysBatches = null;
         if (keys.HasValue())
         {
            var statKeys = Array.ConvertAll(keys, key => key.Name);

            // Avoids sending too big of a URI on the API call. We can send all keys in one go
            // if no key filter is specified in this method.
            keysBatches = OMCommonUtil.GetStringsInBatches(statKeys, OMCommonUtil.MAX_URI_PARAM_LENGTH).GetEnumerator();
            // The first batch is read before the loop because the do-while always makes at least
            // one call, using keysBatch as it stands.
            keysBatches.MoveNext();
            keysBatch = keysBatches.Current;
         }

         do
         {
            ResourcesStats stats;
            try
            {
               // A missing start time becomes UnixTime.MinDateTime, while a missing end time is
               // passed through. Enum names are upper-cased for the API, e.g. Minutes becomes
               // "MINUTES" and Sum becomes "SUM".
               stats = ServerApi.GetStatsOfResources(
                  OMCommonUtil.DateTimeToApiTime(!from.HasValue ? UnixTime.MinDateTime : from.Value)
                  , null
                  , OMCommonUtil.DateTimeToApiTime(to)
                  , intervalCount
                  , intervalType.HasValue ? intervalType.ToString().ToUpper() : null
                  , null
                  , new[] {resourceId}
                  , rollupType.HasValue ? rollupType.ToString().ToUpper() : null
                  , keysBatch
                 );
            }
            catch (Exception e)
            {
               // Any failure of the call, for any batch, is rethrown as the error service's
               // converted exception under this id.
               throw _client.OmErrorService.ConvertException("OM_OMStatServiceImpl_GetOMStat_GetResourceStatsFromServer_Error", e);
            }

            // Only one resource id is requested, so only the first entry of Statsofresource is
            // read. An empty reply or a null Statlist yields nothing for this batch.
            if (stats.Statsofresource.HasValue() && stats.Statsofresource[0].Statlist != null)
            {
               foreach (var stat in stats.Statsofresource[0].Statlist)
               {
                  yield return stat;
               }
            }

            // Moves to the next batch. A null batch ends the loop, and with no keys there is no
            // enumerator, so the loop runs exactly once.
            keysBatch = keysBatches != null && keysBatches.MoveNext() ? keysBatches.Current : null;
         } while (keysBatch != null);
      }

      /// <summary>
      /// Binds the fetched resource to every sample it creates from server Stat entries.
      /// </summary>
      private class ResourceStatsFactory
      {
         private readonly Types.V1.OMResource _resource;

         internal ResourceStatsFactory(Types.V1.OMResource resource)
         {
            _resource = resource;
         }

         /// <summary>
         /// A null array yields no samples. Otherwise each Stat is expanded in turn.
         /// </summary>
         public IEnumerable<OMStatSample> CreateStats(Stat[] stats)
         {
            return stats == null
                      ? Enumerable.Empty<OMStatSample>()
                      : stats.SelectMany(
                        // Creates objects of Type OMStatSample from stats.
                        stat => CreateStats(stat)
                     );
         }

         public IEnumerable<OMStatSample> CreateStats(Stat stat)
         {
            if (stat == null)
            {
               throw new ArgumentNullException(nameof(stat));
            }

            // Timestamps is a space-separated list of API times, converted to local time. times[i]
            // pairs with the i-th value below, so "t1 t2" with Data "1.5 2" gives two samples, 1.5
            // at t1 and 2 at t2.
            var times = Array.ConvertAll(stat.Timestamps.Split(' '),
                                         time => OMCommonUtil.ApiTimeToLocalDateTime(long.Parse(time), true)); //UTC to local time.
            // Numeric Data takes precedence over string Values. Parsing uses the invariant culture
            // so that "1.5" reads as one and a half on any machine locale.
            if (!string.IsNullOrEmpty(stat.Data))
            {
               var values = Array.ConvertAll(stat.Data.Split(' '),
                                             value => double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
               for (int i = 0; i < values.Length; i++)
               {
                  // Rollup and interval types are mapped to enums by name. The interval count is
                  // taken from Quantifier only when an interval type is present, and the whole
                  // Stat is kept as extension data.
                  yield return new OMStatFloatSampleImpl(
                     _resource,
                     times[i].Value,
                     stat.StatKey.Key,
                     rollupType: stat.RollUpType != null ? SdkCommonUtil.ConvertEnumNameBased<OMStatRollupType>(stat.RollUpType) : default(OMStatRollupType?),
                     intervalType: stat.IntervalUnit.IntervalType != null ? SdkCommonUtil.ConvertEnumNameBased<OMStatIntervalType>(stat.IntervalUnit.IntervalType) : default(OMStatIntervalType?),
                     intervalCount: stat.IntervalUnit.IntervalType != null ? stat.IntervalUnit.Quantifier : default(int?),
                     value: values[i],
                     extensionData: stat);
               }
            }
            else if (!string.IsNullOrEmpty(stat.Values))
            {
               // Each space-separated part becomes one string sample at the timestamp with the
               // same index.
               var values = stat.Values.Split(' ');
               for (int i = 0; i < values.Length; i++)
               {
                  yield return new OMStatStringSampleImpl(
                     _resource,
                     times[i].Value,
                     stat.StatKey.Key,
                     rollupType: stat.RollUpType != null ? SdkCommonUtil.ConvertEnumNameBased<OMStatRollupType>(stat.RollUpType) : default(OMStatRollupType?),
                     intervalType: stat.IntervalUnit.IntervalType != null ? SdkCommonUtil.ConvertEnumNameBased<OMStatIntervalType>(stat.IntervalUnit.IntervalType) : default(OMStatIntervalType?),
                     intervalCount: stat.IntervalUnit.IntervalType != null ? stat.IntervalUnit.Quantifier : default(int?),
                     value: values[i],
                     extensionData: stat);
               }
            }
            else
            {
               // A Stat with neither Data nor Values is reported as an invalid result with warning
               // severity, carrying the Stat itself.
               throw new OMException("ResourceStatsFactory.CreateStats.UnknownStatReceived",
                                     Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidResult,
                                     "Unknown statistic data received.",
                                     Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Warning,
                                     stat);
            }
         }
      }

      /// <summary>
      /// Walks adapter kinds, then their resource kinds, then each resource kind's attributes. It
      /// yields a stat key for every attribute whose key matches one of the name patterns, tagged
      /// with the current connection id.
      /// </summary>
      public IEnumerable<OMStatKeyInterop> GetOMStatKey(string[] adapterKind,
                                                        string[] resourceKind,
                                                        string[] name)
      {
         var matcher = PsCommonUtil.CreateMatcher(name);
         foreach (var kind in _client.OmAdapterService.GetAdapterKind(adapterKind))
         {
            foreach (var resKind in _client.OmAdapterService.GetResourceKind(kind, resourceKind))
            {
               foreach (var resAttr in _client.OmResourceService.GetResourceKindAttributes(resKind))
               {
                  if (!PsCommonUtil.MatchAny(matcher, resAttr.Key))
                  {
                     continue;
                  }

                  yield return new OMStatKeyImpl(_client.ConnectionService.ConnectionId,
                                                 kind.Key,
                                                 resKind.Key,
                                                 resAttr);
               }
            }
         }
      }

      /// <summary>
      /// Yields the kind-level keys for the resource's adapter and resource kind first. After that
      /// come the key names reported for this resource instance.
      /// </summary>
      public IEnumerable<OMStatKeyInterop> GetOMStatKey(Types.V1.OMResource resource, string[] name)
      {
         if (resource == null)
         {
            throw new ArgumentNullException(nameof(resource));
         }

         foreach (var item in GetOMStatKey(new[] {resource.AdapterKind}, new[] {resource.ResourceKind}, name))
         {
            yield return item;
         }
        
         string[] statKeyNames = new string[0];
         try
         {
            // ExtensionData must hold a ResourceDto. A failed cast or a failing GetStatKeys is
            // converted by the error service, but only after the kind-level keys above have
            // already been yielded.
            StatKeyList resourceStatKeys = ((ResourceDto)resource.ExtensionData).GetStatKeys();
            if (resourceStatKeys != null && resourceStatKeys.Statkey.HasValue())
            {
               statKeyNames = Array.ConvertAll(resourceStatKeys.Statkey, sk => sk.Key);
            }
         }
         catch (Exception e)
         {
            throw _client.OmErrorService.ConvertException("OM_OMStatServiceImpl_GetOMStatKey_Instance_Error", e);
         }
         // A new matcher is built here because the one inside the other overload is not shared.
         var matcher = PsCommonUtil.CreateMatcher(name);
         
         foreach (var statKeyName in statKeyNames)
         {
            if (!PsCommonUtil.MatchAny(matcher, statKeyName))
            {
               continue;
            }

            // Instance keys are built from the name alone, unlike the kind-level keys, which wrap
            // the full attribute.
            yield return new OMStatKeyImpl(_client.ConnectionService.ConnectionId,
                                           resource.AdapterKind,
                                           resource.ResourceKind,
                                           statKeyName);
         }
      }
   }
}
