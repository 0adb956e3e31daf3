using System;
using System.IO;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10.Settings;

namespace EvteTo.VimAutomation.ViCore.Util10
{
   /// <summary>
   /// The module settings in three stores: the session (memory only), the current user (a file in
   /// the user's application-data folder) and all users (a file in the common application-data
   /// folder). A setting read here is taken from the session, else the user, else the all-users
   /// store, else its default. Setting a property here changes the session store only.
   /// </summary>
   public static class SettingsManager
   {
      /// <summary>
      /// The names settings are stored under. Names that stand for the same setting share a value,
      /// so both give the same stored name.
      /// </summary>
      public enum SettingName
      {
         AllowMultipleConnections,
         PromptShown,
         ProxyPolicy,
         ParticipateInCEIP,
         CEIPDataTransferProxyPolicy,
         DisplayObsoleteWarnings,
         InvalidCertificateAction,
         WebOperationTimeoutSeconds,
         VMConsoleWindowBrowser,
         DefaultVIServerMode = AllowMultipleConnections,
         DefaultWebOperationsProxyPolicy = ProxyPolicy,
         InConfigurationProgramActive = ParticipateInCEIP,
         DisplayDeprecationWarnings = DisplayObsoleteWarnings
      }

      /// <summary>
      /// The folder, below an application-data folder, that holds the files of the module
      /// (settings, trusted certificates, recent servers).
      /// </summary>
      public static string GetDataFolder(Environment.SpecialFolder folder)
      {
         return Path.Combine(Environment.GetFolderPath(folder, Environment.SpecialFolderOption.DoNotVerify), "EvteTo", "VimAutomation");
      }

      private const string SettingsFileName = "Settings.xml";

      private const int DefaultWebOperationTimeoutSeconds = 300;

      private static readonly ViCoreSettings s_sessionSettings = new ViCoreSettings();
      private static readonly Lazy<ViCoreSettings> s_userSettings =
         new Lazy<ViCoreSettings>(() => new ViCoreSettings(Path.Combine(GetDataFolder(Environment.SpecialFolder.ApplicationData), SettingsFileName)));
      private static readonly Lazy<ViCoreSettings> s_allUsersSettings =
         new Lazy<ViCoreSettings>(() => new ViCoreSettings(Path.Combine(GetDataFolder(Environment.SpecialFolder.CommonApplicationData), SettingsFileName)));

      public static ViCoreSettings SessionSettings
      {
         get { return s_sessionSettings; }
      }

      public static ViCoreSettings UserSettings
      {
         get { return s_userSettings.Value; }
      }

      public static ViCoreSettings AllUsersSettings
      {
         get { return s_allUsersSettings.Value; }
      }

      public static bool DisplayObsoleteWarnings
      {
         get { return GetEffective<bool?>(SettingName.DisplayObsoleteWarnings) ?? true; }
         set { SetSession(SettingName.DisplayObsoleteWarnings, value); }
      }

      public static BadCertificateAction InvalidCertificateAction
      {
         get { return GetEffective<BadCertificateAction?>(SettingName.InvalidCertificateAction) ?? BadCertificateAction.Unknown; }
         set { SetSession(SettingName.InvalidCertificateAction, value); }
      }

      public static bool AllowMultipleServerConnections
      {
         get { return GetEffective<bool?>(SettingName.AllowMultipleConnections) ?? false; }
         set { SetSession(SettingName.AllowMultipleConnections, value); }
      }

      /// <summary>
      /// True until a default server mode has been chosen in some scope: until then the user is
      /// asked whether to allow several default servers.
      /// </summary>
      public static bool PromptForAllowingMultipleServerConnections
      {
         get { return GetEffective<bool?>(SettingName.PromptShown) ?? true; }
         set { SetSession(SettingName.PromptShown, value); }
      }

      public static ProxyPolicy WebRequestDefaultProxyPolicy
      {
         get { return GetEffective<ProxyPolicy?>(SettingName.ProxyPolicy) ?? ProxyPolicy.UseSystemProxy; }
         set { SetSession(SettingName.ProxyPolicy, value); }
      }

      public static ProxyPolicy CEIPDataTransferProxyPolicy
      {
         get { return GetEffective<ProxyPolicy?>(SettingName.CEIPDataTransferProxyPolicy) ?? ProxyPolicy.UseSystemProxy; }
         set { SetSession(SettingName.CEIPDataTransferProxyPolicy, value); }
      }

      /// <summary>
      /// Null while no scope has recorded the choice.
      /// </summary>
      public static bool? ParticipateInCEIP
      {
         get { return GetEffective<bool?>(SettingName.ParticipateInCEIP); }
      }

      public static int WebOperationTimeoutSeconds
      {
         get { return GetEffective<int?>(SettingName.WebOperationTimeoutSeconds) ?? DefaultWebOperationTimeoutSeconds; }
         set { SetSession(SettingName.WebOperationTimeoutSeconds, value); }
      }

      /// <summary>
      /// The browser to open virtual machine consoles with; null means the system default.
      /// </summary>
      public static string VMConsoleWindowBrowser
      {
         get { return GetEffective<string>(SettingName.VMConsoleWindowBrowser); }
         set { SetSession(SettingName.VMConsoleWindowBrowser, value); }
      }

      private static T GetEffective<T>(SettingName name)
      {
         var key = name.ToString();
         foreach (var store in new[] { SessionSettings, UserSettings, AllUsersSettings })
         {
            if (store.HasSetting(key))
            {
               return store.GetSetting<T>(key);
            }
         }
         return default(T);
      }

      private static void SetSession(SettingName name, object value)
      {
         SessionSettings.AddSetting(name.ToString(), value);
      }
   }
}
