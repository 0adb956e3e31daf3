/*
 * Finds vApps for VAppService: it picks a server-side query from the most specific filter given,
 * then applies every filter on the client and builds CIVAppImpl objects. The public GetCloudVApp
 * takes one primary filter in the order name, owner, org VDC, organization, status. Each path
 * builds one retrieval strategy over org-user query records and one over admin records, and the
 * private nine-argument GetCloudVApp uses IsSysAdmin to pick one. The chosen getter applies
 * PerformClientSideFiltering plus a network predicate, then calls ConstructResult. ConstructResult
 * uses the full view object when it was fetched and otherwise only the record and link.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10.Common;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using Views = EvteTo.VimAutomation.Cloud.Views;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    internal partial class VAppServiceImpl : BaseServiceImpl, VAppService
    {
        /// <summary>
        /// Query field names used to build filter strings of the form field==value, such as
        /// "vdc==&lt;id&gt;" or "ownerName==&lt;name&gt;;org==&lt;id&gt;".
        /// </summary>
        private const string OrgFieldName = "org";
        private const string OrgVdcFieldName = "vdc";
        private const string OwnerNameFieldName = "ownerName";
        private const string StatusFieldName = "status";

        public VAppServiceImpl(CIClientImpl client)
            : base(client)
        {
        }

        /// <summary>
        /// Only the first non-empty filter in the order name, owner, orgVdc, organization, status
        /// drives the server query. The remaining filters are forwarded and checked on the client.
        /// For example, name plus status queries by name, and status is checked by the getter and
        /// the record predicate.
        /// </summary>
        public IEnumerable<CIVAppInterop> GetCloudVApp(
            string[] name,
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status)
        {
            IEnumerable<CIVAppInterop> result;
            if (!CommonUtil.IsEmpty(name))
            {
                result = GetCloudVAppByName(name, organization, orgNetwork, orgVdc, owner, status);
            }
            else if (!CommonUtil.IsEmpty(owner))
            {
                result = GetCloudVAppByOwner(organization, orgNetwork, orgVdc, owner, status);
            }
            else if (!CommonUtil.IsEmpty(orgVdc))
            {
                result = GetCloudVAppByOrgVdc(organization, orgNetwork, orgVdc, status);
            }
            else if (!CommonUtil.IsEmpty(organization))
            {
                result = GetCloudVAppByOrganization(organization, orgNetwork, status);
            }
            else if (!CommonUtil.IsEmpty(status))
            {
                result = GetCloudVAppByStatus(orgNetwork, status);
            }
            else
            {
                // With no filter other than an optional network list, every vApp record is
                // retrieved and only the network predicate can exclude any.
                result = GetCloudVApp(orgNetwork, null);
            }

            return result;
        }


        public IEnumerable<CIVAppInterop> GetCloudVApp(string[] idFilter)
        {
            return GetCloudVAppByIds(idFilter);
        }

        /// <summary>
        /// Gets CloudVApps according to specified filter. Filtering is made against vApp's ids.
        /// </summary>
        /// <param name="idFilter">Collection of IDs used to filter CloudVApps.
        /// Only CloudVApps corresponding to any of specified IDs will be returned.</param>
        /// <returns>A collection of <see cref="CIVAppInterop" />.</returns>
        private IEnumerable<CIVAppInterop> GetCloudVAppByIds(string[] idFilter)
        {
            // Both strategies resolve each id to a link with ResolveLinkById and are turned into
            // full retrievals, so view objects are loaded. No client-side filters are passed, so
            // every resolved id is returned.
            var orgRetrievalStrategy = new Retrieval.RetrievalByIdStrategy<Views.QueryResultVAppRecord, Views.VApp>(
                    idFilter, Client.QueryService.ResolveLinkById, Client, null).ToFullRetrievalStrategy();
            var sysRetrievalStrategy = new Retrieval.RetrievalByIdStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                idFilter, Client.QueryService.ResolveLinkById, Client, null).ToFullRetrievalStrategy();
            return
                GetCloudVApp(
                    null, null, null, null, null, null,
                    null, orgRetrievalStrategy, sysRetrievalStrategy);
        }

        private IEnumerable<CIVAppInterop> GetCloudVAppByName(
            string[] nameFilter,
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status)
        {
            // The name retrievers tell the by-name strategy which record field to compare against
            // nameFilter. The record predicates re-check the name together with the other filters.
            Converter<Views.QueryResultVAppRecord, string> orgNameRetriever = record => record.Name;
            var orgRetrievalStrategy =
                Client.QueryService.CreateRetrievalByNameStrategy<Views.QueryResultVAppRecord, Views.VApp>(
                    nameFilter, GetFilterByRecord(nameFilter, organization, orgVdc, owner, status),
                    orgNameRetriever);

            Converter<Views.QueryResultAdminVAppRecord, string> sysNameRetriever = record => record.Name;
            var sysRetrievalStrategy =
                Client.QueryService.CreateRetrievalByNameStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                    nameFilter, GetFilterByAdminRecord(nameFilter, organization, orgVdc, owner, status),
                    sysNameRetriever);

            // orgVdc and owner go both into the record predicates and into the getter, so they are
            // checked twice on the client.
            return GetCloudVApp(null, null, organization, orgNetwork, orgVdc, owner, status,
                                orgRetrievalStrategy, sysRetrievalStrategy);
        }

        private IEnumerable<CIVAppInterop> GetCloudVAppByOwner(
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status)
        {
            // One query filter is built per owner. An admin filter needs the owner's org, as in
            // "ownerName==u1;org==o1", so users without an Org go only into the org-user list.
            var orgPartialNameFilters = new List<string>(owner.Length);
            var sysPartialNameFilters = new List<string>(owner.Length);

            foreach (var user in owner)
            {
                if (user.Org != null)
                {
                    sysPartialNameFilters.Add(string.Format("{0}=={1};{2}=={3}", OwnerNameFieldName, user.Name,
                                                            OrgFieldName, user.Org.Id));
                }
                orgPartialNameFilters.Add(string.Format("{0}=={1}", OwnerNameFieldName, user.Name));
            }

            // If no owner has an Org, the call returns an empty list before either strategy is
            // built, whatever the caller's role.
            if (sysPartialNameFilters.Count == 0)
            {
                return new List<CIVAppInterop>();
            }

            var orgRetrievalStrategy =
                new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp>(
                    orgPartialNameFilters,
                    GetFilterByRecord(null, organization, orgVdc, null, status),
                    Client);

            var sysRetrievalStrategy =
                new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                    sysPartialNameFilters,
                    GetFilterByAdminRecord(null, organization, orgVdc, null, status),
                    Client);

            // owner is passed as null because the query strings already carry the owner names. The
            // getter and the record predicates built above also get a null owner.
            return GetCloudVApp(null, null, organization, orgNetwork, orgVdc, null, status,
                                orgRetrievalStrategy, sysRetrievalStrategy);
        }

        private IEnumerable<CIVAppInterop> GetCloudVAppByOrgVdc(
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIVAppStatus[] status)
        {
            // The org VDC ids become query filter strings on the "vdc" field. The getter gets a
            // null orgVdc, while the record predicates still check it.
            var ids = FilterUtil.CreateQueryServiceFilterById(OrgVdcFieldName, orgVdc);

            var orgRetrievalStrategy =
                new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp>(
                    ids, GetFilterByRecord(null, organization, orgVdc, null, status),
                    Client);

            var sysRetrievalStrategy =
                new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                    ids, GetFilterByAdminRecord(null, organization, orgVdc, null, status),
                    Client);

            return GetCloudVApp(null, null, organization, orgNetwork, null, null, status,
                                orgRetrievalStrategy, sysRetrievalStrategy);
        }

        private IEnumerable<CIVAppInterop> GetCloudVAppByOrganization(
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            CIVAppStatus[] status)
        {
            // An administrator queries by the "org" field across organizations and gets an admin
            // getter built directly, without the org-user strategy.
            if (IsSysAdmin)
            {
                var ids = FilterUtil.CreateQueryServiceFilterById(OrgFieldName, organization);

                var sysRetrievalStrategy =
                    new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                        ids, GetFilterByAdminRecord(null, organization, null, null, status),
                        Client);

                return CreateGetterForSysAdmin(null, null,
                                         organization, orgNetwork, null, null, status,
                                         sysRetrievalStrategy).GetObjects();
            }

            // An org user can only see the connected org. If that org is not in the filter, the
            // result is empty. Otherwise the call goes on as if no organization filter had been
            // given, and falls through to the status or all-records path.
            if (!FilterUtil.FilterContainsEntry(Client.ConnectivityService.ConnectedOrgId, organization))
            {
                return new List<CIVAppInterop>();
            }

            return GetCloudVApp(null, null, orgNetwork, null, null, status);
        }

        private IEnumerable<CIVAppInterop> GetCloudVAppByStatus(OrgNetworkBaseInterop[] orgNetwork,
                                                                CIVAppStatus[] status)
        {
            var queryStings = new List<string>();
            // Each status becomes one "status==value" query string. An aggregated status clears
            // the list and stops the loop, so [Running, Stopped] gives two strings, while any list
            // that contains an aggregated status gives none.
            foreach (var cloudStatus in status)
            {
                if (EnumConvertionUtil.IsAggregatedStatus(cloudStatus))
                {
                    queryStings.Clear();
                    break;
                }

                queryStings.Add(string.Format("{0}=={1}",
                                              StatusFieldName,
                                              EnumConvertionUtil.ConvertCloudVAppStatusToQueryServiceFormat(
                                                  cloudStatus)));
            }

            var needsClientFiltering = queryStings.Count > 0;
            {
                // With query strings, status is already filtered by the server, so the getter
                // receives null status and a match-all record predicate.
                if (needsClientFiltering)
                {
                    var orgRetrievalStrategy = new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp>(queryStings, GetFilterByRecord(null, null, null, null, null), Client);
                    var sysRetrievalStrategy = new Retrieval.QueryServiceRetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(
                        queryStings, GetFilterByAdminRecord(null, null, null, null, null), Client);
                    return GetCloudVApp(null, null, null, orgNetwork, null, null, null, orgRetrievalStrategy,
                                        sysRetrievalStrategy);
                }

                // With no query strings, every record is read and the full status list reaches the
                // getter. That makes NeedsFullRetrieval load views for the status check.
                return GetCloudVApp(orgNetwork, status);
            }
        }

        private IEnumerable<CIVAppInterop> GetCloudVApp(
            OrgNetworkBaseInterop[] orgNetwork,
            CIVAppStatus[] status)
        {
            // Strategies that return all records of each record type, with no query filter.
            var orgRetrievalStrategy = Client.QueryService.CreateAllRecordsRetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp>(null);

            var sysRetrievalStrategy = Client.QueryService.CreateAllRecordsRetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>(null);

            return GetCloudVApp(null, null, null, orgNetwork, null, null, status,
                                orgRetrievalStrategy, sysRetrievalStrategy);
        }

        /// <summary>
        /// Performs client-side filtering on the provided data.
        /// </summary>
        /// <param name="objectName">The name of the object to be filtered.</param>
        /// <param name="parentOrganizationId">The parent organization id of the object to be filtered.</param>
        /// <param name="orgVdcId">The org vdc id of the object to be filtered.</param>
        /// <param name="ownerName">The owner name of the object to be filtered.</param>
        /// <param name="status">The status of the object to be filtered.</param>
        /// <param name="nameFilter">The name filter.</param>
        /// <param name="organization">The organization filter.</param>
        /// <param name="orgVdc">The org vdc filter.</param>
        /// <param name="owner">The owner filter.</param>
        /// <param name="statusFilter">The status filter.</param>
        /// <returns>The result of the filtering.</returns>
        private static bool PerformClientSideFiltering(
            string objectName,
            string parentOrganizationId,
            string orgVdcId,
            string ownerName,
            CIVAppStatus status,
            string[] nameFilter,
            OrgInterop[] organization,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] statusFilter)
        {
            // A record passes only if the name, organization, org VDC, owner and status checks all
            // pass; the chain stops at the first check that fails.
            return
                FilterUtil.CheckNameFilter(objectName, nameFilter) &&
                FilterUtil.FilterContainsEntry(parentOrganizationId, organization) &&
                FilterUtil.FilterContainsEntry(orgVdcId, orgVdc) &&
                FilterUtil.UserFilter(ownerName, parentOrganizationId, owner) &&
                StatusPredicate(status, statusFilter);
        }

        /// <summary>
        /// Status predicate for vApps.
        /// </summary>
        /// <param name="status">Status enum.</param>
        /// <param name="statusFilter">Desired status.</param>
        /// <returns>True if succeeded, false if not.</returns>
        private static bool StatusPredicate(CIVAppStatus status, CIVAppStatus[] statusFilter)
        {
            // A null or empty status filter accepts every status. Otherwise the status must equal
            // one of the listed values.
            return CommonUtil.IsEmpty(statusFilter) || Array.IndexOf(statusFilter, status) >= 0;
        }

        /// <summary>
        /// Check if vApp meets org network filter criteria.
        /// </summary>
        /// <param name="viewData">Result of a view request.</param>
        /// <param name="orgNetwork">Org network to check.</param>
        /// <returns>Returns true if meets criteria and false otherwise.</returns>
        private static bool OrgNetworkPredicate(Views.AbstractVApp viewData,
                                                OrgNetworkBaseInterop[] orgNetwork)
        {
            // A missing network filter accepts any vApp. With a filter, the vApp must have
            // sections and an OVF network section with at least one network whose name equals the
            // name of a filter network. For example, a filter of {"netA"} matches a vApp with
            // networks {"netB", "netA"}.
            if (!CommonUtil.IsEmpty(orgNetwork))
            {
                if (CommonUtil.IsEmpty(viewData.Section))
                {
                    return false;
                }

                var networkConnectionSection =
                    Array.Find(viewData.Section,
                               section => section is Views.OvfNetworkSection) as
                    Views.OvfNetworkSection;

                if (networkConnectionSection == null)
                {
                    return false;
                }

                if (CommonUtil.IsEmpty(networkConnectionSection.Network))
                {
                    return false;
                }

                if (!Array.Exists(
                    orgNetwork,
                    element => Array.Exists(
                                   networkConnectionSection.Network,
                                   network => network.Name == element.Name)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if vApp meets org network filter criteria for sys admin.
        /// </summary>
        /// <param name="viewData">Result of a view request.</param>
        /// <param name="orgId">Org ID of the vApp.</param>
        /// <param name="orgNetwork">Org network to check.</param>
        /// <returns>Returns true if meets criteria and false otherwise.</returns>
        private static bool OrgNetworkPredicateForSysAdmin(Views.AbstractVApp viewData,
                                                           string orgId,
                                                           OrgNetworkBaseInterop[] orgNetwork)
        {
            // A missing network filter accepts any vApp. Otherwise only filter networks in the
            // vApp's org count. An OrgNetworkInterop is matched through Org.Id, an
            // OrgVdcNetworkInterop through OrgVdc.Org.Id, and any other network type is dropped.
            // If none remain, the vApp is rejected.
            if (CommonUtil.IsEmpty(orgNetwork))
            {
                return true;
            }

            var networksInOrg = Array.FindAll(orgNetwork, element =>
                (element is OrgNetworkInterop) ? ((OrgNetworkInterop)element).Org.Id == orgId :
                ((element is OrgVdcNetworkInterop) ? ((OrgVdcNetworkInterop)element).OrgVdc.Org.Id == orgId :
                    false));

            if (CommonUtil.IsEmpty(networksInOrg))
            {
                return false;
            }

            return OrgNetworkPredicate(viewData, networksInOrg);
        }

        /// <summary>
        /// Org-user records carry no org, so the connected org's Id is used as the parent
        /// organization for every record. The status is converted from the record's own Status
        /// value.
        /// </summary>
        private Predicate<Views.QueryResultVAppRecord> GetFilterByRecord(
            string[] nameFilter,
            OrgInterop[] organization,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] statusFilter)
        {
            return record => PerformClientSideFiltering(record.Name, Client.ConnectivityService.ConnectedOrgId,
                                                        record.Vdc, record.OwnerName,
                                                        EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                                                        nameFilter, organization, orgVdc, owner, statusFilter);
        }

        /// <summary>
        /// Admin records carry their org, so record.Org is used as the parent organization.
        /// </summary>
        private Predicate<Views.QueryResultAdminVAppRecord> GetFilterByAdminRecord(string[] nameFilter,
                                                                                  OrgInterop[] organization,
                                                                                  OrgVdcInterop[] orgVdc,
                                                                                  CIUserInterop[] owner,
                                                                                  CIVAppStatus[] statusFilter)
        {
            return record => PerformClientSideFiltering(record.Name, record.Org, record.Vdc, record.OwnerName,
                                                        EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                                                        nameFilter, organization, orgVdc, owner, statusFilter);
        }


        /// <summary>
        /// Builds an org-user vApp from its record and full view. Storage, CPU and memory are read
        /// as record attributes by name. A missing or unparsable value leaves 0, because TryParse
        /// writes 0 on failure.
        /// </summary>
        private static CIVAppInterop CreateVApp(Views.QueryResultVAppRecord record, Views.VApp viewObject,
                                                Org parentOrganization, CIClientImpl client)
        {
            var owner = client.UserService.GetLazyUserByName(record.OwnerName, parentOrganization);

            long storageKb;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "storageKB"), out storageKb);

            long cpuAllocationMhz;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "cpuAllocationMhz"),
                          out cpuAllocationMhz);

            long memoryAllocation;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "memoryAllocationMB"),
                          out memoryAllocation);

            // A null view status maps to CIVAppStatus.Other. The leases are read from the view by
            // CIVAppImpl.GetLeaseInformation.
            CIVAppStatus status = (CIVAppStatus)(viewObject.Status ?? (int)CIVAppStatus.Other);
            TimeSpan? runtimeLeaseSeconds;
            TimeSpan? storageLeaseDays;
            CIVAppImpl.GetLeaseInformation(viewObject, out runtimeLeaseSeconds,
                                           out storageLeaseDays);

            return new CIVAppImpl(record.Id,
                                  record.Name,
                                  viewObject.Description,
                                  viewObject.Href,
                                  viewObject.Type,
                                  client,
                                  record.IsEnabled,
                                  status,
                                  UnitConverter.ConvertKBToGB(
                                      storageKb),
                                  cpuAllocationMhz,
                                  memoryAllocation,
                                  record.IsInMaintenanceMode,
                                  owner,
                                  parentOrganization,
                                  record.IsPublic,
                                  runtimeLeaseSeconds,
                                  storageLeaseDays,
                                  viewObject);
        }

        /// <summary>
        /// Builds an admin vApp from its record and full view. The org is shared through orgCache,
        /// and sharing is read from the view's control access. A null StorageKB counts as 0 KB.
        /// </summary>
        private static CIVAppInterop CreateVApp(
            Views.QueryResultAdminVAppRecord record,
            Views.VApp viewObject,
            IDictionary<string, OrgInterop> orgCache,
            CIClientImpl client)
        {
            var org = CreateOrganization(record.Org, orgCache, client);
            var owner = client.UserService.GetLazyUserByName(record.OwnerName, org);

            bool? isVAppShared = client.VAppService.IsVAppShared(viewObject);

            CIVAppStatus status = (CIVAppStatus)(viewObject.Status ?? (int)CIVAppStatus.Other);

            TimeSpan? runtimeLeaseSeconds;
            TimeSpan? storageLeaseDays;
            CIVAppImpl.GetLeaseInformation(viewObject, out runtimeLeaseSeconds,
                                           out storageLeaseDays);

            return new CIVAppImpl(record.Id,
                                  record.Name,
                                  viewObject.Description,
                                  viewObject.Href,
                                  viewObject.Type,
                                  client,
                                  record.IsEnabled,
                                  status,
                                  UnitConverter.ConvertKBToGB(record.StorageKB ?? 0),
                                  record.CpuAllocationMhz,
                                  record.MemoryAllocationMB,
                                  record.IsInMaintenanceMode,
                                  owner,
                                  org,
                                  isVAppShared,
                                  runtimeLeaseSeconds,
                                  storageLeaseDays,
                                  viewObject);
        }

        /// <summary>
        /// Builds an admin vApp from its record and link only. Description, status, leases and
        /// sharing are not set, because they come only from a view object.
        /// </summary>
        private static CIVAppInterop CreateVApp(
            Views.QueryResultAdminVAppRecord record,
            Views.Link viewLink,
            IDictionary<string, OrgInterop> orgCache,
            CIClientImpl client)
        {
            var org = CreateOrganization(record.Org, orgCache, client);
            var owner = client.UserService.GetLazyUserByName(record.OwnerName, org);
            return new CIVAppImpl(record.Id,
                                  record.Name,
                                  viewLink.Href,
                                  viewLink.Type,
                                  client,
                                  record.IsEnabled,
                                  UnitConverter.ConvertKBToGB(record.StorageKB ?? 0),
                                  record.CpuAllocationMhz,
                                  record.MemoryAllocationMB,
                                  record.IsInMaintenanceMode,
                                  owner,
                                  org);
        }

        /// <summary>
        /// Builds an org-user vApp from its record and link only, using the same attribute parsing
        /// as the view-based overload.
        /// </summary>
        private static CIVAppInterop CreateVApp(Views.QueryResultVAppRecord record, Views.Link viewLink,
                                                Org parentOrganization, CIClientImpl client)
        {
            long storageKb;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "storageKB"), out storageKb);

            long cpuAllocationMhz;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "cpuAllocationMhz"),
                          out cpuAllocationMhz);

            long memoryAllocation;
            long.TryParse(QueryServiceImpl.GetRecordAttribute(record, "memoryAllocationMB"),
                          out memoryAllocation);

            var owner = client.UserService.GetLazyUserByName(record.OwnerName, parentOrganization);

            return new CIVAppImpl(record.Id,
                                  record.Name,
                                  viewLink.Href,
                                  viewLink.Type,
                                  client,
                                  record.IsEnabled,
                                  UnitConverter.ConvertKBToGB(storageKb),
                                  cpuAllocationMhz,
                                  memoryAllocation,
                                  record.IsInMaintenanceMode,
                                  owner,
                                  parentOrganization);
        }

        /// <summary>
        /// Returns one lazy organization per org id per cache. For example, two vApps in org "o1"
        /// share the OrgInterop created for the first one. A null orgId makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        internal static OrgInterop CreateOrganization(string orgId,
            IDictionary<string, OrgInterop> orgCache, CIClientImpl client)
        {
            OrgInterop result;
            if (!orgCache.TryGetValue(orgId, out result))
            {
                result = client.OrganizationService.GetLazyOrganization(orgId);
                orgCache.Add(orgId, result);
            }
            return result;
        }

        private IEnumerable<CIVAppInterop> GetCloudVApp(
            string[] idFilter,
            string[] nameFilter,
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status,
            Retrieval.RetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp> orgRetrievalStrategy,
            Retrieval.RetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp> sysRetrievalStrategy)
        {
            Retrieval.Getter<CIVAppInterop> getter;
            // Only the strategy for the caller's role is used; the one built for the other role is
            // ignored.
            if (IsSysAdmin)
            {
                getter = CreateGetterForSysAdmin(idFilter, nameFilter, organization, orgNetwork, orgVdc, owner,
                                                 status, sysRetrievalStrategy);
            }
            else
            {
                getter = CreateGetterForOrgUser(idFilter, nameFilter, organization, orgNetwork, orgVdc, owner,
                                                status, orgRetrievalStrategy);
            }

            if (getter == null)
            {
                return new List<CIVAppInterop>();
            }

            return getter.GetObjects();
        }

        private Retrieval.Getter<CIVAppInterop> CreateGetterForOrgUser(
            string[] idFilter,
            string[] nameFilter,
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status,
            Retrieval.RetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp> retrievalStrategy)
        {
            // The given strategy is used as is unless a status or network filter requires view
            // objects, in which case it is turned into a full retrieval.
            Retrieval.RetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp> strategy = retrievalStrategy;
            if (NeedsFullRetrieval(orgNetwork, status))
            {
                strategy = retrievalStrategy.ToFullRetrievalStrategy();
            }

            return new VAppGetterForOrgUser(idFilter, nameFilter, organization, orgVdc, orgNetwork, owner, status,
                                            strategy, Client);
        }

        private Retrieval.Getter<CIVAppInterop> CreateGetterForSysAdmin(
            string[] idFilter,
            string[] nameFilter,
            OrgInterop[] organization,
            OrgNetworkBaseInterop[] orgNetwork,
            OrgVdcInterop[] orgVdc,
            CIUserInterop[] owner,
            CIVAppStatus[] status,
            Retrieval.RetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp> retrievalStrategy)
        {
            Retrieval.RetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp> strategy = retrievalStrategy;
            if (NeedsFullRetrieval(orgNetwork, status))
            {
                strategy = retrievalStrategy.ToFullRetrievalStrategy();
            }

            return new VAppGetterForSysAdmin(idFilter, nameFilter, organization, orgVdc, orgNetwork, owner, status,
                                             strategy, Client);
        }

        /// <summary>
        /// The status and network checks read data.ViewObject, the status from ViewObject.Status
        /// and the networks from its sections, so any such filter forces full retrieval. Without
        /// it, ViewObject may be null, and the status defaults to Other but is not filtered on.
        /// </summary>
        private static bool NeedsFullRetrieval(OrgNetworkBaseInterop[] orgNetwork, CIVAppStatus[] status)
        {
            return !CommonUtil.IsEmpty(status) || !CommonUtil.IsEmpty(orgNetwork);
        }

        /// <summary>
        /// Returns null when the view has no control access. Otherwise the vApp counts as shared if
        /// it is shared to everyone or has at least one access setting.
        /// </summary>
        internal bool? IsVAppShared(Views.VApp viewObject)
        {
            var controlAccess = viewObject.GetControlAccess();
            if (controlAccess == null)
            {
                return null;
            }

            return controlAccess.IsSharedToEveryone || !CommonUtil.IsEmpty(controlAccess.AccessSettings);
        }

        /// <summary>
        /// Builds a vApp that holds only its id, name and client.
        /// </summary>
        internal CIVAppImpl CreateSmartLazyVApp(string id, string name)
        {
            return new CIVAppImpl(id, name, Client);
        }

        /// <summary>
        /// Admin getter. It keeps the caller's filters and an org cache that lives as long as this
        /// getter, so vApps in the same org returned by one query share one lazy organization.
        /// </summary>
        private class VAppGetterForSysAdmin
            : Retrieval.BaseCIGetter<CIVAppInterop, Views.QueryResultAdminVAppRecord, Views.VApp>
        {
            private readonly string[] _idFilter;
            private readonly string[] _nameFilter;
            private readonly OrgInterop[] _organization;
            private readonly OrgVdcInterop[] _orgVdc;
            private readonly OrgNetworkBaseInterop[] _orgNetwork;
            private readonly CIUserInterop[] _owner;
            private readonly CIVAppStatus[] _status;
            private readonly Dictionary<string, OrgInterop> _orgCache;

            public VAppGetterForSysAdmin(string[] idFilter,
                                         string[] nameFilter,
                                         OrgInterop[] organization,
                                         OrgVdcInterop[] orgVdc,
                                         OrgNetworkBaseInterop[] orgNetwork,
                                         CIUserInterop[] owner,
                                         CIVAppStatus[] status,
                                         Retrieval.RetrievalStrategy<Views.QueryResultAdminVAppRecord, Views.VApp>
                                             retrievalStrategy,
                                         CIClientImpl client)
                : base(retrievalStrategy, client)
            {
                _idFilter = idFilter;
                _owner = owner;
                _status = status;
                _organization = organization;
                _nameFilter = nameFilter;
                _orgVdc = orgVdc;
                _orgNetwork = orgNetwork;
                _orgCache = new Dictionary<string, OrgInterop>();
            }

            protected override CIVAppInterop ConstructResult(
                Retrieval.CIObjectData<Views.QueryResultAdminVAppRecord, Views.VApp> data)
            {
                // A null ViewObject means the strategy returned only a record and link, so the
                // link-based overload is used.
                if (data.ViewObject == null)
                {
                    return CreateVApp(data.Record, data.ViewLink, _orgCache, Client);
                }

                return CreateVApp(data.Record, data.ViewObject, _orgCache, Client);
            }

            protected override bool CheckClientSideFilter(
                Retrieval.CIObjectData<Views.QueryResultAdminVAppRecord, Views.VApp> data)
            {
                // Without a view, the status used for filtering is Other.
                var status = CIVAppStatus.Other;
                if (data.ViewObject != null)
                {
                    status = (CIVAppStatus)(data.ViewObject.Status ?? (int)CIVAppStatus.Other);
                }

                return PerformClientSideFiltering(data.Record.Name, data.Record.Org, data.Record.Vdc,
                                                  data.Record.OwnerName,
                                                  status,
                                                  _nameFilter, _organization, _orgVdc, _owner,
                                                  _status) &&
                       OrgNetworkPredicateForSysAdmin(data.ViewObject, data.Record.Org, _orgNetwork);
            }
        }

        /// <summary>
        /// Org-user getter. The connected organization is fetched once when the getter is
        /// constructed and used as the parent of every vApp it builds.
        /// </summary>
        private class VAppGetterForOrgUser
            : Retrieval.BaseCIGetter<CIVAppInterop, Views.QueryResultVAppRecord, Views.VApp>
        {
            private readonly string[] _idFilter;
            private readonly string[] _nameFilter;
            private readonly OrgInterop[] _organization;
            private readonly OrgVdcInterop[] _orgVdc;
            private readonly OrgNetworkBaseInterop[] _orgNetwork;
            private readonly Org _parentOrganization;
            private readonly CIUserInterop[] _owner;
            private readonly CIVAppStatus[] _status;

            public VAppGetterForOrgUser(string[] idFilter,
                                        string[] nameFilter,
                                        OrgInterop[] organization,
                                        OrgVdcInterop[] orgVdc,
                                        OrgNetworkBaseInterop[] orgNetwork,
                                        CIUserInterop[] owner,
                                        CIVAppStatus[] status,
                                        Retrieval.RetrievalStrategy<Views.QueryResultVAppRecord, Views.VApp>
                                            retrievalStrategy,
                                        CIClientImpl client)
                : base(retrievalStrategy, client)
            {
                _idFilter = idFilter;
                _owner = owner;
                _status = status;
                _organization = organization;
                _nameFilter = nameFilter;
                _orgVdc = orgVdc;
                _orgNetwork = orgNetwork;
                _parentOrganization = client.OrganizationService.GetConnectedOrganization();
            }

            protected override bool CheckClientSideFilter(
                Retrieval.CIObjectData<Views.QueryResultVAppRecord, Views.VApp> data)
            {
                var status = CIVAppStatus.Other;
                if (data.ViewObject != null)
                {
                    status = (CIVAppStatus)(data.ViewObject.Status ?? (int)CIVAppStatus.Other);
                }

                // The parent organization id comes from the connected organization and is null if
                // there is none. It is not taken from the record, because org-user records carry
                // no org.
                return PerformClientSideFiltering(data.Record.Name, _parentOrganization == null ? null : _parentOrganization.Id,
                                                  data.Record.Vdc, data.Record.OwnerName,
                                                  status,
                                                  _nameFilter, _organization, _orgVdc, _owner,
                                                  _status) &&
                       OrgNetworkPredicate(data.ViewObject, _orgNetwork);
            }

            protected override CIVAppInterop ConstructResult(
                Retrieval.CIObjectData<Views.QueryResultVAppRecord, Views.VApp> data)
            {
                // A null ViewObject means the strategy returned only a record and link, so the
                // link-based overload is used.
                if (data.ViewObject == null)
                {
                    return CreateVApp(data.Record, data.ViewLink, _parentOrganization, Client);
                }

                return CreateVApp(data.Record, data.ViewObject, _parentOrganization, Client);
            }
        }
    }
}
