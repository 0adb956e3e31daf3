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
   public interface VimExtension
   {
      /// <summary>
      /// The servers the extension can be reached at.
      /// </summary>
      VimExtensionServerInfo[] ServersInfo { get; }
   }

   /// <summary>
   /// A server an extension can be reached at.
   /// </summary>
   public interface VimExtensionServerInfo
   {
      /// <summary>
      /// The URL of the server; several URLs are separated by '|'.
      /// </summary>
      string Url { get; }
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

   /// <summary>
   /// The version of the installed module, as the ViCore service reports it.
   /// </summary>
   public interface PowerCLIVersionInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization
{
   public interface OSCustomizationSpecInterop : VIObjectInterop, OSCustomizationSpec
   {
      new string Name { get; }

      bool? ChangeSid { get; }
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
      /// <summary>
      /// What the cmdlet that started the task wants to know about it; null when not set.
      /// </summary>
      EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskInfo CmdletTaskInfo { get; set; }
   }

   /// <summary>
   /// A task run on the client side.
   /// </summary>
   public interface ClientSideTaskInterop : TaskInterop, EvteTo.VimAutomation.Sdk.Interop.V1.Task.ClientSideTask
   {
   }
}
