/*
 * Lists the service groups visible on a connection. It asks the client's connectivity view client
 * for service group views and wraps each one as a PIServiceGroupImpl bound to the client's
 * connection id. The compute instance service calls this to attach a service group to each compute
 * instance.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.PCloud.Views;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.PCloud.Interop.V1;

namespace EvteTo.VimAutomation.PCloud.Impl.V1.Service
{
   /// <summary>
   /// PIBillingService implementation.
   /// </summary>
   internal class BillingServiceImpl : BillingService
   {
      private PIClientImpl _client;

      /// <summary>
      /// Initializes an isntance
      /// </summary>
      /// <param name="client">PowerCLI client.</param>
      public BillingServiceImpl(PIClientImpl client)
      {
         _client = client;
      }

      #region PIBillingService methods
      /// <summary>
      /// Gets all service groups available to the user
      /// </summary>
      /// <returns>Service groups</returns>
      public IEnumerable<PIServiceGroupInterop> GetPIServiceGroups()
      {
         IEnumerable<ServiceGroup> serviceGroups = null;
         try
         {
            // As an iterator method, this request and its exception conversion run only when
            // enumeration starts, and each new enumeration queries again.
            serviceGroups = _client.ConnectivityService.ViewClient.GetServiceGroups();
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex,
                                                 "InstanceServiceImpl_GetServiceGroups",
                                                 _client.ConnectionId);
         }
         foreach (ServiceGroup serviceGroup in serviceGroups)
         {
            // The uid is built from the connection id plus a "PIServiceGroup" segment holding the
            // group id, so equal groups from separate calls compare equal; href stays null.
            PIServiceGroupImpl sgImpl = new PIServiceGroupImpl(serviceGroup.Name,
                                                               "PIServiceGroup",
                                                               serviceGroup.Id,
                                                               _client.ConnectionId);
            yield return sgImpl;
         }
      }
      #endregion
   }
}
