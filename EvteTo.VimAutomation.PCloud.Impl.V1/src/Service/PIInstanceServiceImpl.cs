using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject;
using EvteTo.VimAutomation.PCloud.Impl.Resources;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Views;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.PCloud.Impl.V1.Service
{
   /// <summary>
   /// PIInstanceService implementation.
   /// </summary>
   internal class PIInstanceServiceImpl : PIInstanceService
   {
      private PIClientImpl _client;

      #region Public methods
      /// <summary>
      /// Creates an instance
      /// </summary>
      /// <param name="client">PowerCLI client.</param>
      public PIInstanceServiceImpl(PIClientImpl client)
      {
         _client = client;
      }

      /// <summary>
      /// Gets all PIs available to the user
      /// </summary>
      /// <param name="regionFilter">Filters results by one or more comma 
      /// separated PIs regions.</param>
      /// <param name="nameFilter">Filters resutls by one or mort comma
      /// separated PI names.</param>
      /// <returns>Compute instances</returns>
      public IEnumerable<PIComputeInstanceInterop> GetPIComputeInstances(string[] regionFilter,
                                                        string[] nameFilter = null)
      {
         // Compute instances can only be listed on on-demand accounts; other account types are
         // refused before anything is fetched.
         if (!_client.OnDemand)
         {
            throw new PIException("InstanceServiceImpl_GetPIComputeInstances_ExecutedOnSubscription",
                                 Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
                                 Strings.InstanceServiceImpl_GetPIComputeInstances_ExecutedOnVCHS,
                                 Sdk.Types.V1.ErrorHandling.VimException.VimExceptionSeverity.Error,
                                 null,
                                 null,
                                 null,
                                 null);
         }

         IEnumerable<Instance> instances = null;
         List<PIServiceGroupInterop> groupList = null;
         // Get the CIInstances from the View API
         try
         {
            // Get the list of pi instances
            instances = _client.ConnectivityService.ViewClient.GetComputeInstaces();
            // Get the list of service groups available to the user.
            groupList = _client.BillingService.GetPIServiceGroups().ToList();
         }
         catch (System.Exception ex)
         {
            // Because this is an iterator, the account check and both fetches run on first
            // enumeration, and a failure surfaces there.
            throw ExceptionUtil.ConvertException(ex,
                                                 "InstanceServiceImpl_GetPIComputeInstances",
                                                 _client.ConnectionId);
         }

         foreach (var instance in instances)
         {
            // Optional name and region filters - do not MATCH these partial PI names are allowed
            if (
               ((!CommonUtil.IsEmpty(nameFilter)) && (!Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, instance.Name)))
               ||
               ((!CommonUtil.IsEmpty(regionFilter)) && (!Sdk.Util10Ps.CommonUtil.MatchAny(regionFilter, instance.Region)))
               )
            {
               continue;
            }

            // Get the service group for each PI.
            PIServiceGroup serviceGroup = groupList.FirstOrDefault(sg => sg.Id == instance.ServiceGroupId);

            yield return new PIComputeInstanceImpl(instance.Name,
                                           "PIComputeInstance",
                                           instance.Id,
                                           instance.Region,
                                           serviceGroup,
                                           _client.ConnectionId);
         }
      }
      #endregion

      #region Public methods - CIRelatedObject
      public CISessionDetails GetVCDSessionToken(PIComputeInstanceInterop instance)
      {
         CISessionDetails session = null;
         if (instance != null)
         {
            Instance i = null;
            VCDSessionDetails session1 = null;
            // Search for all the Cloud Instances.
            IEnumerable<Instance> list = _client.ConnectivityService.ViewClient.GetComputeInstaces();

            // Search for the instance
            foreach (Instance ins in list)
            {
               if (ins.Id == instance.Id)
               {
                  i = ins;
               }
            }

            try
            {
               // Retrieve the Session Token
               session1 = i.GetVCDSession();
            }
            catch (System.Exception ex)
            {

               throw ExceptionUtil.ConvertException(ex,
                                                    "InstanceServiceImpl_GetGetVCDSessionToken",
                                                    _client.ConnectionId);
            }

            // A null session from the service gives a null result rather than an error.
            if (session1 != null)
               session = new CISessionDetails
                  (
                     session1.Uri,
                     session1.SessionId
                  );
         }

         // Null when the input is null or no session came back.
         return session;
      }
      #endregion
   }
}
