using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The users: found through the "user" query (its records carry the counters and quotas),
   /// completed from each user's view (role, group role, name in the directory).
   /// </summary>
   internal class UserServiceImpl : BaseServiceImpl, UserService
   {
      public UserServiceImpl(CIClientImpl client) : base(client)
      {
      }

      /// <summary>
      /// Yields users lazily. When a name filter is given, the server query is already filtered by
      /// it, and each record is still checked against it here. The org and role filters run on the
      /// client. A user that can't be read is reported and skipped.
      /// </summary>
      public IEnumerable<CIUserInterop> GetUser(string[] nameFilter, OrgInterop[] org, CIRoleInterop[] role)
      {
         // A null or empty name filter reads every user record visible to the connection.
         IEnumerable<QueryResultUserRecord> records = (nameFilter == null || nameFilter.Length == 0)
            ? Client.QueryService.GetHrefRecords<QueryResultUserRecord>()
            : Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultUserRecord>(nameFilter);
         foreach (QueryResultUserRecord record in records)
         {
            // A record without an "org" attribute counts as belonging to the connected
            // organization for the org filter.
            if (!FilterUtil.CheckNameFilter(record.Name, nameFilter) ||
                !FilterUtil.FilterContainsEntry(GetRecordOrgId(record) ?? Client.ConnectivityService.ConnectedOrgId, org))
            {
               continue;
            }
            CIUserImpl user;
            try
            {
               // A null org makes CreateUser take the organization from the record.
               user = CreateUser(record, null);
            }
            catch (Exception e)
            {
               ExceptionUtil.ProcessCloudError(e, "CloudImpl_UserServiceImpl_GetUser", Client.ConnectionId);
               continue;
            }
            // The role check needs the user's view, so it can only run after the user is created.
            // A user with no role never passes a non-empty role filter.
            if (role != null && role.Length > 0)
            {
               var view = (User)user.ExtensionData;
               if (view.Role == null ||
                   !FilterUtil.FilterContainsEntry(IdUtil.GetIdFromUrl(view.Role.Href, CIRoleImpl.ApiTypeInfo.IdTypeName), role))
               {
                  continue;
               }
            }
            yield return user;
         }
      }

      /// <summary>
      /// Reads the user with the given name (exact, case-insensitive) in the organization (in any
      /// organization when org is null).
      /// </summary>
      internal CIUserImpl CreateUserByName(string name, Org org)
      {
         // The exact comparison below decides which returned record is used, and the first one
         // that fits wins.
         foreach (QueryResultUserRecord record in
                  Client.QueryService.GetHrefRecords<QueryResultUserRecord>("name==" + FilterUtil.ExpandQueryServiceChars(name)))
         {
            if (string.Equals(record.Name, name, StringComparison.OrdinalIgnoreCase) &&
                (org == null || GetRecordOrgId(record) == null ||
                 string.Equals(GetRecordOrgId(record), org.Id, StringComparison.OrdinalIgnoreCase)))
            {
               return CreateUser(record, org);
            }
         }
         throw new CIEntityNotFoundException(name);
      }

      /// <summary>
      /// Reads the user with the given id.
      /// </summary>
      internal CIUserImpl CreateUserById(string id)
      {
         // The view is read first because its name is needed to find the matching query record.
         Link link = Client.QueryService.ResolveLinkById(id);
         var view = Client.ConnectivityService.ViewClient.GetView<User>(link.Href);
         QueryResultUserRecord record = Client.QueryService.GetHrefRecordByView<QueryResultUserRecord>(
            id, view.Name, CIUserImpl.ApiTypeInfo.IdTypeName);
         if (record == null)
         {
            throw new CIEntityNotFoundException(id);
         }
         return CreateUser(record, view, null);
      }

      /// <summary>
      /// A user known by name (in the organization, when given), read on first use.
      /// </summary>
      internal CIUserImpl GetLazyUserByName(string name, Org org)
      {
         return new CIUserImpl(null, name, org, Client);
      }

      private CIUserImpl CreateUser(QueryResultUserRecord record, Org org)
      {
         // Costs one extra view request per record.
         return CreateUser(record, Client.ConnectivityService.ViewClient.GetView<User>(record.Href), org);
      }

      private CIUserImpl CreateUser(QueryResultUserRecord record, User view, Org org)
      {
         // An org given by the caller is kept. Otherwise the record's org attribute selects a lazy
         // organization, and without that attribute the connected organization is used.
         if (org == null)
         {
            string orgId = GetRecordOrgId(record);
            org = orgId != null
               ? Client.OrganizationService.GetLazyOrganization(orgId)
               : Client.OrganizationService.GetConnectedOrganization();
         }
         return new CIUserImpl(IdUtil.GetIdFromUrl(record.Href, CIUserImpl.ApiTypeInfo.IdTypeName),
                               record.Name,
                               view.Description,
                               record.Href,
                               record.Type,
                               Client,
                               record.FullName,
                               record.IsEnabled ?? false,
                               record.NumberOfDeployedVMs,
                               record.DeployedVMQuota,
                               record.NumberOfStoredVMs,
                               record.StoredVMQuota,
                               record.IsLdapUser,
                               QueryServiceImpl.GetRecordAttribute(record, "email"),
                               QueryServiceImpl.GetRecordAttribute(record, "telephone"),
                               QueryServiceImpl.GetRecordAttribute(record, "im"),
                               string.Equals(QueryServiceImpl.GetRecordAttribute(record, "isLocked"), "true", StringComparison.OrdinalIgnoreCase),
                               view.NameInSource,
                               record.IdentityProviderType != null && !string.Equals(record.IdentityProviderType, "INTEGRATED", StringComparison.OrdinalIgnoreCase),
                               view.IsGroupRole ?? false,
                               org,
                               view);
      }

      /// <summary>
      /// The id of the user's organization, which the record names in its "org" attribute (the
      /// records of a provider administrator's query); null when absent.
      /// </summary>
      private static string GetRecordOrgId(QueryResultRecord record)
      {
         return IdUtil.GetIdFromUrl(QueryServiceImpl.GetRecordAttribute(record, "org"), OrgImpl.ApiTypeInfo.IdTypeName);
      }
   }
}
