/*
 * Holds one numeric statistic sample: the base class keeps resource, time, key, rollup, interval
 * and raw Stat, and this class adds the double value.
 */
using System;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMStatFloatSampleImpl :
      OMStatSampleImpl,
      OMStatFloatSampleInterop
   {
      public OMStatFloatSampleImpl(
         OMResource resource,
         DateTime time,
         string key,
         OMStatRollupType? rollupType,
         OMStatIntervalType? intervalType,
         int? intervalCount,
         double value,
         Stat extensionData)
         : base(resource, time, key, rollupType, intervalType, intervalCount, extensionData)
      {
         // The value is set once here and is read-only afterwards.
         Value = value;
      }

      #region OMStatFloatSampleInterop Members

      /// <summary>
      /// Gets the value.
      /// </summary>
      public double Value { get; private set; }

      #endregion
   }
}
