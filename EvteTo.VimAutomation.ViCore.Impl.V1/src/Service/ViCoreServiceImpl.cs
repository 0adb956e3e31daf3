#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Web.Services.Protocols;
using Microsoft.Win32;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm;
using EvteTo.VimAutomation.ViCore.Impl.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Settings.Common;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.ViCore.Impl.V1.Srm;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

#endregion

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public class ViCoreServiceImpl : ViCoreServiceInterop, ComponentServiceInterop
   {
      #region nested types

      /// <summary>
      /// One registered per-connection service: the client it belongs to, the interop type it was
      /// registered under, and the instance. Client and type together form the lookup key.
      /// </summary>
      private struct ClientServiceAssociation
      {
         #region properties

         public VIAutomation Client;
         public Type ServiceInteropType;
         public Object ServiceInstance;

         #endregion
      }

      #endregion

      #region constants

      /// <summary>
      /// {0} receives the product name. The second key is the same path under wow6432node, which
      /// 64-bit processes use to reach values written by 32-bit installers.
      /// </summary>
      private const string POWERCLI_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvteTo, Inc.\EvteTo {0}";
      private const string POWERCLI_64_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\wow6432node\EvteTo, Inc.\EvteTo {0}";
      private const string POWERCLI_VERSION_REGISTRY_VALUE = "InstalledVersion";
      private const string POWERCLI_BUILD_REGISTRY_VALUE = "InstalledBuild";

      #endregion

      #region fields

      private readonly ClientManagerImpl _clientManager;
      private readonly PowerCLIConfigurationService _configurationService;
      private VMConsoleWindowServiceImpl _vmConsoleWindowService;
      /// <summary>
      /// Entries are added only by RegisterClientService and removed only by
      /// UnregisterClientService.
      /// </summary>
      private List<ClientServiceAssociation> _clientServiceAssociationList = new List<ClientServiceAssociation>();
      private static IWebProxy s_systemProxy;
      private static object lockObject = new object();

      #endregion

      #region constructors

      /// <summary>
      /// _diagnosticService is a static field, so creating any instance replaces the diagnostic
      /// service seen by every existing instance.
      /// </summary>
      public ViCoreServiceImpl()
      {
         _clientManager = new ClientManagerImpl();
         _diagnosticService = new DiagnosticServiceImpl();
         _configurationService = new PowerCLIConfigurationServiceImpl();
         _vmConsoleWindowService = new VMConsoleWindowServiceImpl();
      }

      #endregion

      /// <summary>
      /// Gets or sets the task provider for the service. 
      /// </summary>
      /// <value>
      /// The task provider.
      /// </value>
      public ViCoreTaskCoreServiceProvider TaskProvider { get; set; }

      /// <summary>
      /// Gets the client manager service.
      /// </summary>
      /// <value>
      /// The client manager.
      /// </value>
      public ClientManager ClientManager
      {
         [DebuggerStepThrough]
         get { return _clientManager; }
      }

      /// <summary>
      /// Gets or sets the name of the implementing service. This is a contractual
      /// service id. The name should be constant.
      /// </summary>
      /// <value>
      /// The name.
      /// </value>
      public string Name
      {
         // Contractual service id used to look this service up. Changing it breaks callers that
         // ask for the service by name.
         get { return "ViCoreService"; }
      }

      /// <summary>
      /// Gets the default PowerCLI configuration.
      /// </summary>
      /// <returns>Returns the default PowerCLI configuration</returns>
      public PowerCLIConfigurationInterop[] GetDefaultViToolkitConfiguration()
      {
         return _configurationService.GetConfiguration();
      }

      /// <summary>
      /// Gets configuration settings for the specified scope.
      /// </summary>
      /// <param name="scope">The scope to check configuration for</param>
      /// <returns>Returns a collection of configurations</returns>
      public PowerCLIConfigurationInterop[] GetViToolkitConfiguration(ConfigurationScope scope)
      {
         return _configurationService.GetConfiguration(scope);
      }

      /// <summary>
      /// Get the proxy policy from the current setting value for DefaultWebProxy
      /// </summary>
      /// <returns>Returns null if there is an issue while trying to retrieve the policy</returns>
      private static ProxyPolicy? GetProxyPolicy()
      {
         // Any DefaultWebProxy that is a plain WebProxy counts as NoProxy, because
         // SetVIToolkitConfiguration installs an empty WebProxy for that policy. Every other proxy
         // type is reported as UseSystemProxy. This never returns null, despite the nullable
         // return type.
         ProxyPolicy? proxyPolicy = WebRequest.DefaultWebProxy is WebProxy
            ? ProxyPolicy.NoProxy as ProxyPolicy? : ProxyPolicy.UseSystemProxy as ProxyPolicy?;
         return proxyPolicy;
      }

      /// <summary>
      /// Updates the configuration for all provided non-null parameters.
      /// </summary>
      /// <param name="proxyPolicy">The proxy policy to set</param>
      /// <param name="defaultServerMode">The Default ViServer mode to set</param>
      /// <param name="participateInCEIP">If true then a user participates in customer experience improvement program</param>
      /// <param name="ceipProxyPolicy">The CEIP data transfer proxy policy</param>
      /// <param name="displayDeprecationWarnings">Flag to display or suppress deprecation warnings</param>
      /// <param name="invalidCertificateAction">The invalid certificate action to set</param>
      /// <param name="webOperationTimeoutSeconds">The web operation timeout in seconds to set.</param>
      /// <param name="scope">The scope to update the configuration</param>
      public PowerCLIConfigurationInterop[] SetVIToolkitConfiguration(ProxyPolicy? proxyPolicy, 
         DefaultVIServerMode? defaultServerMode, bool? participateInCEIP, ProxyPolicy? ceipProxyPolicy, 
         bool? displayDeprecationWarnings, BadCertificateAction? invalidCertificateAction, 
         int? webOperationTimeoutSeconds, ConfigurationScope? scope)
      {
         // Forwards with vmConsoleWindowBrowserSpecified set to false, so this overload never
         // changes the console browser setting.
         return SetVIToolkitConfiguration(proxyPolicy, defaultServerMode, participateInCEIP, ceipProxyPolicy,
                                          displayDeprecationWarnings, invalidCertificateAction,
                                          webOperationTimeoutSeconds, null, false, scope);
      }

      /// <summary>
      /// Updates the configuration for all provided non-null parameters.
      /// </summary>
      /// <param name="proxyPolicy">The proxy policy to set</param>
      /// <param name="defaultServerMode">The Default ViServer mode to set</param>
      /// <param name="participateInCEIP">If true then a user participates in customer experience improvement program</param>
      /// <param name="ceipProxyPolicy">The CEIP data transfer proxy policy</param>
      /// <param name="displayDeprecationWarnings">Flag to display or suppress deprecation warnings</param>
      /// <param name="invalidCertificateAction">The invalid certificate action to set</param>
      /// <param name="webOperationTimeoutSeconds">The web operation timeout in seconds to set.</param>
      /// <param name="vmConsoleWindowBrowser">The default browser to be used for opening the VMConsoleWindow</param>
      /// <param name="vmConsoleWindowBrowserSpecified">If the VMConsoleWindow browser is specified</param>
      /// <param name="scope">The scope to update the configuration</param>
      public PowerCLIConfigurationInterop[] SetVIToolkitConfiguration(ProxyPolicy? proxyPolicy,
          DefaultVIServerMode? defaultServerMode, bool? participateInCEIP, ProxyPolicy? ceipProxyPolicy,
          bool? displayDeprecationWarnings, BadCertificateAction? invalidCertificateAction,
          int? webOperationTimeoutSeconds,
          string vmConsoleWindowBrowser, bool vmConsoleWindowBrowserSpecified, ConfigurationScope? scope)
      {
         // A single static lock serializes configuration updates across all instances, so the
         // process-wide proxy and the static settings are never written by two callers at once.
         lock (lockObject)
         {
            // Single and Multiple both clear the prompt flag in every chosen scope, so choosing a
            // mode explicitly also stops the prompt about allowing multiple connections.
            if (defaultServerMode.HasValue)
            {
               if (defaultServerMode == DefaultVIServerMode.Single)
               {

                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
                  {
                     SettingsManager.AllowMultipleServerConnections = false;
                     SettingsManager.PromptForAllowingMultipleServerConnections = false;
                  }

                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
                  {
                     SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.AllowMultipleConnections.ToString(), false);
                     SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.PromptShown.ToString(), false);
                  }

                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
                  {
                     SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.AllowMultipleConnections.ToString(), false);
                     SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.PromptShown.ToString(), false);
                  }
               }
               else
               {
                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
                  {
                     SettingsManager.AllowMultipleServerConnections = true;
                     SettingsManager.PromptForAllowingMultipleServerConnections = false;
                  }

                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
                  {
                     SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.AllowMultipleConnections.ToString(), true);
                     SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.PromptShown.ToString(), false);
                  }

                  if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
                  {
                     SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.AllowMultipleConnections.ToString(), true);
                     SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.PromptShown.ToString(), false);
                  }
               }
            }
            // Unlike the other settings, the proxy policy changes the process-wide
            // WebRequest.DefaultWebProxy whatever scope is given. The scope only decides where the
            // policy value is recorded.
            if (proxyPolicy.HasValue)
            {
               // Captured at most once per process because the field is static, so every instance
               // of this service shares the same saved system proxy.
               if (s_systemProxy == null)
               {
                  s_systemProxy = System.Net.WebRequest.DefaultWebProxy;
               }
               // s_systemProxy is captured only once, before the first override, so a later switch
               // back to UseSystemProxy restores the original system proxy and not a WebProxy set
               // by an earlier call. NoProxy installs an empty WebProxy, which is also what
               // GetProxyPolicy reads as NoProxy.
               WebRequest.DefaultWebProxy = proxyPolicy == ProxyPolicy.UseSystemProxy ? s_systemProxy : new WebProxy();

               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.WebRequestDefaultProxyPolicy = proxyPolicy.Value;
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.ProxyPolicy.ToString(),
                                                          proxyPolicy.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.ProxyPolicy.ToString(),
                                                              proxyPolicy.Value);
               }
            }
            if (participateInCEIP.HasValue)
            {
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.SessionSettings.AddSetting(SettingsManager.SettingName.ParticipateInCEIP.ToString(),
                                                             participateInCEIP.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.ParticipateInCEIP.ToString(),
                                                          participateInCEIP.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.ParticipateInCEIP.ToString(),
                                                              participateInCEIP.Value);
               }
            }
            if (ceipProxyPolicy.HasValue)
            {
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.CEIPDataTransferProxyPolicy = ceipProxyPolicy.Value;
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.CEIPDataTransferProxyPolicy.ToString(),
                                                          ceipProxyPolicy.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.CEIPDataTransferProxyPolicy.ToString(),
                                                              ceipProxyPolicy.Value);
               }
            }
            if (displayDeprecationWarnings.HasValue)
            {
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.DisplayObsoleteWarnings = displayDeprecationWarnings.Value;
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.DisplayObsoleteWarnings.ToString(),
                                                          displayDeprecationWarnings.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.DisplayObsoleteWarnings.ToString(),
                                                              displayDeprecationWarnings.Value);
               }
            }
            if (invalidCertificateAction.HasValue)
            {
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.InvalidCertificateAction = invalidCertificateAction.Value;
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.InvalidCertificateAction.ToString(),
                                                          invalidCertificateAction.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.InvalidCertificateAction.ToString(),
                                                              invalidCertificateAction.Value);
               }
            }
            if (webOperationTimeoutSeconds.HasValue)
            {
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
               {
                  SettingsManager.WebOperationTimeoutSeconds = webOperationTimeoutSeconds.Value;
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
               {
                  SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.WebOperationTimeoutSeconds.ToString(),
                                                          webOperationTimeoutSeconds.Value);
               }
               if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
               {
                  SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.WebOperationTimeoutSeconds.ToString(),
                                                              webOperationTimeoutSeconds.Value);
               }
            }
            // A separate flag is needed because null is a valid browser value, so null cannot mean
            // "leave unchanged" here as it does for the nullable settings.
            if (vmConsoleWindowBrowserSpecified)
            {
               SetVMConsoleWindowBrowserSetting(vmConsoleWindowBrowser, scope);
            }
            // The User and AllUsers stores are written to disk only here, once, after every
            // requested setting has been added. Settings added for a scope without its flag are
            // not saved by this call. Session settings need no save.
            if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
            {
               SettingsManager.UserSettings.Save();
            }
            if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
            {
               SettingsManager.AllUsersSettings.Save();
            }
         }
         // The result is read after the lock is released and covers every scope, not only the one
         // just updated.
         return GetDefaultViToolkitConfiguration();
      }

      /// <summary>
      /// Writes the browser value, which may be null, to each scope flagged in scope. The caller
      /// saves the persistent stores afterwards.
      /// </summary>
      private void SetVMConsoleWindowBrowserSetting(string vmConsoleWindowBrowser, ConfigurationScope? scope)
      {
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.Session))
         {
            SettingsManager.VMConsoleWindowBrowser = vmConsoleWindowBrowser;
         }
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.User))
         {
            SettingsManager.UserSettings.AddSetting(SettingsManager.SettingName.VMConsoleWindowBrowser.ToString(),
                                                    vmConsoleWindowBrowser);
         }
         if (SettingsScope.IsFlagSpecified(scope, ConfigurationScope.AllUsers))
         {
            SettingsManager.AllUsersSettings.AddSetting(SettingsManager.SettingName.VMConsoleWindowBrowser.ToString(),
                                                        vmConsoleWindowBrowser);
         }
      }

      /// <summary>
      /// Gets a PowerCLIVersion instance representing the installed PowerCLI version
      /// </summary>
      /// <param name="snapinAssembly">The snapin Assembly to create the PowerCLIVersion for.</param>
      /// <returns>Returns a PowerCLIVersion instance containing information about the installed version.</returns>
      public PowerCLIVersionInterop GetViToolkitVersion(Assembly snapinAssembly)
      {
         string buildNumber = "";
         // The registry version is preferred over the assembly version. The assembly is used only
         // when the registry has no parseable version.
         Version version = TryGetPowerCLIVersionFromRegistry(out buildNumber);
         if (version == null)
         {
            version = snapinAssembly.GetName().Version;
         }
         string copyright = string.Empty;
         string company = string.Empty;
         object[] customAttributes = snapinAssembly.GetCustomAttributes(true);
         foreach (object attribute in customAttributes)
         {
            if (attribute is AssemblyCopyrightAttribute)
            {
               copyright = ((AssemblyCopyrightAttribute)attribute).Copyright;
            }
            else if (attribute is AssemblyCompanyAttribute)
            {
               company = ((AssemblyCompanyAttribute)attribute).Company;
            }
         }
         int build;
         // A build number that is present but not numeric makes TryParse set build to 0. It does
         // not fall back to the hard-coded value below.
         if (!String.IsNullOrEmpty(buildNumber))
         {
            Int32.TryParse(buildNumber, out build);
         }
         else
         {
            // Hard-coded fallback used only when the registry supplies no build number at all.
            Int32.TryParse("3205541", out build);
         }
         // Fixed at 3, the value the inline note marks as Release, so the display string always
         // says Release 3.
         int release = 3; //1 - Alpha, 2 - Beta, 3 - Release
         // For version 6.5, release 3 and build 3205541 this gives "EvteTo vSphere PowerCLI 6.5
         // Release 3 build 3205541".
         string displayVersion =
             string.Format("EvteTo vSphere PowerCLI {0}.{1} Release {2} build {3}",
                           version.Major,
                           version.Minor,
                           release,
                           build);
         // The third and fourth arguments differ in source: build comes from the registry or the
         // fallback, while version.Build is the third part of the version number.
         return new PowerCLIVersionImpl(version.Major,
                                        version.Minor,
                                        build,
                                        version.Build,
                                        copyright,
                                        company,
                                        displayVersion,
                                        CoreServiceFactory.CoreService.GetSnapinVersionList().ToArray());
      }

      /// <summary>
      /// Tries to get the PowerCLI version installed. It first look in the WOW6432node
      /// registry key because the check for the dll's is ran in 32bit mode. If the registry
      /// key is null then it tries to get the version from the non WOW6432node hive
      /// </summary>
      /// <returns>Returns null if the version cannot be found in the registry</returns>
      private static Version TryGetPowerCLIVersionFromRegistry(out string buildNumber)
      {
         Version result = null;
         object versionString = null;
         buildNumber = null;
         try
         {
            versionString = Registry.GetValue(string.Format(POWERCLI_REGISTRY_KEY, "vSphere PowerCLI"),
                                              POWERCLI_VERSION_REGISTRY_VALUE,
                                              null);
         }
         catch (Exception)
         {
            versionString = null;
         }

         if (versionString == null)
         {
            try
            {
               versionString = Registry.GetValue(string.Format(POWERCLI_64_REGISTRY_KEY, "vSphere PowerCLI"),
                                                 POWERCLI_VERSION_REGISTRY_VALUE,
                                                 null);
            }
            catch (Exception)
            {
               versionString = null;
            }
            try
            {
               // The cast throws InvalidCastException if the value is not a string, and the catch
               // below turns that into a null build number.
               buildNumber = (string) Registry.GetValue(string.Format(POWERCLI_64_REGISTRY_KEY, "vSphere PowerCLI"),
                                                        POWERCLI_BUILD_REGISTRY_VALUE,
                                                        null);
            }
            catch (Exception)
            {
               buildNumber = null;
            }
         }
         else
         {
            try
            {
               buildNumber = (string) Registry.GetValue(string.Format(POWERCLI_REGISTRY_KEY, "vSphere PowerCLI"),
                                                        POWERCLI_BUILD_REGISTRY_VALUE,
                                                        null);
            }
            catch (Exception)
            {
               buildNumber = null;
            }
         }

         // This check is reached with a null versionString when neither key has the value, and the
         // method then returns null.
         if (versionString != null)
         {
            try
            {
               result = new Version(versionString.ToString());
            }
            catch (Exception)
            {
               result = null;
            }
         }
         return result;
      }

      #region DiagnosticService

      /// <summary>
      /// Static, so every instance of this service replaces it when constructed and all instances
      /// then return the one most recently created.
      /// </summary>
      private static DiagnosticServiceImpl _diagnosticService;

      public DiagnosticService DiagnosticService
      {
         [DebuggerStepThrough]
         get { return _diagnosticService; }
      }

      #endregion

      #region ServerCertificateManagement

      /// <summary>
      /// Creates and returns a IViServerCertificateValidationManager instance
      /// </summary>
      /// <returns>Returns a ServerCertificateValidationManager instance</returns>
      public IViServerCertificateValidationManager GetServerCertificateValidationManager(InvalidCertificatePromptCallback invalidCertificatePromptCallback, int waitTimeoutMs)
      {
         // Each call builds a new mediator with the given wait timeout in milliseconds, so
         // managers created here share no prompt state.
         return new ServerCertificateValidationManager(invalidCertificatePromptCallback, new EvteTo.VimAutomation.ViCore.Util10.Certificate.InvalidCertificateMediator(waitTimeoutMs));
      }

      /// <summary>
      /// Creates and returns a IViServerCertificateValidationManager instance
      /// </summary>
      /// <returns>Returns a ServerCertificateValidationManager instance</returns>
      public IViServerCertificateValidationManager GetServerCertificateValidationManager(InvalidCertificatePromptCallback invalidCertificatePromptCallback, EvteTo.VimAutomation.ViCore.Interop.V1.Certificate.IInvalidCertificateMediator mediator)
      {
         return new ServerCertificateValidationManager(invalidCertificatePromptCallback, mediator);
      }
      #endregion

      public ViCoreObjectInteropCoreServiceProvider ViCoreObjectInteropCoreServiceProvider
      {
         // Reads through to the component singleton on each access and keeps no copy.
         get { return ViCoreComponentImpl.Instance.ObjectInteropProvider; }
      }

      #region SrmComponent

      /// <summary>
      /// Returns a component for interacting with SRM.
      /// </summary>
      private readonly SrmComponentImpl _srmComponent = new SrmComponentImpl();
      public SrmComponent SrmComponent
      {
         [DebuggerStepThrough]
         get { return _srmComponent; }
      }

      #endregion

      #region ClientServices
      /// <summary>
      /// Looks up the service registered for this client and interop type, comparing both by
      /// reference. It throws IndexOutOfRangeException when nothing matches, or when the stored
      /// instance is null.
      /// </summary>
      public object GetClientService(VIAutomation client, Type serviceInteropType)
      {
         object result = null;

         lock (_clientServiceAssociationList)
         {
            // No break is needed, because RegisterClientService rejects a second entry for the
            // same client and type pair.
            foreach (ClientServiceAssociation assoc in _clientServiceAssociationList)
            {
               if (assoc.Client == client && assoc.ServiceInteropType == serviceInteropType)
               {
                  result = assoc.ServiceInstance;
               }
            }
            if (result == null) throw new IndexOutOfRangeException();
         }
         return result;
      }

      /// <summary>
      /// Rejects a second registration for the same client and interop type with ArgumentException,
      /// so each pair holds at most one service instance.
      /// </summary>
      public void RegisterClientService(VIAutomation client, Type serviceInteropType, object serviceInstance)
      {
         lock (_clientServiceAssociationList)
         {
            foreach (ClientServiceAssociation assoc in _clientServiceAssociationList)
            {
               if (assoc.Client == client && assoc.ServiceInteropType == serviceInteropType) throw new ArgumentException();
            }
            ClientServiceAssociation newAssoc = new ClientServiceAssociation();
            newAssoc.Client = client;
            newAssoc.ServiceInteropType = serviceInteropType;
            newAssoc.ServiceInstance = serviceInstance;
            _clientServiceAssociationList.Add(newAssoc);
         }
      }

      /// <summary>
      /// Removes the entry only if the given instance is the one registered. A different instance
      /// throws ArgumentException and leaves the entry in place. A missing pair throws
      /// IndexOutOfRangeException.
      /// </summary>
      public void UnregisterClientService(VIAutomation client, Type serviceInteropType, object serviceInstance)
      {
         bool unregistered = false;
         lock (_clientServiceAssociationList)
         {
            for (int i = 0; i < _clientServiceAssociationList.Count; i++)
            {
               if (_clientServiceAssociationList[i].Client == client && _clientServiceAssociationList[i].ServiceInteropType == serviceInteropType)
               {
                  if (_clientServiceAssociationList[i].ServiceInstance != serviceInstance) throw new ArgumentException();

                  // Removing while indexing is fine here because the loop exits right away.
                  _clientServiceAssociationList.RemoveAt(i);
                  unregistered = true;
                  break;
               }
            }
         }

         if (!unregistered) throw new IndexOutOfRangeException();
      }

      #endregion
      #region OSCustomization

      #region OSCustomizationSpecInterop

      /// <summary>
      /// Creates an OSCustomizationSpecInterop that is a copy of the parameter but with a new name.
      /// </summary>
      /// <param name="spec">
      /// The OSCustomizationSpecInterop. Not a null reference.
      /// </param>
      /// <param name="name">
      /// The name of the new OSCustomizationSpecInterop.
      /// </param>
      /// <param name="specType">
      /// The OSCustomizationSpecType of the new OSCustomizationSpecInterop. Not a null reference.
      /// </param>
      /// <param name="client">
      /// The client. Not null reference.
      /// </param>
      /// <returns>
      /// Returns the cloned OSCustomizationSpecInterop.
      /// </returns>
      public OSCustomizationSpecInterop CloneCustomizationSpec(
         OSCustomizationSpecInterop spec, string name, OSCustomizationSpecType specType, VIAutomation client)
      {
         return VmGuestServiceImpl.CloneOSCustomizationSpec(spec, name, specType, client);
      }

      /// <summary>
      /// Deletes the parameter from the spec manager.
      /// </summary>
      /// <param name="spec">
      /// The spec. Not a null reference.
      /// </param>
      /// <returns>
      /// Returns the task that deletes the spec.
      /// </returns>
      public TaskInterop RemoveCustomizationSpec(OSCustomizationSpecInterop spec)
      {
         // Non-persistent specs live only in the client-side registry. They are removed immediately,
         // and null is returned because no server task exists. Other specs are removed through the
         // guest service of their client, which returns a task.
         TaskInterop task;
         // The casts throw InvalidCastException if spec is not also an OSCustomizationSpec and a
         // VIObject.
         if (((OSCustomizationSpec)spec).Type == OSCustomizationSpecType.NonPersistent)
         {
            // The registry is keyed by spec name, so a non-persistent spec whose name is not present
            // is reported as a client-side InvalidArgument error that carries that name.
            if (ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.ContainsKey(((VIObject)spec).Name))
            {
               ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.Remove(((VIObject)spec).Name);
            }
            else
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_ViCoreServiceImpl_RemoveCustomizationSpec_ObjectDoesNotExist",
                  Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(ViError),
                  ResourceHelper.ResourceService, null, new object[] { ((VIObject)spec).Name });
            }
            task = null;
         }
         else
         {
            task = VmGuestServiceImpl.RemoveCustomizationSpec(
            ((VIObject)spec).Name,
            ((OSCustomizationSpec)spec).Type,
            ((VIObjectCoreInterop)spec).Client);
         }
         return task;
      }

      #endregion

      #region OSCustomizationNicMapping

      /// <summary>
      /// Gets the OSCustomizationNicMapping objects for a certain OSCustomizationSpec object.
      /// </summary>
      /// <param name="spec">
      /// The OSCustomizationSpec. Not a null reference.
      /// </param>
      /// <returns>
      /// Returns an array of OSCustomizationNicMappingInterop objects.
      /// </returns>
      public OSCustomizationNicMapping[] GetOSCustomizationNicMapping(OSCustomizationSpecInterop spec)
      {
         OSCustomizationNicMapping[] nicMappingImplArray;
         // Non-persistent specs are read from the client-side copy without contacting a server. Other
         // specs are asked of the guest service of their own client.
         if (((OSCustomizationSpec)spec).Type == OSCustomizationSpecType.NonPersistent)
         {
            nicMappingImplArray = VmGuestServiceImpl.GetOSCustomizationNicMappingFromClientSideSpec(spec);
         }
         else
         {
            nicMappingImplArray = ((VIObjectCoreInterop)spec).Client.VmGuestService.GetOSCustomizationNicMapping(spec);
         }
         return nicMappingImplArray;
      }

      /// <summary>
      /// Creates a new OSCustomizationNicMapping interop object.
      /// </summary>
      /// <param name="spec">
      /// The parent OSCustomizationSpec. Not a null reference.
      /// </param>
      /// <param name="mac">
      /// MAC address. If its first four characters are 'auto', 'manu' or 'vlx_' then they are trimmed off.
      /// </param>
      /// <param name="position">
      /// Network adapter position. Can have any positive value.
      /// </param>
      /// <param name="ipConfiguration">
      /// OSCustomizationNicMappingInteropIPMode. Not a null reference.
      /// </param>
      /// <param name="vcApplicationArgument">
      /// Used for UseVirtualCenterInteropString.
      /// </param>
      /// <param name="ipAddress">
      /// Used for UseStaticIpInteropString. 
      /// </param>
      /// <param name="subnetMask">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="defaultGateway">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="alternateGateway">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="dnsServer">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="wins">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <returns>
      /// Returns the created OSCustomizationNicMappingInterop object.
      /// </returns>
      public OSCustomizationNicMapping NewOSCustomizationNicMapping(
         OSCustomizationSpecInterop spec, string mac, int? position, OSCustomizationIPMode ipConfiguration,
         string vcApplicationArgument, string ipAddress, string subnetMask, string defaultGateway, string alternateGateway,
         string[] dnsServer, string[] wins)
      {
         return VmGuestServiceImpl.CreateOSCustomizationNicMapping(spec, mac, position, ipConfiguration, vcApplicationArgument,
                                                           ipAddress, subnetMask, defaultGateway, alternateGateway, dnsServer, wins);
      }

      /// <summary>
      /// Sets properties on existing OSCustomizationNicMapping object.
      /// </summary>
      /// <param name="mapping">
      /// The OSCustomizationNicMappingInterop object. Not a null reference.
      /// </param>
      /// <param name="networkAdapterMac">
      /// MAC address. If its first four characters are 'auto', 'manu' or 'vlx_' then they are trimmed off.
      /// </param>
      /// <param name="position">
      /// Network adapter position. Can have any positive value.
      /// </param>
      /// <param name="ipConfiguration">
      /// OSCustomizationNicMappingInteropIPMode.
      /// </param>
      /// <param name="vcApplicationArgument">
      /// Used for UseVirtualCenterInteropString.
      /// </param>
      /// <param name="ipAddress">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="subnetMask">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="defaultGateway">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="alternateGateway">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="dnsServer">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <param name="wins">
      /// Used for UseStaticIpInteropString.
      /// </param>
      /// <returns>
      /// Returns OSCustomizationNicMapping or PersistentOSCustomizationNicMapping object.
      /// </returns>
      public OSCustomizationNicMapping SetOSCustomizationNicMapping(
         OSCustomizationNicMapping mapping, string networkAdapterMac, int? position, OSCustomizationIPMode? ipConfiguration,
         string vcApplicationArgument, string ipAddress, string subnetMask, string defaultGateway, string alternateGateway,
         string[] dnsServer, string[] wins)
      {
               return VmGuestServiceImpl.ModifyOSCustomizationNicMapping(
               mapping, networkAdapterMac, position, ipConfiguration,
               vcApplicationArgument, ipAddress, subnetMask,
               defaultGateway, alternateGateway, dnsServer,
               wins);
      }

      /// <summary>
      /// Removes an OSCustomizationNicMappingInterop object.
      /// </summary>
      /// <param name="mapping">
      /// An OSCustomizationNicMappingInterop. Not a null reference.
      /// </param>
      public void RemoveOSCustomizationNicMapping(OSCustomizationNicMapping mapping)
      {
         VmGuestServiceImpl.DeleteOSCustomizationNicMapping(mapping);
         return;
      }

      #endregion

      #region OSCustomizationSpec

      /// <summary>
      /// Gets OSCustomizationSpecInterop objects.
      /// </summary>
      /// <param name="idList">
      /// A list of IDs to search for.
      /// </param>
      /// <param name="nameList">
      /// A list of names to search for.
      /// </param>
      /// <param name="osCustomizationSpecType">
      /// The type of OSCustomizationSpec.
      /// </param>
      /// <param name="client">
      /// VIAutomationClient.
      /// </param>
      /// <returns>
      /// Returns a list of OSCustomizationSpecInterop objects.
      /// </returns>
      public List<OSCustomizationSpecInterop> GetOSCustomizationSpec(
         string[] idList, string[] nameList, OSCustomizationSpecType? osCustomizationSpecType, VIAutomation client)
      {
         return VmGuestServiceImpl.GetOSCustomizationSpec(idList, nameList, osCustomizationSpecType, client);
      }

      /// <summary>
      /// Sets properties to an existing OSCustomizationSpec object.
      /// </summary>
      /// <param name="id">
      /// ID of the OSCustomizationSpec object.
      /// </param>
      /// <param name="name">
      /// name of the OSCustomizationSpec object.
      /// </param>
      /// <param name="type">
      /// OSCustomizationSpecType.
      /// </param>
      /// <param name="adminPassword">
      /// the administrator password for the new virtual machine.
      /// </param>
      /// <param name="autoLogonCount">
      /// The AutoLogOn setting. This indicates the number of times to automatically log on as the local administrator.
      /// </param>
      /// <param name="changeSid">
      /// Whether or not the SID of the echo machine should be changed
      /// </param>
      /// <param name="deleteAccounts">
      /// true - removes existing accounts, false - keep the existing accounts untouched
      /// </param>
      /// <param name="description">
      /// Spec description
      /// </param>
      /// <param name="dnsServer">
      /// DNS servers necessary for the network setting. Not a null reference.
      /// </param>
      /// <param name="dnsSuffix">
      /// DNS suffix servers necessary for the network setting. Not a null reference.
      /// </param>
      /// <param name="domain">
      /// Domain where the newly deployed virtual machine is registered for networking settings.
      /// </param>
      /// <param name="domainAdminUsername">
      /// The domain administrator user name if the machine specified by the Name parameter is registered to a domain.
      /// </param>
      /// <param name="domainAdminPassword">
      /// The domain administrator password if the machine specified by the Name parameter is registered to a domain.
      /// </param>
      /// <param name="fullName">
      /// The Windows user's full name.
      /// </param>
      /// <param name="guiRunOnce">
      /// OPTIONAL An array whose elements contain commands that are executed when an administrator logs in.
      /// You can use this parameter to run programs that need administrator privileges. The commands are 
      /// run after any autologon has occurred.
      /// </param>
      /// <param name="namingPrefix">
      /// This string is put at the start of the new machine name that is created when the spec is used to 
      /// deploy a machine.
      /// </param>
      /// <param name="namingScheme">
      /// NamingScheme
      /// </param>
      /// <param name="orgName">
      /// OPTIONAL The organization's name.
      /// </param>
      /// <param name="osType">
      /// OSType
      /// </param>
      /// <param name="productKey">
      /// OPTIONAL The product key for the guest operating system when adding a new virtual machine.
      /// </param>
      /// <param name="timeZone">
      /// The time zone of the guest operating system. For numerical values, refer to
      /// http://msdn.microsoft.com/en-us/library/ms912391.aspx
      /// Not a null reference.
      /// </param>
      /// <param name="workgroup">
      /// The PC workgroup to which the machine should be added (used when the machine being deployed is
      /// not joining a domain to the network).
      /// </param>
      /// <param name="uid">
      /// Uid.
      /// </param>
      /// <param name="licenseMode">
      /// Server license mode
      /// </param>
      /// <param name="licenseMaxConnections">
      /// Maximum number of connections. Can be an integer greater than zero.
      /// </param>
      /// <param name="client">
      /// VIAutomationClient.
      /// </param>
      /// <returns>
      /// Retuns an OSCustomizationSpecInterop object.
      /// </returns>
      public OSCustomizationSpecInterop SetCustomizationSpec(
         string id, string name, OSCustomizationSpecType? type, string adminPassword, int? autoLogonCount,
         bool? changeSid, bool? deleteAccounts, string description, string[] dnsServer, string[] dnsSuffix, string domain,
         string domainAdminUsername, string domainAdminPassword, string fullName, string[] guiRunOnce, string namingPrefix,
         NamingScheme? namingScheme, string orgName, OSType? osType, string productKey, string timeZone, string workgroup,
         string uid, LicenseMode? licenseMode, int? licenseMaxConnections, VIAutomation client)
      {
         return VmGuestServiceImpl.SetCustomizationSpec(
            id, name, type, adminPassword, autoLogonCount, changeSid, deleteAccounts, description, dnsServer, dnsSuffix,
            domain, domainAdminUsername, domainAdminPassword, fullName, guiRunOnce, namingPrefix, namingScheme, orgName,
            osType, productKey, timeZone, workgroup, uid, licenseMode, licenseMaxConnections, client);
      }

      /// <summary>
      /// Create a new OSCustomizationSpec. It can be either Persistent or NonPersistent.
      /// </summary>
      /// <param name="adminPassword">
      /// The administrator password for the new virtual machine.
      /// </param>
      /// <param name="autoLogonCount">
      /// The AutoLogOn setting. This indicates the number of times to automatically log on as the local administrator.
      /// </param>
      /// <param name="changeSid">
      /// Whether or not the SID of the echo machine should be changed
      /// </param>
      /// <param name="deleteAccounts">
      /// True  - removes existing accounts, false - keep the existing accounts untouched
      /// </param>
      /// <param name="description">
      /// Client-side spec description
      /// </param>
      /// <param name="dnsServer">
      /// DNS servers necessary for the network setting. Not a null reference.
      /// </param>
      /// <param name="dnsSuffix">
      /// DNS suffix servers necessary for the network setting. Not a null reference.
      /// </param>
      /// <param name="domain">
      /// Domain where the newly deployed virtual machine is registered for networking settings.
      /// </param>
      /// <param name="domainAdminUsername">
      /// The domain administrator user name if the machine specified by the Name parameter is registered to a domain.
      /// </param>
      /// <param name="domainAdminPassword">
      /// The domain administrator password if the machine specified by the Name parameter is registered to a domain.
      /// </param>
      /// <param name="fullName">
      /// The Windows user's full name.
      /// </param>
      /// <param name="guiRunOnce">
      /// OPTIONAL An array whose elements contain commands that are executed when an administrator logs in.
      /// You can use this parameter to run programs that need administrator privileges. The commands are 
      /// run after any autologon has occurred.
      /// </param>
      /// <param name="name">
      /// Client-side spec name
      /// </param>
      /// <param name="namingPrefix">
      /// This string is put at the start of the new machine name that is created when the spec is used to 
      /// deploy a machine.
      /// </param>
      /// <param name="namingScheme">
      /// NamingScheme
      /// </param>
      /// <param name="orgName">
      /// The organization's name.
      /// </param>
      /// <param name="osType">
      /// OSType
      /// </param>
      /// <param name="productKey">
      /// OPTIONAL The product key for the guest operating system when adding a new virtual machine.
      /// </param>
      /// <param name="timeZone">
      /// The time zone of the guest operating system. For numerical values, refer to
      /// http://msdn.microsoft.com/en-us/library/ms912391.aspx
      /// Not a null reference.
      /// </param>
      /// <param name="workgroup">
      /// The PC workgroup to which the machine should be added (used when the machine being deployed is
      /// not joining a domain to the network).
      /// </param>
      /// <param name="licenseMode">
      /// License mode for the vm. Only OSType : Windows is supported.
      /// </param> 
      /// <param name="licenseMaxConnections">
      /// Maximum number of connections. Can be an integer greater than zero.
      /// </param>
      /// <param name="type">
      /// OSCustomizationSpecType
      /// </param>
      /// <param name="client">
      /// VIAutomationClient.
      /// </param>
      /// <returns>
      /// Returns an OSCustomizationSpecInterop.
      /// </returns>
      public OSCustomizationSpecInterop NewCustomizationSpec(
         string adminPassword, int? autoLogonCount, bool changeSid, bool deleteAccounts, string description, string[] dnsServer,
         string[] dnsSuffix, string domain, string domainAdminUsername, string domainAdminPassword, string fullName,
         string[] guiRunOnce, string name, string namingPrefix, NamingScheme? namingScheme, string orgName, OSType? osType,
         string productKey, string timeZone, string workgroup, LicenseMode? licenseMode, int? licenseMaxConnections,
         OSCustomizationSpecType? type, VIAutomation client)
      {
         // The two literal true arguments and the trailing null, false and null are fixed here, so
         // callers of this method can never set them. changeSid and deleteAccounts are
         // non-nullable here, unlike in SetCustomizationSpec, so a value is always passed on.
         return VmGuestServiceImpl.NewCustomizationSpec(
            adminPassword, true, autoLogonCount, changeSid, deleteAccounts, description, dnsServer, dnsSuffix, domain,
            domainAdminUsername, domainAdminPassword, true, fullName, guiRunOnce, name, namingPrefix, namingScheme, orgName,
            osType, productKey, timeZone, workgroup, licenseMode, licenseMaxConnections, type, null, false, null, client);
      }

      /// <summary>
      /// Deletes an OSCustomizationSpecInterop.
      /// </summary>
      /// <param name="name">
      /// The name of the OSCustomizationSpec.
      /// </param>
      /// <param name="type">
      /// The OSCustomizationSpecType of the OSCustomizationSpec.
      /// </param>
      /// <param name="client">
      /// VIAutomationClient.
      /// </param>
      /// <returns>
      /// Returns the task that deletes the spec.
      /// </returns>
      public TaskInterop RemoveCustomizationSpec(string name, OSCustomizationSpecType? type, VIAutomation client)
      {
         return VmGuestServiceImpl.RemoveCustomizationSpec(name, type, client);
      }

      #endregion

      #endregion

      #region VIProperty

      public VIProperty CreateVIProperty(string name, string retrievingType, string declaringType, string value)
      {
         return new VIPropertyImpl(name, retrievingType, declaringType, value);
      }

      #endregion
      #region VMConsoleWindow
      /// <summary>
      /// Connect to a Remote Console Virtual Machine.
      /// </summary>
      /// <param name="remoteConsoleVm">
      /// The remoteConsoleVm. Not a null reference.
      /// </param>
      /// <param name="fullScreen">
      /// True - show console window fullscreen, false - open console not fullscreen
      /// </param>
      /// <remarks>
      /// This does block the runspace. Use the VMConsoleWindowContainer to put an instance of this class on its own thread
      /// for parallel script execution.
      /// </remarks>
      public void OpenRemoteConsole(RemoteConsoleVMInterop remoteConsoleVm, bool fullScreen)
      {
         _vmConsoleWindowService.OpenRemoteConsole(remoteConsoleVm, fullScreen);
      }

      /// <summary>
      /// Construct the Remote Console Url
      /// </summary>
      /// <param name="remoteConsoleVm">
      /// The remoteConsoleVm. Not a null reference.
      /// </param>
      /// <param name="fullScreen">
      /// True - show console window fullscreen, false - open console not fullscreen
      /// </param>
      public string OpenRemoteConsoleUrlOnly(RemoteConsoleVMInterop remoteConsoleVm, bool fullScreen)
      {
         return _vmConsoleWindowService.OpenRemoteConsoleUrlOnly(remoteConsoleVm, fullScreen);
      }
      #endregion
   }
}
