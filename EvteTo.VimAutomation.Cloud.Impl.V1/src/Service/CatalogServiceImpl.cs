/*
 * Looks up catalogs and turns each one into a CatalogInterop. Every path picks admin or org-user
 * query record types by IsSysAdmin. The public GetCloudCatalog overloads go either to an id lookup
 * or to name and organization filtering. Both routes end in CreateCatalog overloads, which join a
 * catalog view fetched through an entity link with the matching query record. The results are
 * iterators, so queries and view fetches run as the caller enumerates. A failing item is reported
 * through ErrorService and skipped, except that on an access violation in the name path a catalog
 * is built from the query record alone.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using Catalog = EvteTo.VimAutomation.Cloud.Views.Catalog;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class CatalogServiceImpl : BaseServiceImpl, CatalogService
   {
      public CatalogServiceImpl(CIClientImpl client) : base(client)
      {
      }

      /// <summary>
      /// Looks up catalogs by id only, with no name or organization filter. GetCloudCatalogById
      /// picks the admin or org-user path.
      /// </summary>
      public IEnumerable<CatalogInterop> GetCloudCatalog(string[] idFilter)
      {
         return GetCloudCatalogById(idFilter);
      }

      /// <summary>
      /// The myOrgOnly check runs on the client after the query. A catalog is kept only when its
      /// Org.Name equals the connection's org name, ignoring case: connected to "Sales", a catalog
      /// in "SALES" is kept and one in "Dev" is dropped.
      /// </summary>
      public IEnumerable<CatalogInterop> GetCloudCatalog(string[] name, Org[] organizations, bool myOrgOnly)
      {
         var catalogs = GetCloudCatalog(name, organizations);

         foreach (var catalog in catalogs)
         {
            if (myOrgOnly && !catalog.Org.Name.Equals(Client.ConnectivityService.Org, StringComparison.OrdinalIgnoreCase))
            {
               continue;
            }
            yield return catalog;
         }
      }

      /// <summary>
      /// A non-empty organizations array queries each org in turn. Otherwise catalogs are listed
      /// across everything visible and narrowed by nameFilter.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCloudCatalog(string[] nameFilter, Org[] organizations)
      {
         if (!organizations.IsEmpty())
         {
            return GetCloudCatalogByParentOrganization(nameFilter, organizations);
         }

         return GetCatalogByNameFilter(nameFilter);
      }

      /// <summary>
      /// Sysadmins fetch entities straight from their ids. Org users list every visible catalog and
      /// filter the ids locally.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCloudCatalogById(string[] idFilter)
      {
         if (IsSysAdmin)
         {
            return GetCloudCatalogByIdForAdmin(idFilter);
         }

         return GetCloudCatalogByIdForOrgUser(idFilter);
      }

      private IEnumerable<CatalogInterop> GetCloudCatalogByIdForOrgUser(string[] idFilter)
      {
         // A null name filter is passed to ask for every visible catalog. The id match below then
         // does all the narrowing.
         foreach (var catalog in GetCatalogByNameFilter(nameFilter: null))
         {
            // Ids are compared with ==, which is exact and case-sensitive. Each catalog is checked
            // against the whole array, so an id repeated in idFilter still yields that catalog
            // once.
            if(Array.Exists(idFilter, id => id == catalog.Id))
            {
               yield return catalog;
            }
         }
      }

      private IEnumerable<CatalogInterop> GetCloudCatalogByIdForAdmin(string[] idFilter)
      {
         var entities = Client.QueryService.GetEntitiesByIds(idFilter);
         foreach (var entity in entities)
         {
            CatalogInterop catalog;
            try
            {
               // CreateCatalog(Entity) throws CIEntityNotFoundException when the entity has
               // neither catalog link.
               catalog = CreateCatalog(entity);
            }
               // A missing catalog is reported and skipped; the command does not fail.
            catch (CIEntityNotFoundException e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               continue;
            }
            catch (Exception ex)
            {
               // Any other failure is converted to a CI exception tied to this connection,
               // reported, and the entity skipped. Unlike the name path, there is no record-only
               // fallback here.
               var ciException = ExceptionUtil.ConvertException(ex, "CloudImpl_OrganizationServiceImpl_GetCloudOrganization_FilterById", Client.ConnectionId);
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ciException);
               continue;
            }
            // A null comes back when CreateCatalog passed a CIException to
            // SkipAccessViolationException instead of building a catalog. Such entities are
            // dropped without a report.
            if (catalog == null)
            {
               continue;
            }
            yield return catalog;
         }
      }

      /// <summary>
      /// For each org, the server filter "orgName==" plus the escaped org name asks only for that
      /// org's catalog records. The predicate then compares OrgName with ==, which is exact and
      /// case-sensitive. Each org's records go through the same name filter and catalog building,
      /// and results stream out org by org in the given order.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCloudCatalogByParentOrganization(string[] nameFilter, IEnumerable<Org> organizations)
      {
         if (IsSysAdmin)
         {
            foreach (var organization in organizations)
            {
               var parentOrgName = ((Org)organization).Name;
               // ExpandQueryServiceChars prepares the org name for the query string, so names
               // holding the query's own characters still form a valid filter.
               var records = Client.QueryService.GetHrefRecords<QueryResultAdminCatalogRecord>(
                  "orgName==" + FilterUtil.ExpandQueryServiceChars(parentOrgName),
                  record => record.OrgName == parentOrgName);

               foreach (var catalog in GetCatalogByNameFilter(nameFilter, records))
               {
                  yield return catalog;
               }
            }
         }
         else
         {
            foreach (var organization in organizations)
            {
               var parentOrgName = ((Org)organization).Name;
               var records = Client.QueryService.GetHrefRecords<QueryResultCatalogRecord>(
                  "orgName==" + FilterUtil.ExpandQueryServiceChars(parentOrgName),
                  record => record.OrgName == parentOrgName);

               foreach (var catalog in GetCatalogByNameFilter(nameFilter, records))
               {
                  yield return catalog;
               }
            }
         }
      }

      /// <summary>
      /// Picks the admin or org-user record type. Admin records carry the org href and publish
      /// state, which the builders below rely on.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCatalogByNameFilter(string[] nameFilter)
      {
         if (IsSysAdmin)
         {
            foreach (var catalog in GetSysAdminCatalogsByName(nameFilter))
            {
               yield return catalog;
            }
         }
         else
         {
            foreach (var catalog in GetCatalogsByName(nameFilter))
            {
               yield return catalog;
            }
         }
      }

      /// <summary>
      /// An empty filter fetches every catalog record. Otherwise a wildcard query runs, and
      /// MatchAny checks each record name again in GetCatalogByNameFilter.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCatalogsByName(string[] nameFilter)
      {
         var records = nameFilter.IsEmpty()
            ? Client.QueryService.GetHrefRecords<QueryResultCatalogRecord>()
            : Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultCatalogRecord>(nameFilter);

         return GetCatalogByNameFilter(nameFilter, records);
      }

      private IEnumerable<CatalogInterop> GetSysAdminCatalogsByName(string[] nameFilter)
      {
         var records = nameFilter.IsEmpty()
            ? Client.QueryService.GetHrefRecords<QueryResultAdminCatalogRecord>()
            : Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultAdminCatalogRecord>(nameFilter);

         return GetCatalogByNameFilter(nameFilter, records);
      }

      /// <summary>
      /// Builds a catalog for each record that passes the name filter. A CIEntityNotFoundException
      /// is reported and the record skipped. An access violation falls back to a catalog built from
      /// the record alone. Any other error is reported and the record skipped. A null result is
      /// skipped silently.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCatalogByNameFilter(string[] nameFilter,
         IEnumerable<QueryResultAdminCatalogRecord> records)
      {
         foreach (var record in records)
         {
            // If no name is specified - 
            // do not apply any name-filtering.
            if (!nameFilter.IsEmpty() && !EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, record.Name))
            {
               continue;
            }
            CatalogInterop catalog;
            try
            {
               // This returns null when the catalog view could not be fetched, for example after a
               // swallowed access violation.
               catalog = CreateCatalog(record);
            }
               // A missing catalog is reported and skipped; the command does not fail.
            catch (CIEntityNotFoundException e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               continue;
            }
            catch (Exception ex)
            {
               // On an access violation the entity must not be skipped;
               // it is built from the query record only.
               var ciException = ExceptionUtil.ConvertException(ex, "CloudImpl_CatalogServiceImpl_GetCatalog",
                  Client.ConnectionId);
               if (ExceptionUtil.IsAccessViolationException(ciException))
               {
                  catalog = CreateCatalogFromRecordOnly(record);
               }
               else
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ciException);
                  continue;
               }
            }
            if (catalog == null)
            {
               continue;
            }
            yield return catalog;
         }
      }

      /// <summary>
      /// Same flow as the admin overload, but for org-user records. Their record-only fallback has
      /// to look up the org id through the org list.
      /// </summary>
      private IEnumerable<CatalogInterop> GetCatalogByNameFilter(string[] nameFilter,
         IEnumerable<QueryResultCatalogRecord> records)
      {
         foreach (var record in records)
         {
            // If no name is specified - 
            // do not apply any name-filtering.
            if (!nameFilter.IsEmpty() && !EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, record.Name))
            {
               continue;
            }
            CatalogInterop catalog;
            try
            {
               catalog = CreateCatalog(record);
            }
               // A missing catalog is reported and skipped; the command does not fail.
            catch (CIEntityNotFoundException e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               continue;
            }
            catch (Exception ex)
            {
               var ciException = ExceptionUtil.ConvertException(ex, "CloudImpl_CatalogServiceImpl_GetCatalog", Client.ConnectionId);
               if (ExceptionUtil.IsAccessViolationException(ciException))
               {
                  catalog = CreateCatalogFromRecordOnly(record);
               }
               else
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ciException);
                  continue;
               }
            }
            if (catalog == null)
            {
               continue;
            }
            yield return catalog;
         }
      }

      /// <summary>
      /// The catalog id is taken from the record's Href. A null view gives a null catalog, which
      /// the callers skip.
      /// </summary>
      private CatalogInterop CreateCatalog(QueryResultCatalogRecord record)
      {
         CatalogInterop catalog = null;
         var id = IdUtil.GetIdFromUrl(record.Href, CatalogImpl.ApiTypeInfo.IdTypeName);
         var view = GetCatalogViewById(id);
         if (view != null)
         {
            catalog = CreateCatalog(view, record);
         }
         return catalog;
      }

      private CatalogInterop CreateCatalog(QueryResultAdminCatalogRecord record)
      {
         CatalogInterop catalog = null;
         var id = IdUtil.GetIdFromUrl(record.Href, CatalogImpl.ApiTypeInfo.IdTypeName);
         var view = GetCatalogViewById(id);
         if (view != null)
         {
            catalog = CreateCatalog(view, record);
         }
         return catalog;
      }

      /// <summary>
      /// Fetches the entity, then follows its alternate link to a view. The admin catalog link is
      /// preferred, with the org catalog link used when it is missing. When neither link exists,
      /// CIEntityNotFoundException is thrown, and callers report it and skip the catalog. An
      /// AdminCatalog is returned through the Catalog type. Every fetch passes CIExceptions to
      /// SkipAccessViolationException, so a swallowed one leaves null.
      /// </summary>
      private Catalog GetCatalogViewById(string catalogId)
      {
         Catalog ret = null;
         Entity entity = null;

         // API-Compatibility: PCLI explicitly Suppresses/swallows CIAccessViolationException
         try
         {
            entity = Client.QueryService.GetEntityById(catalogId);
         }
         catch (CIException e)
         {
            ExceptionUtil.SkipAccessViolationException(e);
         }

         // Entity stays null after a swallowed exception or when the query returns nothing. Either
         // way there is no view.
         if (entity == null)
         {
            return null;
         }

         Link catalogLink = LinkUtil.GetLink(entity.Link, "alternate",
            "application/vnd.evteto.admin.catalog+xml");
         if (catalogLink != null)
         {
            AdminCatalog adminCatalogView = null;

            // API-Compatibility: PCLI explicitly Suppresses/swallows CIAccessViolationException
            try
            {
               adminCatalogView = Client.ConnectivityService.ViewClient.GetView<AdminCatalog>(catalogLink.Href);
            }
            catch (CIException e)
            {
               ExceptionUtil.SkipAccessViolationException(e);
            }

            ret = adminCatalogView;
         }

         else
         {
            Link orgCatalogLink =
               LinkUtil.GetLink(entity.Link, "alternate", "application/vnd.evteto.vcloud.catalog+xml");
            if (orgCatalogLink == null)
            {
               throw new CIEntityNotFoundException(entity.Id);
            }

            Catalog catalogView = null;

            // API-Compatibility: PCLI explicitly Suppresses/swallows CIAccessViolationException
            try
            {
               catalogView = Client.ConnectivityService.ViewClient.GetView<Catalog>(orgCatalogLink.Href);
            }
            catch (CIException e)
            {
               ExceptionUtil.SkipAccessViolationException(e);
            }

            ret = catalogView;
         }

         return ret;
      }

      /// <summary>
      /// Builds a catalog from an org-user record alone, with no view: the description and the view
      /// object are null. Missing nullable fields fall back to false, DateTime.MinValue, or -1 for
      /// both counts. Any CIException is handed to SkipAccessViolationException, and the method
      /// then returns null.
      /// </summary>
      private CatalogInterop CreateCatalogFromRecordOnly(QueryResultCatalogRecord record)
      {
         CatalogInterop catalog = null;
         var catalogId = IdUtil.GetIdFromUrl(record.Href, CatalogImpl.ApiTypeInfo.IdTypeName);
         try
         {
            // The record holds only the org name, so the org list is fetched
            // to find the org's id - OR - to create the org ourselves.
            var orgList = Client.ConnectivityService.ViewClient
               .GetView<OrgList>(Client.ConnectivityService.OrgListLink.Href);

            Reference orgRef = null;
            if (orgList.Org != null)
            {
               // Array.Find returns the first org whose name matches the record's OrgName,
               // ignoring case. If none matches, orgRef stays null.
               orgRef = Array.Find(orgList.Org, reference => record.OrgName.Equals(reference.Name, StringComparison.OrdinalIgnoreCase));
            }
            OrgImpl orgImpl;
            if (orgRef != null)
            {
               var orgId = IdUtil.GetIdFromUrl(orgRef.Href, OrgImpl.ApiTypeInfo.IdTypeName);
               orgImpl = (OrgImpl)Client.OrganizationService.GetOrganization(orgId, record.OrgName);
            }
            else
            {
               // Without an org reference, an OrgImpl is built from the name alone, with no id.
               orgImpl = new OrgImpl(record.OrgName, Client);
            }

            var id = catalogId;
            var name = record.Name;
            var isPublished = record.IsPublished ?? false;
            var isShared = record.IsShared ?? false;
            var creationDate = record.CreationDate ?? DateTime.MinValue;
            var owner = new CIUserImpl(IdUtil.GetIdFromUrl(record.Owner, CIUserImpl.ApiTypeInfo.IdTypeName), record.OwnerName, orgImpl, Client);
            var templateCount = record.NumberOfVAppTemplates ?? -1;
            var mediaCount = record.NumberOfMedia ?? -1;

            var href = record.Href;
            // no type information is available from the query result record,
            // but we can use the Org view as reference.
            var viewType = "application/vnd.evteto.vcloud.catalog+xml"; 

            catalog = new CatalogImpl(id, name, null, isPublished, isShared, creationDate, owner, templateCount, mediaCount, href, viewType, orgImpl, Client, null);
         }
         catch (CIException e)
         {
            ExceptionUtil.SkipAccessViolationException(e);
         }

         return catalog;
      }

      /// <summary>
      /// Admin records carry the org href directly, so no org list is fetched. Unlike the org-user
      /// overload, there is no try/catch here, so any exception from GetOrganization or the id
      /// parsing leaves this method.
      /// </summary>
      private CatalogInterop CreateCatalogFromRecordOnly(QueryResultAdminCatalogRecord record)
      {
         var id = IdUtil.GetIdFromUrl(record.Href, CatalogImpl.ApiTypeInfo.IdTypeName);
         var orgId = IdUtil.GetIdFromUrl(record.Org, OrgImpl.ApiTypeInfo.IdTypeName);
         var org = (OrgImpl)Client.OrganizationService.GetOrganization(orgId, record.OrgName);

         var name = record.Name;
         var isPublished = record.IsPublished ?? false;
         var isShared = record.IsShared ?? false;
         var creationDate = record.CreationDate ?? DateTime.MinValue;
         var owner = new CIUserImpl(IdUtil.GetIdFromUrl(record.Owner, CIUserImpl.ApiTypeInfo.IdTypeName), record.OwnerName, org, Client);
         // Admin records expose the template count as NumberOfTemplates. Org-user records use
         // NumberOfVAppTemplates.
         var templateCount = record.NumberOfTemplates ?? -1;
         var mediaCount = record.NumberOfMedia ?? -1;
         var href = record.Href;

         // no type information is available from the query result record,
         // but we can use the Org view as reference.
         var viewType = "application/vnd.evteto.vcloud.catalog+xml";

         return new CatalogImpl(id, name, null, isPublished, isShared, creationDate, owner, templateCount, mediaCount, href, viewType, org, Client, null);
      }

      /// <summary>
      /// Follows the same link preference as GetCatalogViewById, but builds the catalog from the
      /// view. CreateCatalog(Catalog) then finds the matching query record for it.
      /// </summary>
      private CatalogInterop CreateCatalog(Entity entity)
      {
         CatalogInterop catalog = null;

         var catalogLink = LinkUtil.GetLink(entity.Link, "alternate",
            "application/vnd.evteto.admin.catalog+xml");
         if (catalogLink != null)
         {
            try
            {
               var adminCatalogView = Client.ConnectivityService.ViewClient.GetView<AdminCatalog>(catalogLink.Href);

               catalog = CreateCatalog(adminCatalogView);
            }
            catch (CIException e)
            {
               ExceptionUtil.SkipAccessViolationException(e);
            }

         }
         else
         {
            var orgCatalogLink = LinkUtil.GetLink(entity.Link, "alternate",
               "application/vnd.evteto.vcloud.catalog+xml");
            if (orgCatalogLink == null)
            {
               throw new CIEntityNotFoundException(entity.Id);
            }
            try
            {
               var catalogView = Client.ConnectivityService.ViewClient.GetView<Catalog>(orgCatalogLink.Href);

               catalog = CreateCatalog(catalogView);
            }
            catch (CIException e)
            {
               ExceptionUtil.SkipAccessViolationException(e);
            }

         }

         return catalog;
      }

      /// <summary>
      /// Finds the query record matching the view's id and name. If there is none,
      /// CIEntityNotFoundException is thrown, which reaches the caller's catch and is reported and
      /// skipped.
      /// </summary>
      private CatalogInterop CreateCatalog(Catalog catalog)
      {
         CatalogInterop result;
         if (IsSysAdmin)
         {
            var matchingRecord = Client.QueryService.GetHrefRecordByView<QueryResultAdminCatalogRecord>(catalog.Id,
               catalog.Name, CatalogImpl.ApiTypeInfo.IdTypeName);
            if (matchingRecord == null)
            {
               throw new CIEntityNotFoundException(catalog.Id);
            }

            result = CreateCatalog(catalog, matchingRecord);
         }
         else
         {
            var matchingRecord = Client.QueryService.GetHrefRecordByView<QueryResultCatalogRecord>(catalog.Id,
               catalog.Name, CatalogImpl.ApiTypeInfo.IdTypeName);
            if (matchingRecord == null)
            {
               throw new CIEntityNotFoundException(catalog.Id);
            }
            result = CreateCatalog(catalog, matchingRecord);
         }
         return result;
      }

      /// <summary>
      /// Merges the two sources. The view supplies id, description, href, type and publish state.
      /// The record supplies name, sharing, creation date, owner and counts. The org comes from the
      /// view's parent link when present, and otherwise is built from the record's org name.
      /// </summary>
      private CatalogInterop CreateCatalog(Catalog catalog, QueryResultCatalogRecord matchingRecord)
      {
         OrgImpl org;
         var orgLink = GetLinkToParentOrganization(catalog);
         if (orgLink != null)
         {
            var orgId = IdUtil.GetIdFromUrl(orgLink.Href, OrgImpl.ApiTypeInfo.IdTypeName);
            org = (OrgImpl)Client.OrganizationService.GetOrganization(orgId, matchingRecord.OrgName);
         }
         else
         {
            org = new OrgImpl(matchingRecord.OrgName, Client);
         }

         var id = catalog.Id;
         var name = matchingRecord.Name;
         var description = catalog.Description;
         var isPublished = catalog.IsPublished ?? false;
         var isShared = matchingRecord.IsShared ?? false;
         // default(DateTime) equals DateTime.MinValue, the same fallback the record-only builders
         // use.
         var creationDate = matchingRecord.CreationDate ?? default(DateTime);
         var owner = new CIUserImpl(IdUtil.GetIdFromUrl(matchingRecord.Owner, CIUserImpl.ApiTypeInfo.IdTypeName), matchingRecord.OwnerName, org, Client);
         var templateCount = matchingRecord.NumberOfVAppTemplates ?? -1;
         var mediaCount = matchingRecord.NumberOfMedia ?? -1;

         var href = catalog.Href;
         var viewType = catalog.Type;

         return new CatalogImpl(id, name, description, isPublished, isShared, creationDate, owner, templateCount, mediaCount, href, viewType, org, Client, catalog);
      }

      /// <summary>
      /// Same merge as the org-user overload, except that publish state comes from the record and
      /// the org id from the record's Org href.
      /// </summary>
      private CatalogInterop CreateCatalog(Catalog catalog, QueryResultAdminCatalogRecord matchingRecord)
      {
         var org = (OrgImpl)Client.OrganizationService.GetOrganization(IdUtil.GetIdFromUrl(matchingRecord.Org, OrgImpl.ApiTypeInfo.IdTypeName),
            matchingRecord.OrgName);

         var id = catalog.Id;
         var name = matchingRecord.Name;
         var description = catalog.Description;
         var isPublished = matchingRecord.IsPublished ?? false;
         var isShared = matchingRecord.IsShared ?? false;
         var creationDate = matchingRecord.CreationDate ?? default(DateTime);
         var owner = new CIUserImpl(IdUtil.GetIdFromUrl(matchingRecord.Owner, CIUserImpl.ApiTypeInfo.IdTypeName), matchingRecord.OwnerName, org, Client);
         var templateCount = matchingRecord.NumberOfTemplates ?? -1;
         var mediaCount = matchingRecord.NumberOfMedia ?? -1;

         var href = catalog.Href;
         var viewType = catalog.Type;

         return new CatalogImpl(id, name, description, isPublished, isShared, creationDate, owner, templateCount, mediaCount, href, viewType, org, Client, catalog);
      }

      /// <summary>
      /// Prefers the admin organization link over the vcloud org link. When the catalog has
      /// neither, the result is null, and the caller then builds the org from its name only.
      /// </summary>
      private Link GetLinkToParentOrganization(Catalog catalog)
      {
         var orgLink = LinkUtil.GetLink(catalog.Link, "up", "application/vnd.evteto.admin.organization+xml")
                       ?? LinkUtil.GetLink(catalog.Link, "up", "application/vnd.evteto.vcloud.org+xml");
         return orgLink;
      }
   }
}
