using System;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   /// <summary>
   /// Shared fields of one statistic sample; subclasses add a typed Value, either numeric or text.
   /// </summary>
   internal abstract class OMStatSampleImpl :
      OMStatSampleInterop
   {
      /// <summary>
      /// Rollup type, interval type and interval count may each be null when the server did not
      /// report them.
      /// </summary>
      protected OMStatSampleImpl(
         OMResource resource,
         DateTime time,
         string key,
         OMStatRollupType? rollupType,
         OMStatIntervalType? intervalType,
         int? intervalCount,
         Stat extensionData)
      {
         Resource = resource;
         Time = time;
         Key = key;
         RollupType = rollupType;
         IntervalType = intervalType;
         IntervalCount = intervalCount;
         ExtensionData = extensionData;
      }

      #region OMStatSampleInterop Members

      /// <summary>
      /// Gets the resource.
      /// </summary>
      public OMResource Resource { get; private set; }

      /// <summary>
      /// Gets the time.
      /// </summary>
      public DateTime Time { get; private set; }

      /// <summary>
      /// Gets the key of the statistic.
      /// </summary>
      public string Key { get; private set; }

      /// <summary>
      /// Gets the rollup type.
      /// </summary>
      public OMStatRollupType? RollupType { get; private set; }

      /// <summary>
      /// Gets the interval type.
      /// </summary>
      public OMStatIntervalType? IntervalType { get; private set; }

      /// <summary>
      /// Gets the interval count.
      /// </summary>
      public int? IntervalCount { get; private set; }

      /// <summary>
      /// Gets the underlying API object of the underlying data access library.
      /// </summary>
      public object ExtensionData { get; private set; }

      #endregion
   }
}
