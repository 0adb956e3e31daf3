/*
 * Wraps an alert definition so that each property is read through a stored delegate. This lets one
 * class serve either a lazily wrapped definition or a set of values supplied directly. The first
 * constructor forwards every property to the wrapped object. Because its base call reads
 * lazyObject.Value.Id, the wrapped value is produced when the wrapper is built, not on first
 * property access. The second constructor captures its arguments in closures, so the properties
 * return those fixed values.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;

using System;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.vROps.Impl.V1.Service;

   /// <summary>
   /// A reference to a vROps Environment Alert definition
   /// </summary>
   internal class OMAlertDefinitionImpl : OMObjectImpl
      , OMAlertDefinitionInterop, OMAlertDefinition
   {
      #region Constructor(s)

      /// <summary>
      /// The constructor for the alert definition impl.
      /// </summary>
      /// <param name="lazyObject">
      /// A wrapper class the alert definition object; This object is either
      /// of the class type of AlertDefinition or NotFoundObject
      /// </param>
      /// <param name="connectionId">
      /// The connection Id that this object is associated with.
      /// </param>
      public OMAlertDefinitionImpl(
          Lazy<OMAlertDefinition> lazyObject,
          string connectionId)
          : base(lazyObject.ToString, "OMAlertDefinition", lazyObject.Value.Id,
          connectionId)
      {
         // Each delegate reads the wrapped object again on every property access. Lazy<T> has
         // already produced and cached its value for the base call, so all of these reads reach
         // that same instance.
         _name = () => lazyObject.Value.Name;
         _extensionData = () => lazyObject.Value.ExtensionData;
         _description = () => lazyObject.Value.Description;         
         _adapterKind = () => lazyObject.Value.AdapterKind;
         _resourceKind = () => lazyObject.Value.ResourceKind;
         _type = () => lazyObject.Value.Type;
         _subType = () => lazyObject.Value.SubType;
         _criticality = () => lazyObject.Value.Criticality;
         _impact = () => lazyObject.Value.Impact;
         _waitCycle = () => lazyObject.Value.WaitCycle;
         _cancelCycle = () => lazyObject.Value.CancelCycle;
      }

      /// <summary>
      /// Constructor 
      /// </summary>
      /// <param name="name"></param>
      /// <param name="description"></param>
      /// <param name="adapterType"></param>
      /// <param name="resourceType"></param>
      /// <param name="type"></param>
      /// <param name="subtype"></param>
      /// <param name="criticality"></param>
      /// <param name="impact"></param>
      /// <param name="waitCycle"></param>
      /// <param name="cancelCycle"></param>
      /// <param name="extensionData"></param>
      public OMAlertDefinitionImpl(
          string name,
          string description,
          string adapterType,
          string resourceType,
          OMAlertType type,
          OMAlertSubtype subtype,
          OMCriticality? criticality,
          OMImpact? impact,
          int waitCycle,
          int cancelCycle,
          EvteTo.VimAutomation.VROps.Views.AlertDefinition extensionData)
      {
		 // The closures capture the arguments, so the properties return exactly what was passed,
		 // including a null criticality or impact.
		 _name = () => name;
         _description = () => description;
         _adapterKind = () => adapterType;
         _resourceKind = () => resourceType;
         _type = () => type;
         _subType = () => subtype;
         _criticality = () => criticality;
         _impact = () => impact;
         _waitCycle = () => waitCycle;
         _cancelCycle = () => cancelCycle;
         // The typed AlertDefinition view is stored here but is exposed only through the
         // object-typed ExtensionData property.
         _extensionData = () => extensionData;
      }
         
      #endregion

      #region ExtensionData implementation

      /// <summary>
      /// Returns either the typed view given to the value constructor or the wrapped definition's
      /// ExtensionData, so callers must cast it to use it.
      /// </summary>
      public object ExtensionData
      {
         get { return _extensionData(); }
      }

      private readonly Func<object> _extensionData;
      #endregion

      #region NamedObject implementation

      public string Description { get { return _description(); } }
      private readonly Func<string> _description;
      #endregion

      #region OMAlertDefinition implementation
      /// <summary>
      /// AdapterKind and ResourceKind take their values from adapterType and resourceType in the
      /// value constructor, because the parameter names differ from the property names.
      /// </summary>
      public string AdapterKind { get { return _adapterKind(); }}
      private readonly Func<string> _adapterKind;
      public string ResourceKind { get { return _resourceKind(); } }
      private readonly Func<string> _resourceKind;
      public OMAlertType Type { get { return _type(); } }
      private readonly Func<OMAlertType> _type;
      public OMAlertSubtype SubType { get { return _subType(); } }
      private readonly Func<OMAlertSubtype> _subType;
      /// <summary>
      /// Null means no criticality is set. Neither constructor substitutes a default for it.
      /// </summary>
      public OMCriticality? Criticality { get { return _criticality(); } }
      private readonly Func<OMCriticality?> _criticality;
      public OMImpact? Impact { get { return _impact(); } }
      private readonly Func<OMImpact?> _impact;
      /// <summary>
      /// WaitCycle and CancelCycle are plain ints, so neither constructor can express an absent
      /// value. A zero is returned as it was given.
      /// </summary>
      public int WaitCycle { get { return _waitCycle(); } }
      private readonly Func<int> _waitCycle;
      public int CancelCycle { get { return _cancelCycle(); } }
      private readonly Func<int> _cancelCycle;

      #endregion
   }
}
