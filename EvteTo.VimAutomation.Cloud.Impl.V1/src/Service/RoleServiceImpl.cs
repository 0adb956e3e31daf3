using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class RoleServiceImpl : BaseServiceImpl, RoleService
   {
      #region Fields
      private readonly Dictionary<string, Right> _rights = new Dictionary<string, Right>();
      #endregion

      #region Constructors
      /// <summary>
      /// Initializes a new instance of the RoleServiceImpl class. 
      /// </summary>
      public RoleServiceImpl(CIClientImpl client) : base(client)
      {
      }
      #endregion

      #region Public API interface implementation
      /// <summary>
      /// Retrieves the roles that match the specified names and user.
      /// </summary>
      /// <param name="nameFilter"> Wildcard string using * and ? for filtering. Empty or null returns all objects. </param>
      /// <param name="cloudUser"> The user for filtering roles. </param>
      /// <returns>List of Role CI entities</returns>
      public IEnumerable<CIRoleInterop> GetRole(string[] nameFilter, CIUser[] cloudUser)
      {
         return GetRole(null, nameFilter, cloudUser);
      }

      /// <summary>
      /// Retrieves the roles that match the specified IDs.
      /// </summary>
      /// <param name="idFilter"> Wildcard string using * and ? for filtering. Empty or null returns all objects. </param>
      /// <returns>List of Role CI entities</returns>
      public IEnumerable<CIRoleInterop> GetRole(string[] idFilter)
      {
         return GetRole(idFilter, null, null);
      }

      #region Private API interface

      /// <summary>
      /// New implement to get roles, include filter
      /// </summary>
      /// <param name="userInterops"> The User for filtering roles. </param>
      /// <returns>List of Role CI entities</returns>
      private IEnumerable<CIRoleInterop> GetRole(string[] idFilter, string[] nameFilter, CIUser[] userInterops)
      {
         // User lookups turn into an ID filter, so a user filter plus explicit IDs yields the
         // union of both ID sets, still narrowed by any name filter.
         if (!CommonUtil.IsEmpty(userInterops))
         {
            var roleIdByUserList = GetRoleIdByUser(userInterops);
            if (!CommonUtil.IsEmpty(idFilter))
            {
               roleIdByUserList.AddRange(idFilter);
            }
            // With users given, idFilter is replaced by the collected IDs; when none were found,
            // no role matches and an empty result is returned.
            if (roleIdByUserList.Count == 0) return new CIRoleInterop[0];
            idFilter = roleIdByUserList.ToArray();
         }
         return GetRole(idFilter, nameFilter);
      }

      public List<string> GetRoleIdByUser(CIUser[] userInterops)
      {
         List<string> rolesId = new List<string>();
         foreach (var userEntry in userInterops)
         {
            var user = (CIUserInterop)userEntry;
            var userView = Client.ConnectivityService.ViewClient.GetView<User>(user.Href);
            // A user with IsGroupRole false contributes its own role; when IsGroupRole is null or
            // true, the role of every referenced group is collected instead, so duplicates can
            // occur.
            if (userView.IsGroupRole != null && !userView.IsGroupRole.Value)
            {
               rolesId.Add(IdUtil.GetIdFromUrl(userView.Role.Href, CIRoleImpl.ApiTypeInfo.IdTypeName));
            }
            else
            {
               foreach (var group in userView.GroupReferences.GroupReference)
               {
                  var groupView = Client.ConnectivityService.ViewClient.GetView<Group>(group.Href);
                  rolesId.Add(IdUtil.GetIdFromUrl(groupView.Role.Href, CIRoleImpl.ApiTypeInfo.IdTypeName));
               }
            }
         }
         return rolesId;
      }

      /// <summary>
      /// Main logic to get roles
      /// </summary>
      /// <returns>List of Role CI entities</returns>
      private IEnumerable<CIRoleInterop> GetRole(string[] idFilter, string[] nameFilter)
      {
         IEnumerable<QueryResultRoleRecord> records;

         // Only one query runs, in priority order ID, then name, then all; the other filter is
         // applied to the results below.
         if (!CommonUtil.IsEmpty(idFilter)) records = GetRolesById(idFilter);
         else if (!CommonUtil.IsEmpty(nameFilter)) records = GetRolesByName(nameFilter);
         else records = GetAllRoles();

         if (records != null)
         {
            // We need to filter out results by given values, because when we query
            // a record with given ID, we get the Url of that row anyway
            foreach (var record in records)
            {
               // Both filters are re-checked on every record, so when querying by ID a name filter
               // still excludes records whose name does not match.
               if ((CommonUtil.IsEmpty(nameFilter) || Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, record.Name)) &&
                   (CommonUtil.IsEmpty(idFilter) || Sdk.Util10Ps.CommonUtil.MatchAny(idFilter, record.Id)))
               {
                  CIRoleImpl role = null;
                  try
                  {
                     role = CreateRole(record, Client);
                  }
                  catch (CIEntityNotFoundException)
                  {
                     // If the entity is not found, skip parsing.
                     continue;
                  }
                  catch (Exception e)
                  {
                     // Any other failure is reported through the error service and the role is
                     // skipped, so one bad record does not stop enumeration of the rest.
                     if (!(e is CIException)) e = ExceptionUtil.ConvertException(e, "CloudImpl_RoleService_CreateProviderVdc", Client.ConnectionId);
                     Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService.ProcessError(e as CIException);
                  }

                  // Role stays null after a reported error, which is why this null check is
                  // needed.
                  if (role != null) yield return role;
               }
            }
         }
      }

      #region Factory methods

      public CIRoleImpl CreateRole(QueryResultRoleRecord roleRecord, CIClientImpl client)
      {
         // Resolve Href to full view
         var roleView = client.ConnectivityService.ViewClient.GetView<Role>(roleRecord.Href);

         // Init inner CI objects
         var rights = new List<CIRightInterop>();
         // A role with no right references gets an empty rights array, not null.
         if (roleView.RightReferences != null && roleView.RightReferences.RightReference != null)
         {
            foreach (var rightReference in roleView.RightReferences.RightReference)
            {
               var rightView = GetRightView(rightReference.Href);
               rights.Add(new CIRightImpl(rightView.Id, rightView.Name, rightView.Description,
                   rightView.Href, rightView.Type, client, rightView.Category, rightView));
            }
         }
         return new CIRoleImpl(roleView.Id, roleView.Name, roleView.Description,
                 roleView.Href, roleView.Type,
                 client, roleView, roleRecord.IsReadOnly != null ? roleRecord.IsReadOnly.Value : false, rights.ToArray());
      }

      #endregion

      #region Queries

      /// <summary>
      /// Rights are cached per service instance by href, so roles sharing a right fetch it only
      /// once.
      /// </summary>
      private Right GetRightView(string href)
      {
         if (!_rights.ContainsKey(href))
         {
            var view = Client.ConnectivityService.ViewClient.GetView<Right>(href);
            // The cache key is the href returned by the view; if it differs from the requested
            // href, the lookup below finds nothing and null is returned.
            _rights.Add(view.Href, view);
         }
         Right result;
         _rights.TryGetValue(href, out result);
         return result;
      }

      private IEnumerable<QueryResultRoleRecord> GetAllRoles()
      {
         IEnumerable<QueryResultRoleRecord> records = null;
         try
         {
            // A query failure is reported and then yields an empty sequence instead of throwing.
            records = Client.QueryService.GetHrefRecords<QueryResultRoleRecord>();
         }
         catch (Exception e)
         {
            if (!(e is CIException)) e = ExceptionUtil.ConvertException(e, "CloudImpl_RoleServiceImpl_GetAllRoles", Client.ConnectionId);
            Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService.ProcessError(e as CIException);
         }

         if (records != null)
         {
            foreach (var record in records)
            {
               yield return FillRoleRecordId(record);
            }
         }
      }

      private IEnumerable<QueryResultRoleRecord> GetRolesById(string[] ids)
      {
         // Query records carry no ID of their own, so each one gets it parsed from its href before
         // filtering by ID.
         foreach (Role roleView in Client.ViewService.GetCiView(ids, null, true))
         {
            // Obtaining the href of a specific role only
            var roleRecord = Client.QueryService.GetHrefRecordByView<QueryResultRoleRecord>(roleView.Id, roleView.Name, CIRoleImpl.ApiTypeInfo.IdTypeName);
            yield return FillRoleRecordId(roleRecord);
         }
      }


      private IEnumerable<QueryResultRoleRecord> GetRolesByName(string[] names)
      {
         var records = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultRoleRecord>(names);
         foreach (var record in records)
         {
            yield return FillRoleRecordId(record);
         }
      }

      private static QueryResultRoleRecord FillRoleRecordId(QueryResultRoleRecord record)
      {
         record.Id = IdUtil.GetIdFromUrl(record.Href, CIRoleImpl.ApiTypeInfo.IdTypeName);
         return record;
      }

      #endregion

      #endregion

      #endregion

   }
}
