using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Views.Connectivity
{
   /// <summary>
   /// This class manages server-level compatibility - a feature of the vCloud
   /// cmdlets that allow the client to request to work with a server that
   /// implements an earlier API version than the API version the client was
   /// built to connect to. A class instance is provided by the <see
   /// cref="ConnectionServer.CompatibilityPreference" /> property.
   /// </summary>
   public class CompatibilityPreference
   {
      /// <summary>
      /// A collection of API versios that are supported as valid targets for
      /// compatibility. This includes all server API versions with known
      /// behavioral changes introduced by the server.
      /// </summary>
      public static ICollection<string> SupportedCompatibilityTargetApis
      {
         // Exposes the static array itself through the interface, so its order is the order shown
         // in error messages.
         get { return SUPPORTED_COMPATIBILITY_TARGET_APIS; }
      }

      /// <summary>
      /// Forces the cmdlet to treat the specific connection it was invoked with
      /// (using the -Server parameter) as an API of a given version, overriding
      /// the built-in minimum API version the cmdlet is built to comply with.
      /// </summary>
      /// <remarks>
      /// <para>
      /// Forcing a client to be compatible with a pre-specified API version
      /// does not in any way guarantee operational success.
      /// </para>
      /// <para>
      /// If the cmdlet identifies an operation or behavior that cannot be
      /// implemented without complying with the minimum API version built into
      /// the cmdlet, the cmdlet might simply fail that specific operation or
      /// might avoid using it at all. This might mean portions of the cmdlet
      /// functionality might not operate as expected.
      /// </para>
      /// <para>
      /// It is in the user's interest to verify that their scenarios are not
      /// affected when working in this mode, as the cmdlet emits warnings when
      /// behavior of a server it's working against changes based on the vCloud
      /// API version used.
      /// </para>
      /// </remarks>
      /// <param name="compatibilityTargetApi">
      /// The minimum API version to comply with. Must be one of the valid
      /// values in <see
      /// cref="EvteTo.VimAutomation.Cloud.Views.Connectivity.CompatibilityPreference.SupportedCompatibilityTargetApis"
      ///  />, or, alternatively, disable all feature-related actions by passing
      /// <c>null</c>.
      /// </param>
      /// <exception cref="ArgumentException">
      /// <paramref name="compatibilityTargetApi" /> was not the value <c>null</c>
      /// and does not appear to be a supported API version.
      /// </exception>
      public void ForceCompatibility(string compatibilityTargetApi)
      {
         // Null skips validation and is pushed as a deliberate "no restriction" entry that still
         // counts as a specified compatibility.
         if (compatibilityTargetApi != null)
         {
            // The match is exact, ordinal and case-sensitive. For example, "5.1" is accepted but
            // "5.10" is rejected.
            int indexOfTargetApi = Array.IndexOf(
               SUPPORTED_COMPATIBILITY_TARGET_APIS, compatibilityTargetApi);
            if (indexOfTargetApi == -1)
            {
               throw new ArgumentException(String.Format(
                  "An attempt was made to force compatibiilty to API '{0}'. "
                  + "Compatibility to such API is not supported. The "
                  + "supported APIs are: {1}.", compatibilityTargetApi,
                  String.Join(", ", SUPPORTED_COMPATIBILITY_TARGET_APIS)));
            }
         }

         // Each call nests on top of the previous one. For example, Force("5.1") then Force("1.5")
         // makes "1.5" current, and one Revert restores "5.1".
         _apiVersionRestriction.Push(compatibilityTargetApi);
         // The event always fires after a push, even when the new target equals the previous one.
         RaiseCompatibilityPreferenceChanged(
            CurrentCompatibilityTargetApi);
      }

      /// <summary>
      /// Reverts compatibility notifying the cmdlet that it is no longer
      /// required to work in compatibility mode against the connection it is
      /// working with.
      /// </summary>
      /// <remarks>
      /// This method reverts the previous call to <see
      /// cref="ForceCompatibility" />. Repeated calles to <see
      /// cref="ForceCompatibility" /> create a queue of restrictions, and by
      /// calling <see cref="RevertCompatibility" /> the most recent restriction
      /// is removed, thereby reverting to the previous behaviro that was in
      /// place prior to <see cref="ForceCompatibility" /> being invoked.
      /// </remarks>
      /// <returns>
      /// The last call to <see cref="ForceCompatibility" /> that has now
      /// been reverted.
      /// </returns>
      /// <exception cref="InvalidOperationException">
      /// There was no compatibility setting raised and <see
      /// cref="RevertCompatibility" /> attempted to revert compatibility.
      /// </exception>
      public string RevertCompatibility()
      {
         // An unbalanced revert throws instead of silently staying with no restriction.
         if (_apiVersionRestriction.Count == 0)
         {
            throw new InvalidOperationException("A call to "
               + "RevertCompatibility() was made but there is nothing to "
               + "revert. Either compatiblity was already reverted or it was "
               + "never requested.");
         }

         // Returns the entry just removed, which may be null. The event carries the new current
         // value, not the removed one.
         string previousApiVersionRestriction = _apiVersionRestriction.Pop();
         RaiseCompatibilityPreferenceChanged(
            CurrentCompatibilityTargetApi);
         return previousApiVersionRestriction;
      }

      /// <summary>
      /// Gets the currently requested target API the cmdlet should operate
      /// using.
      /// </summary>
      public string CurrentCompatibilityTargetApi
      {
         get
         {
            // With an empty stack this returns null, the same value as an explicit null push. Use
            // IsCompatibilitySpecified to tell the two apart.
            if (_apiVersionRestriction.Count > 0)
            {
               return _apiVersionRestriction.Peek();
            }

            return null;
         }
      }

      /// <summary>
      /// Gets a value indiciating if a compatibility target version has
      /// been requested. If it has, <see cref="CurrentCompatibilityTargetApi" />
      /// possible is <c>null</c> - which also indicates restrictions should
      /// not be applied, because that value is known to be requested and
      /// intentional.
      /// </summary>
      public bool IsCompatibilitySpecified
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _apiVersionRestriction.Count > 0; }
      }

      /// <summary>
      /// A stack rather than a single value, so forced targets nest and revert in last-in,
      /// first-out order.
      /// </summary>
      private readonly Stack<string> _apiVersionRestriction = new Stack<string>();


      #region CompatibilityPreferenceChanged

      /// <summary>
      /// Delegate that defines the method signature used by the
      /// <see cref='CompatibilityPreference.CompatibilityPreferenceChanged' />
      /// event.
      /// </summary>
      /// <param name="newCompatibilityTargetApi">
      /// The new value of the compatibility setting.
      /// </param>
      public delegate void CompatibilityPreferenceChangedEventHandler(
         string newCompatibilityTargetApi);

      /// <summary>
      /// Fires whenever the compatibility setting value has changed as a result
      /// of a call to <see cref="ForceCompatibility" /> or to <see
      /// cref="RevertCompatibility" />.
      /// </summary>
      public event CompatibilityPreferenceChangedEventHandler
         CompatibilityPreferenceChanged;

      private void RaiseCompatibilityPreferenceChanged(
         string newCompatibilityTargetApi)
      {
         // Copies the delegate to a local first, so a handler unsubscribing between the null check
         // and the call cannot cause a null invocation.
         CompatibilityPreferenceChangedEventHandler handler =
            CompatibilityPreferenceChanged;
         if (handler != null)
         {
            handler(newCompatibilityTargetApi);
         }
      }

      #endregion

      /// <summary>
      /// This list should be updated any time a new version of the API introduces
      /// behaviors that can possibly be changed from one API to the next.
      /// </summary>
      private static readonly string[] SUPPORTED_COMPATIBILITY_TARGET_APIS =
         new string[] { @"1.5", @"5.1", @"5.5" };
   }
}
