/*
 * Read-only user object: each constructor argument is captured in a delegate, and each property
 * invokes its delegate. The base class receives the name as a delegate as well, along with the
 * type label "OMUser", the id and the connection id.
 */
using System;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.vROps.Impl.V1.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMUserImpl : OMObjectImpl, OMUserInterop
   {
      /// <summary>
      /// Each delegate returns the value captured at construction, so a property reads the same
      /// value every time.
      /// </summary>
      private readonly Func<object> _extensionData;
      private readonly Func<string> _firstname;
      private readonly Func<string> _lastName;
      private readonly Func<string> _email;
      private readonly Func<bool?> _enabled;

      #region Constructor(s)

      /// <summary>
      /// extensionData is stored untyped and handed back unchanged through ExtensionData.
      /// </summary>
      public OMUserImpl(
         string id,
         string name,
         string firstName,
         string lastName,
         string email,
         bool? enabled,
         object extensionData,
         string connectionId)
         : base(() => name, "OMUser", id, connectionId)
      {
         _firstname = () => firstName;
         _lastName = () => lastName;
         _email = () => email;
         _enabled = () => enabled;
         _extensionData = () => extensionData;
      }

      #endregion

      #region public properties

      public object ExtensionData
      {
         get { return _extensionData.Invoke(); }
      }

      public string FirstName
      {
         get { return _firstname.Invoke(); }
      }

      public string LastName
      {
         get { return _lastName.Invoke(); }
      }

      public string Email
      {
         get { return _email.Invoke(); }
      }

      public bool? Enabled
      {
         get { return _enabled.Invoke(); }
      }

      #endregion
   }
}
