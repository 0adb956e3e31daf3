using System;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// The session a client is logged in with.
   /// </summary>
   public interface UserSession
   {
      string Key { get; }

      string UserName { get; }

      string FullName { get; }

      DateTime LoginTime { get; }

      DateTime LastActiveTime { get; }

      string Locale { get; }

      string MessageLocale { get; }

      /// <summary>
      /// The SOAP session key a new connection can reuse the session with.
      /// </summary>
      string SoapSessionKey { get; }
   }

   /// <summary>
   /// An extension registered on the server.
   /// </summary>
   public class VimExtension
   {
      public string Key { get; set; }

      public string Version { get; set; }

      public VimExtensionServerInfo[] Server { get; set; }
   }

   /// <summary>
   /// A server an extension can be reached at.
   /// </summary>
   public class VimExtensionServerInfo
   {
      public string Url { get; set; }

      public string Type { get; set; }
   }

   /// <summary>
   /// The module settings of one scope. A null value means the scope does not set it.
   /// </summary>
   public interface PowerCLIConfigurationInterop
   {
      ProxyPolicy? ProxyPolicy { get; }

      DefaultVIServerMode? DefaultVIServerMode { get; }

      bool? ParticipateInCEIP { get; }

      ProxyPolicy? CEIPDataTransferProxyPolicy { get; }

      bool? DisplayDeprecationWarnings { get; }

      BadCertificateAction? InvalidCertificateAction { get; }

      int? WebOperationTimeoutSeconds { get; }

      string VMConsoleWindowBrowser { get; }

      ConfigurationScope? Scope { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization
{
   public interface OSCustomizationSpecInterop : VIObjectInterop, OSCustomizationSpec
   {
      new string Name { get; }

      bool ChangeSid { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Srm
{
   /// <summary>
   /// Finds the site recovery servers linked to a VI server.
   /// </summary>
   public interface RelatedSrmService
   {
      bool IsAssociatedWithSrm(string host, int port, string userName);
   }

   /// <summary>
   /// The site recovery part of the ViCore component.
   /// </summary>
   public interface SrmComponent
   {
      RelatedSrmService GetRelatedSrmService(VIAutomation client);
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Task
{
   /// <summary>
   /// A task of a VI server.
   /// </summary>
   public interface TaskInterop : EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop
   {
   }

   /// <summary>
   /// A task run on the client side.
   /// </summary>
   public interface ClientSideTaskInterop : TaskInterop, EvteTo.VimAutomation.Sdk.Interop.V1.Task.ClientSideTask
   {
   }
}
