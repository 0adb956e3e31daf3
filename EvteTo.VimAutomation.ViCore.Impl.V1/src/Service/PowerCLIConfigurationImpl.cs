/*
 * Holds one scope's settings as a snapshot. Every value is set once in the constructor, and the
 * private setters are used nowhere else in the class, so an instance never changes after it is
 * built.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The module settings of one scope; a null value means the scope does not set it.
   /// </summary>
   public class PowerCLIConfigurationImpl : PowerCLIConfigurationInterop
   {
      /// <summary>
      /// Arguments are stored exactly as given, with no checks or defaults, so whatever the caller
      /// passes, including null, is what the properties report.
      /// </summary>
      public PowerCLIConfigurationImpl(ProxyPolicy? proxyPolicy, DefaultVIServerMode? defaultVIServerMode, bool? participateInCEIP,
         ProxyPolicy? ceipDataTransferProxyPolicy, bool? displayDeprecationWarnings, BadCertificateAction? invalidCertificateAction,
         int? webOperationTimeoutSeconds, string vmConsoleWindowBrowser, ConfigurationScope? scope)
      {
         ProxyPolicy = proxyPolicy;
         DefaultVIServerMode = defaultVIServerMode;
         ParticipateInCEIP = participateInCEIP;
         CEIPDataTransferProxyPolicy = ceipDataTransferProxyPolicy;
         DisplayDeprecationWarnings = displayDeprecationWarnings;
         InvalidCertificateAction = invalidCertificateAction;
         WebOperationTimeoutSeconds = webOperationTimeoutSeconds;
         VMConsoleWindowBrowser = vmConsoleWindowBrowser;
         Scope = scope;
      }

      public ProxyPolicy? ProxyPolicy { get; private set; }

      public DefaultVIServerMode? DefaultVIServerMode { get; private set; }

      public bool? ParticipateInCEIP { get; private set; }

      public ProxyPolicy? CEIPDataTransferProxyPolicy { get; private set; }

      public bool? DisplayDeprecationWarnings { get; private set; }

      public BadCertificateAction? InvalidCertificateAction { get; private set; }

      /// <summary>
      /// Seconds, kept as given; zero or a negative count is not rejected here.
      /// </summary>
      public int? WebOperationTimeoutSeconds { get; private set; }

      public string VMConsoleWindowBrowser { get; private set; }

      /// <summary>
      /// Nullable like the settings, so a snapshot need not name the scope it describes.
      /// </summary>
      public ConfigurationScope? Scope { get; private set; }
   }
}
