/*
 * Builds PowerCLI configuration snapshots, one per requested scope. The parameterless
 * GetConfiguration ORs every ConfigurationScope value into one mask and passes it to the scoped
 * overload. That overload tests Session, User and AllUsers in that fixed order and appends one
 * PowerCLIConfigurationImpl for each scope that is selected. The Session entry takes the values
 * SettingsManager reports as currently in effect. The User and AllUsers entries read raw nullable
 * values from the matching ViCoreSettings store, so a setting that was never stored comes back as
 * null there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10.Settings;
using EvteTo.VimAutomation.ViCore.Util10.Settings.Common;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Class containing the complete implementation of the PowerCLI configuration service.
   /// </summary>
   public class PowerCLIConfigurationServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.PowerCLIConfigurationService
   {
      #region Overridden methods
      /// <summary>
      /// Gets the current configuration of PowerCLI.
      /// </summary>
      /// <returns>
      /// Returns current PowerCLI configuration.
      /// </returns>
      public PowerCLIConfigurationInterop[] GetConfiguration()
      {
         // GetAllFlags ORs in every enum value, so all three scopes tested by the overload are
         // selected.
         ConfigurationScope flags = GetAllFlags();
         return GetConfiguration(flags);
      }

      /// <summary>
      /// Gets the current configuration of PowerCLI.
      /// </summary>
      /// <param name="scope">
      /// The scope from which settings are obtained.
      /// </param>
      /// <returns>
      /// Returns the requested configuration of PowerCLI.
      /// </returns>
      public PowerCLIConfigurationInterop[] GetConfiguration(ConfigurationScope scope)
      {
         // Results follow the order of the checks below: Session, then User, then AllUsers. A mask
         // with none of these flags yields an empty array.
         List<PowerCLIConfigurationInterop> settings = new List<PowerCLIConfigurationInterop>();
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
         {
            PowerCLIConfigurationInterop settingSessionInterop = GetConfigurationForScope(ConfigurationScope.Session);
            settings.Add(settingSessionInterop);
         }
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
         {
            PowerCLIConfigurationInterop settingUserInterop = GetConfigurationForScope(ConfigurationScope.User);
            settings.Add(settingUserInterop);
         }
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
         {
            PowerCLIConfigurationInterop settingAllUsersInterop = GetConfigurationForScope(ConfigurationScope.AllUsers);
            settings.Add(settingAllUsersInterop);
         }
         return settings.ToArray<PowerCLIConfigurationInterop>();
      }
      #endregion

      #region Help methods
      /// <summary>
      /// Builds the Session view from SettingsManager's current values and tags it with
      /// ConfigurationScope.Session. The boolean AllowMultipleServerConnections becomes Multiple
      /// when true and Single when false.
      /// </summary>
      private PowerCLIConfigurationInterop GetEffectiveSettingsConfiguration()
      {
         return new PowerCLIConfigurationImpl(
            SettingsManager.WebRequestDefaultProxyPolicy,
            SettingsManager.AllowMultipleServerConnections ? DefaultVIServerMode.Multiple : DefaultVIServerMode.Single,
            SettingsManager.ParticipateInCEIP, SettingsManager.CEIPDataTransferProxyPolicy,
            SettingsManager.DisplayObsoleteWarnings, SettingsManager.InvalidCertificateAction,
            SettingsManager.WebOperationTimeoutSeconds, SettingsManager.VMConsoleWindowBrowser,
            ConfigurationScope.Session);
      }

      private PowerCLIConfigurationInterop GetConfigurationForScope(ConfigurationScope configurationScope)
      {
         PowerCLIConfigurationInterop configurationForScopeInterop = null;
         if (configurationScope == ConfigurationScope.Session)
         {
            configurationForScopeInterop = GetEffectiveSettingsConfiguration();
         }
         else
         {
            // Every scope except AllUsers reads UserSettings. Only User reaches this branch,
            // because Session is handled above.
            ViCoreSettings settings = configurationScope == ConfigurationScope.AllUsers
               ? SettingsManager.AllUsersSettings
               : SettingsManager.UserSettings;
            // The mode stays null when nothing is stored, so the result reports the value as unset
            // rather than defaulting to Single.
            DefaultVIServerMode? mode = null;
            // The DefaultVIServerMode setting is stored as a nullable bool: true maps to Multiple
            // and false to Single.
            bool? allowMultipleConnections = settings.GetSetting<bool?>(SettingsManager.SettingName.DefaultVIServerMode.ToString());
            if (allowMultipleConnections.HasValue)
            {
               mode = allowMultipleConnections.Value ? DefaultVIServerMode.Multiple : DefaultVIServerMode.Single;
            }
            // Each value is read as a nullable type, so missing entries pass through as null. Keys
            // are the SettingName enum members' names obtained through ToString, so renaming a
            // member changes the key that is looked up.
            configurationForScopeInterop = new PowerCLIConfigurationImpl(
               settings.GetSetting<ProxyPolicy?>(SettingsManager.SettingName.DefaultWebOperationsProxyPolicy.ToString()),
               mode,
               settings.GetSetting<bool?>(SettingsManager.SettingName.InConfigurationProgramActive.ToString()),
               settings.GetSetting<ProxyPolicy?>(SettingsManager.SettingName.CEIPDataTransferProxyPolicy.ToString()),
               settings.GetSetting<bool?>(SettingsManager.SettingName.DisplayDeprecationWarnings.ToString()),
               settings.GetSetting<BadCertificateAction?>(SettingsManager.SettingName.InvalidCertificateAction.ToString()),
               settings.GetSetting<int?>(SettingsManager.SettingName.WebOperationTimeoutSeconds.ToString()),
               settings.GetSetting<string>(SettingsManager.SettingName.VMConsoleWindowBrowser.ToString()),
               configurationScope);
         }
         return configurationForScopeInterop;
      }

      private static ConfigurationScope GetAllFlags()
      {
         // Starts from Session and ORs in each declared enum value, so the mask holds every flag
         // the enum defines.
         ConfigurationScope outputMask = ConfigurationScope.Session;
         foreach (ConfigurationScope val in Enum.GetValues(typeof(ConfigurationScope)))
         {
            outputMask |= val;
         }
         return outputMask;
      }
      #endregion
   }   
}
