/*
 * Fetches users through the view client's server API and wraps each one as an OMUserImpl tied to
 * the current connection id. The by-id lookup makes one call per id, the async lookup makes one
 * batch call, and the by-name lookup loads every user and then filters on the Name property.
 * Failures in the synchronous methods are converted by the client's error service and passed to
 * ErrorService.ProcessError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.VROps.Views;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using ApiUser = EvteTo.VimAutomation.VROps.Views.User;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service
{
   /// <summary>
   /// Impl class for OMUserService
   /// </summary>
   public class OMUserServiceImpl : OMUserService
   {
      private readonly OMClientImpl _client;

      #region Constructors

      /// <summary>
      /// Creates the Impl class object
      /// </summary>
      internal OMUserServiceImpl(OMClientImpl client)
      {
         _client = client;
      }

      #endregion

      /// <inheritdoc/>
      public IEnumerable<OMUserInterop> GetOMUser(string[] idList)
      {
         // As an iterator, nothing is fetched until the caller enumerates; each id then costs one
         // GetUser call, and an error for one id is reported and, if ProcessError returns, that id
         // yields nothing.
         foreach (string id in idList)
         {
            OMUserInterop omUser = null;

            try
            {
               omUser =
                  OMUserFromApiObject(_client.ConnectionService.ViewClient.ServerApi.GetUser(id));
            }
            catch (Exception exception)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  _client.OmErrorService.ConvertException(
                     "EvteTo.VimAutomation.vROps.Impl.V1.UserService.GetOMUser",
                     Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                     exception));
            }

            if (omUser != null)
            {
               yield return omUser;
            }
         }
      }

      /// <inheritdoc/>
      public async Task<IEnumerable<OMUserInterop>> GetOMUserByIdAsync(string[] idList)
      {
         Userlist users =
            await _client.ConnectionService.ViewClient.ServerApi.GetUsersAsync(idList, null, null);

         // Null entries in the batch are dropped; Select is lazy, so the wrapping runs when the
         // result is enumerated, and exceptions from the call reach the awaiting caller.
         return users.User.Where(u => u != null).Select(OMUserFromApiObject);
      }

      /// <inheritdoc/>
      public IEnumerable<OMUserInterop> GetOMUserByName(string[] name)
      {
         // Stays null if GetUsers throws and ProcessError returns, so callers can get null instead
         // of an empty sequence.
         IEnumerable<OMUserInterop> users = null;

         try
         {
            users = _client.ConnectionService.ViewClient.ServerApi.GetUsers(null, null, null).User
               .ToList()
               .Select(OMUserFromApiObject);

            if (name != null)
            {
               users = CommonUtil.FilterStream(users, "Name", name, true);
            }
         }
         catch (Exception exception)
         {
            CoreServiceFactory.CoreService.ErrorService.ProcessError(
               _client.OmErrorService.ConvertException(
                  "EvteTo.VimAutomation.vROps.Impl.V1.UserService.GetOMUserByName",
                  Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.NotSpecified,
                  exception));
         }

         return users;
      }

      private OMUserInterop OMUserFromApiObject(ApiUser user)
      {
         // Read on each call, so lazily mapped users take the connection id current at
         // enumeration.
         string connectionId = _client.ConnectionService.ConnectionId;

         var omUser = new OMUserImpl(
            user.Id,
            user.Username,
            user.FirstName,
            user.LastName,
            user.EmailAddress,
            user.Enabled,
            user,
            connectionId);

         return omUser;
      }
   }
}
