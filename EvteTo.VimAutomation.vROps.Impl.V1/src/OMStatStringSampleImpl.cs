/*
 * Holds one text statistic sample; the base class keeps resource, time, key, rollup, interval and
 * raw Stat, and this class adds the string value.
 */
using System;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMStatStringSampleImpl :
      OMStatSampleImpl,
      OMStatStringSampleInterop
   {
      public OMStatStringSampleImpl(
         OMResource resource,
         DateTime time,
         string key,
         OMStatRollupType? rollupType,
         OMStatIntervalType? intervalType,
         int? intervalCount,
         string value,
         Stat extensionData)
         : base(resource, time, key, rollupType, intervalType, intervalCount, extensionData)
      {
         // The value is stored as given, including null.
         Value = value;
      }

      #region OMStatStringSampleInterop Members

      /// <summary>
      /// Gets the value.
      /// </summary>
      public string Value { get; private set; }

      #endregion
   }
}
