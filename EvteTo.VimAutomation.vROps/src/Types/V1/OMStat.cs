using System;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   /// <summary>
   /// A stat (metric) that resources of one resource kind of one adapter kind report; Name is its
   /// key.
   /// </summary>
   public interface OMStatKey : OMObjectCore, NamedObject, ExtensionData
   {
      string Unit { get; }

      string Description { get; }

      string ResourceKind { get; }

      string AdapterKind { get; }
   }

   /// <summary>
   /// One value of a stat of a resource at one time.
   /// </summary>
   public interface OMStatSample : ExtensionData
   {
      OMResource Resource { get; }

      DateTime Time { get; }

      string Key { get; }

      OMStatRollupType? RollupType { get; }

      OMStatIntervalType? IntervalType { get; }

      int? IntervalCount { get; }
   }
}
