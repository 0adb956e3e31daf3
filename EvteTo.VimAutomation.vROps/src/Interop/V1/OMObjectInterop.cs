/*
 * Pairs each public OM type with an interop interface, and OMObjectCoreInterop adds the Client.
 * Recommendations and stat keys derive from OMObjectCoreInterop rather than OMObjectInterop, so a
 * recommendation gets no NamedObjectInterop, while a stat key adds it on its own. Stat samples get
 * no Client at all.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Interop.V1
{
   public interface OMObjectCoreInterop : OMObjectCore, VIObjectCoreInterop
   {
      /// <summary>
      /// The client of the connection the object was read from.
      /// </summary>
      OMClient Client { get; }
   }

   public interface OMObjectInterop : OMObjectCoreInterop, NamedObjectInterop
   {
   }

   public interface OMServerInterop : OMServer, OMObjectInterop
   {
   }

   public interface OMAlertInterop : OMAlert, OMObjectInterop
   {
   }

   public interface OMAlertDefinitionInterop : OMAlertDefinition, OMObjectInterop
   {
   }

   public interface OMAlertTypeInterop : OMAlertType, OMObjectInterop
   {
   }

   public interface OMAlertSubtypeInterop : OMAlertSubtype, OMObjectInterop
   {
   }

   public interface OMRecommendationInterop : OMRecommendation, OMObjectCoreInterop
   {
   }

   public interface OMResourceInterop : OMResource, OMObjectInterop
   {
   }

   public interface OMUserInterop : OMUser, OMObjectInterop
   {
   }

   public interface OMStatKeyInterop : OMStatKey, OMObjectCoreInterop, NamedObjectInterop
   {
   }

   public interface OMStatSampleInterop : OMStatSample
   {
   }

   /// <summary>
   /// A sample carries either a double or a string Value, split across two subinterfaces because
   /// the Value types differ, so reading Value needs a cast to one of them first.
   /// </summary>
   public interface OMStatFloatSampleInterop : OMStatSampleInterop
   {
      double Value { get; }
   }

   public interface OMStatStringSampleInterop : OMStatSampleInterop
   {
      string Value { get; }
   }
}
