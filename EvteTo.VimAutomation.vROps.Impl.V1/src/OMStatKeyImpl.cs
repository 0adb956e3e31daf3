/*
 * Identifies a statistic key for one adapter kind and resource kind. Both constructors build the
 * Uid the same way: they append AdapterKind, ResourceKind and OMStatKey name-value pairs, in that
 * order, to the connection id. The first constructor also copies unit, description and the raw API
 * object. The second has only the key, so Unit, Description and ExtensionData stay null.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMStatKeyImpl : OMObjectCoreImpl,
      OMStatKeyInterop
   {

      /// <summary>
      /// apiObject must not be null, because its Key is read while the base constructor arguments
      /// are built.
      /// </summary>
      public OMStatKeyImpl(
         string connectionId, 
         string adapterKind, 
         string resourceKind, 
         ResourceTypeAttribute apiObject)
         : base(
            DistinguishedName.AppendRdn(
               DistinguishedName.AppendRdn(
                  DistinguishedName.AppendRdn(connectionId, "AdapterKind", adapterKind),
                  "ResourceKind", resourceKind),
               "OMStatKey", apiObject.Key),
            connectionId)
      {
         ExtensionData = apiObject;

         Name = apiObject.Key;
         ResourceKind = resourceKind;
         AdapterKind = adapterKind;
         Unit = apiObject.Unit;
         Description = apiObject.Description;

      }

      /// <summary>
      /// Gives the same Uid as the first constructor for an equal key, so both kinds of instance
      /// name one statistic identically.
      /// </summary>
      public OMStatKeyImpl(string connectionId, string adapterKind, string resourceKind, string key)
         : base(
            DistinguishedName.AppendRdn(
               DistinguishedName.AppendRdn(
                  DistinguishedName.AppendRdn(connectionId, "AdapterKind", adapterKind),
                  "ResourceKind", resourceKind),
               "OMStatKey", key),
            connectionId)
      {
         Name = key;
         ResourceKind = resourceKind;
         AdapterKind = adapterKind;
      }

      #region public properties

      public object ExtensionData { get; private set; }

      public string Name { get; private set; }

      /// <summary>
      /// Value displayed beside the stat.
      /// </summary>
      public string Unit { get; private set; }

      /// <summary>
      /// Human readable long description.
      /// </summary>
      public string Description { get; private set; }

      /// <summary>
      /// The associated resource kind.
      /// </summary>
      public string ResourceKind { get; private set; }

      /// <summary>
      /// The associated adapter kind.
      /// </summary>
      public string AdapterKind { get; private set; }

      #endregion

   }
}
