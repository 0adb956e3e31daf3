using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;

using System;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.vROps.Impl.V1.Service;

   /// <summary>
   /// A reference to the vROps alert subtype
   /// </summary>
   internal class OMAlertSubtypeImpl : OMObjectImpl
     , OMAlertSubtypeInterop, OMAlertSubtype
   {
      #region Constructor(s)

      /// <summary>
      /// The constructor for the alert subtype impl.
      /// </summary>
      /// <param name="lazyObject">
      /// A wrapper class the alert subtype object; This object is either
      /// of the class type of AlertSubtype or NotFoundObject
      /// </param>
      /// <param name="connectionId">
      /// The connection Id that this object is associated with.
      /// </param>
      public OMAlertSubtypeImpl(
          Lazy<OMAlertSubtype> lazyObject,
          string connectionId)
          : base(lazyObject.ToString, "OMAlertSubtype", lazyObject.Value.Id,
          connectionId)
      {
         // Reading lazyObject.Value here is deferred, but the base call has already forced it
         // through Value.Id.
         _name = () => lazyObject.Value.Name;
         _description = () => lazyObject.Value.Description;
         _alertType = () => lazyObject.Value.AlertType;
         _extensionData = () => lazyObject.Value.ExtensionData;
      }

      /// <summary>
      /// Constructor 
      /// </summary>
      /// <param name="name"></param>
      /// <param name="description"></param>
      /// <param name="alertType"></param>
      /// <param name="extensionData"></param>
      public OMAlertSubtypeImpl(
          string name,
          OMAlertType alertType,
          string description,
          EvteTo.VimAutomation.VROps.Views.AlertSubType extensionData)
      {
         // Note the parameter order: alertType comes before description, unlike the parameter
         // documentation above.
         _name = () => name;
         _alertType = () => alertType;
         _description = () => description;
         _extensionData = () => extensionData;
      }     

      #endregion

      #region ExtensionData implementation

      public object ExtensionData
      {
         // Returns the captured AlertSubType view, or whatever ExtensionData the lazy object
         // exposes.
         get { return _extensionData(); }
      }

      private readonly Func<object> _extensionData;
      #endregion

      #region NamedObject implementation

      public string Description { get { return _description(); } }
      private readonly Func<string> _description;
      #endregion

      #region OMAlertSubtype implementation

      /// <summary>
      /// AlertType is a separate wrapper object, not a name, so code that compares subtypes by type
      /// has to go through this object.
      /// </summary>
      public OMAlertType AlertType { get { return _alertType(); } }
      private readonly Func<OMAlertType> _alertType;

      #endregion
   }
}
