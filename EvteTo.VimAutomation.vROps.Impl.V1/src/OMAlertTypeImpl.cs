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
   /// A reference to the vROps alert type
   /// </summary>
   internal class OMAlertTypeImpl : OMObjectImpl
     , OMAlertTypeInterop, OMAlertType
   {
      #region Constructor(s)

      /// <summary>
      /// The constructor for the alert type impl.
      /// </summary>
      /// <param name="lazyObject">
      /// A wrapper class the alert type object; This object is either
      /// of the class type of AlertType or NotFoundObject
      /// </param>
      /// <param name="connectionId">
      /// The connection Id that this object is associated with.
      /// </param>
      public OMAlertTypeImpl(
          Lazy<OMAlertType> lazyObject,
          string connectionId)
          : base(lazyObject.ToString, "OMAlertType", lazyObject.Value.Id,
          connectionId)
      {
         // The base call passes "OMAlertType" as the type name, so this object carries the alert
         // type label rather than the one used by subtype wrappers.
         _name = () => lazyObject.Value.Name;
         _description = () => lazyObject.Value.Description;
         _extensionData = () => lazyObject.Value.ExtensionData;
      }

      /// <summary>
      /// Constructor 
      /// </summary>
      /// <param name="name"></param>
      /// <param name="description"></param>
      /// <param name="extensionData"></param>
      public OMAlertTypeImpl(
          string name,
          string description,
          EvteTo.VimAutomation.VROps.Views.AlertType extensionData)
      {
         // The delegates return the captured arguments unchanged, and null is passed through as
         // given.
         _name = () => name;
         _description = () => description;
         _extensionData = () => extensionData;
      }     

      #endregion

      #region ExtensionData implementation

      public object ExtensionData
      {
         // Returns the captured AlertType view, or whatever ExtensionData the lazy object exposes.
         get { return _extensionData(); }
      }

      private readonly Func<object> _extensionData;
      #endregion

      #region NamedObject implementation

      public string Description { get { return _description(); } }
      private readonly Func<string> _description;
      #endregion 
   }
}
