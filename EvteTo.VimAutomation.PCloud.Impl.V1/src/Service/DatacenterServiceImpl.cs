/*
 * Lists physical datacenters for subscription connections and obtains vCloud Director session
 * details for one of them. GetPIDatacenters reads the service list, then the datacenters of those
 * services, and yields a PIDatacenterImpl for each one whose name passes the optional filter.
 * GetVCDSessionToken, which PIDatacenterImpl.GetVCDSession calls, rebuilds a Datacenter view from
 * the object's href and maps the returned session into CISessionDetails. Both methods share the
 * client's view client and convert any failure into a connection-scoped exception.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.PCloud.Views;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;
using EvteTo.VimAutomation.PCloud.Impl.Resources;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.PCloud.Impl.V1.Service
{
   /// <summary>
   /// PIDatacenterService implementation.
   /// </summary>
   internal class DatacenterServiceImpl : DatacenterService
   {
      private PIClientImpl _client;

      #region Constructors
      /// <summary>
      /// Initializes an isntance
      /// </summary>
      /// <param name="client">PowerCLI client.</param>
      public DatacenterServiceImpl(PIClientImpl client)
      {
         _client = client;
      }
      #endregion

      #region Public methods - PIDatacenterService
      public IEnumerable<PIDatacenterInterop> GetPIDatacenters(string[] nameFilter)
      {
         // On-demand connections are rejected. Because the method yields, this check runs on the
         // first MoveNext, not at the call.
         if (_client.OnDemand)
         {
            throw new PIException("DatacenterServiceImpl_GetPIDatacenters_ExecutedOnOnDemand",
                                 Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
                                 Strings.DatacenterServiceImpl_GetPIDatacenters_ExecutedOnVCA,
                                 Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Error,
                                 null,
                                 null,
                                 null,
                                 null);
         }

         // The services are fetched first because the datacenter query takes them as its input.
         IEnumerable<Datacenter> dataCenters = null;
         // Get list of available services
         try
         {
            // Retrieve the list of services
            IEnumerable<EvteTo.VimAutomation.PCloud.Views.Service> services = _client.ConnectivityService.ViewClient.GetPCloudServices();
            // Retrive all the physical DataCenters.
            dataCenters = _client.ConnectivityService.ViewClient.GetDatacenters(services);
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex,
                                                 "DatacenterServiceImpl_GetPIDatacenters",
                                                 _client.ConnectionId);
         }

         foreach (Datacenter datacenter in dataCenters)
         {
            // Optional name region filters - do not match these partial names are allowed
            if ((!CommonUtil.IsEmpty(nameFilter))
               &&
               (!Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, datacenter.Name)))
            {
               continue;
            }

            // The uid's last segment is the text after the final '/' of the href. For example, an
            // href ending in "/dc7" yields "dc7", and this is joined to the connection id under
            // "PIDatacenter".
            yield return new PIDatacenterImpl(datacenter.Name,
                                          "PIDatacenter",
                                          datacenter.Href,
                                          _client.ConnectionId);
         }
      }
      #endregion

      #region Public methods - CIRelatedObject
      public CISessionDetails GetVCDSessionToken(PIDatacenterInterop datacenter)
      {
         CISessionDetails session = null;
         // A null datacenter returns null without contacting the server.
         if (datacenter != null)
         {
            // Build the view of the Cloud Datacenter.
            Datacenter dataCenter = new Datacenter(datacenter.Href,
                                       _client.ConnectivityService.ViewClient);
            VCDSessionDetails sessionDetails = null;
            try
            {
               // Retrieve the Session Token
               sessionDetails = dataCenter.GetVCDSession();
            }
            catch (System.Exception ex)
            {
               throw ExceptionUtil.ConvertException(ex,
                                                    "DatacenterServiceImpl_GetPIDatacenters",
                                                    _client.ConnectionId);
            }
            // When the server returns no session details, the method returns null rather than an
            // empty CISessionDetails.
            if (sessionDetails != null)
               session = new CISessionDetails
                  (
                     sessionDetails.Uri,
                     sessionDetails.SessionId
                  );
         }

         return session;
      }
      #endregion
   }
}
