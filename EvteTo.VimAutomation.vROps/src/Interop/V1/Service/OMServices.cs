using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security;
using System.Threading.Tasks;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Interop.V1.Service
{
   /// <summary>
   /// The session of one client with its OM server.
   /// </summary>
   public interface OMConnectionService
   {
      /// <summary>
      /// Throws when the client is not connected.
      /// </summary>
      void AssertConnected();

      bool IsConnected { get; }

      string ConnectionId { get; }

      Uri ServiceUri { get; }

      int Port { get; }

      /// <summary>
      /// The secret of the session; another connect can reuse it instead of credentials.
      /// </summary>
      string SessionId { get; }

      string User { get; }

      string AuthSource { get; }

      void Connect(string server, int port, string username, SecureString password, string authSource,
         RemoteCertificateValidationCallback certificateValidationCallback);

      void Connect(string server, int port, string sessionId,
         RemoteCertificateValidationCallback certificateValidationCallback);

      void Disconnect();
   }

   public interface OMAlertService
   {
      IEnumerable<OMAlertInterop> GetOMAlert(string[] id);

      /// <summary>
      /// Alerts by name (wildcards allowed; null for all), of one resource when resourceId is given.
      /// </summary>
      IEnumerable<OMAlertInterop> GetOMAlerts(string[] name, string resourceId = null);

      IEnumerable<OMAlertDefinitionInterop> GetOMAlertDefinitionById(string[] id);

      IEnumerable<OMAlertDefinitionInterop> GetOMAlertDefinitionByName(string[] name);

      IEnumerable<OMAlertTypeInterop> GetOMAlertType(string[] name);

      IEnumerable<OMAlertSubtypeInterop> GetOMAlertSubtype(string[] name);

      IEnumerable<OMRecommendationInterop> GetOMRecommendation(string[] id);

      IEnumerable<OMRecommendationInterop> GetOMRecommendation(OMAlert[] alert);

      IEnumerable<OMRecommendationInterop> GetOMRecommendation(OMAlertDefinition[] alertDefinition);

      /// <summary>
      /// Applies the action to the alert and returns the alert as it is afterwards; suspendMinutes
      /// is used by SUSPENSION only.
      /// </summary>
      OMAlert SetOmAlert(OMAlertInterop alert, OMAlertChangeStateActionTypeEnum action, int? suspendMinutes);
   }

   public interface OMUserService
   {
      IEnumerable<OMUserInterop> GetOMUser(string[] idList);

      Task<IEnumerable<OMUserInterop>> GetOMUserByIdAsync(string[] idList);

      IEnumerable<OMUserInterop> GetOMUserByName(string[] name);
   }

   public interface OMResourceService
   {
      IEnumerable<OMResourceInterop> GetOMResource(params string[] id);

      Task<IEnumerable<OMResourceInterop>> GetOMResourceByIdAsync(string[] idList);

      IEnumerable<OMResourceInterop> GetOMResource(string[] name, string[] resourceKind, string[] adapterKind, bool orphaned = false);

      /// <summary>
      /// The resources that stand for the given objects of other servers, each paired with its
      /// object.
      /// </summary>
      IEnumerable<KeyValuePair<VIObjectCore, OMResource>> GetOMResource(VIObjectCore[] entities);
   }

   public interface OMStatService
   {
      IEnumerable<OMStatSample> GetOMStat(OMResource resource, OMStatKey[] key, DateTime? from, DateTime? to,
         OMStatIntervalType? intervalType, int? intervalCount, OMStatRollupType? rollupType);

      IEnumerable<OMStatKeyInterop> GetOMStatKey(string[] adapterKind, string[] resourceKind, string[] name);

      IEnumerable<OMStatKeyInterop> GetOMStatKey(OMResource resource, string[] name);
   }

   /// <summary>
   /// Turns failures of server calls into OMException.
   /// </summary>
   public interface OMErrorService
   {
      OMException ConvertException(string errorId, Exception exception);

      OMException ConvertException(string errorId, ErrorCategory errorCategory, Exception exception);
   }

   /// <summary>
   /// Adapter and resource kinds of the server; its members are used only inside the
   /// implementation.
   /// </summary>
   public interface OMAdapterService
   {
   }
}
