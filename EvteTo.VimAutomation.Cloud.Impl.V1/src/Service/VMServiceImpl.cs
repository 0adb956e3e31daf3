/*
 * Finds cloud VMs for PowerShell callers and runs power operations on them. GetCloudVM picks an
 * admin or organization-user path, and each path makes one server query for the highest-priority
 * criterion given. It then narrows those results on the client with the remaining criteria through
 * chained lazy filters. Each query record becomes a CIVMImpl, and CreateVmByView builds one from a
 * full VM view instead. Each power method opens a Vm view by href, starts the matching remote task
 * and returns it through the client's task service.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;
using Task = EvteTo.VimAutomation.Cloud.Views.Task;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    /// <summary>
    /// Gets its connection from BaseServiceImpl through Client. No state is kept between calls
    /// except the two resource-type constants.
    /// </summary>
    internal class VMServiceImpl : BaseServiceImpl, VMService
    {
        /// <summary>
        /// Compared as a string with each hardware item's ResourceType value in CreateVmByView to
        /// find the CPU count item.
        /// </summary>
        private const string CpuResourceType = "3";

        /// <summary>
        /// Compared the same way in CreateVmByView to find the memory item, whose quantity is then
        /// turned into megabytes.
        /// </summary>
        private const string MemoryResourceType = "4";

        public VMServiceImpl(CIClientImpl client)
            : base(client)
        {
            // Intentionally left blank.
        }

        /// <summary>
        /// Every argument may be null, and a null or empty argument adds no filter. If nothing is
        /// given, all non-template VMs visible to the caller are returned. The result is a lazy
        /// sequence, so no query runs until the caller enumerates it.
        /// </summary>
        public IEnumerable<CIVMInterop> GetCloudVM(
            string[] ids = null,
            string[] names = null,
            CIVAppStatus[] status = null,
            List<OrgInterop> organizations = null,
            List<OrgNetworkBaseInterop> organizationNetworks = null,
            List<OrgVdcInterop> organizationVdc = null,
            List<CIVAppInterop> vapps = null)
        {
            // The helpers reached from here are iterators and return before any query is sent.
            // This try therefore only covers choosing and composing the pipeline; query errors
            // surface later, during enumeration.
            try
            {
                // Admins query QueryResultAdminVMRecord and keep the record's org reference, while
                // organization users query QueryResultVMRecord and attach an organization object.
                if (IsSysAdmin)
                {
                    return GetCloudVMSysAdmin(
                        ids, names, status, organizations, organizationNetworks, organizationVdc, vapps);
                }
                else
                {
                    return GetCloudVMOrgUser(
                        ids, names, status, organizations, organizationNetworks, organizationVdc, vapps);
                }
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "CloudImpl_VMServiceImpl_GetCloudVM_Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Criteria are tried in a fixed order: ids, names, vApps, org VDCs, organizations, org
        /// networks, then status. The first one present picks the server query, and only the
        /// criteria after it in that order are applied as client-side filters. For example, names
        /// plus status runs a name query and then FilterClientSideByStatus.
        /// </summary>
        private IEnumerable<CIVMInterop> GetCloudVMOrgUser(
            string[] ids,
            string[] names,
            CIVAppStatus[] status,
            List<OrgInterop> organizations,
            List<OrgNetworkBaseInterop> organizationNetworks,
            List<OrgVdcInterop> organizationVdcs,
            List<CIVAppInterop> vapps)
        {
            IEnumerable<CIVMInterop> vms;

            // HasValue decides which criterion wins; any earlier criterion in the chain has
            // already been found absent by the time a later branch runs.
            if (CommonUtil.HasValue(ids))
            {
                vms = GetVMByIdOrgUser(ids);
                // Each filter wraps the previous sequence, so a VM must pass every filter in turn.
                // A filter whose criterion is empty passes everything through.
                vms = FilterClientSideByName(vms, names);
                vms = FilterClientSideByVApp(vms, vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(names))
            {
                // Ids are absent here, so the name query is followed only by the criteria that
                // come after names in the order.
                vms = GetVMByNameOrgUser(names);
                vms = FilterClientSideByVApp(vms, vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(vapps))
            {
                // vApp results still need the VDC, organization, network and status checks, since
                // the server query only filtered by container.
                vms = GetVMByVAppOrgUser(vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizationVdcs))
            {
                // Only organization, network and status remain to be checked on the client after a
                // VDC query.
                vms = GetVMByOrgVdcOrgUser(organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizations))
            {
                // The organization query is followed by the network and status checks.
                vms = GetVMByOrganizationOrgUser(organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizationNetworks))
            {
                // Only status is left to check after a network query.
                vms = GetVMByOrgNetworkOrgUser(organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(status))
            {
                // Status is the last criterion, so the server filter by status is the whole
                // pipeline.
                vms = GetVMByStatusOrgUser(status);
            }
            else
            {
                // No criterion was given, so this lists every non-template VM the user can see.
                vms = GetVMWithoutFiltersOrgUser();
            }

            return vms;
        }

        /// <summary>
        /// Same priority order and filter chain as GetCloudVMOrgUser, but built on the admin query
        /// type and the admin helper methods.
        /// </summary>
        private IEnumerable<CIVMInterop> GetCloudVMSysAdmin(
            string[] ids,
            string[] names,
            CIVAppStatus[] status,
            List<OrgInterop> organizations,
            List<OrgNetworkBaseInterop> organizationNetworks,
            List<OrgVdcInterop> organizationVdcs,
            List<CIVAppInterop> vapps)
        {
            IEnumerable<CIVMInterop> vms;

            if (CommonUtil.HasValue(ids))
            {
                vms = GetVMByIdSysAdmin(ids);
                vms = FilterClientSideByName(vms, names);
                vms = FilterClientSideByVApp(vms, vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(names))
            {
                vms = GetVMByNameSysAdmin(names);
                vms = FilterClientSideByVApp(vms, vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(vapps))
            {
                vms = GetVMByVAppSysAdmin(vapps);
                vms = FilterClientSideByOrgVdc(vms, organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizationVdcs))
            {
                vms = GetVMByOrgVdcSysAdmin(organizationVdcs);
                vms = FilterClientSideByOrganization(vms, organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizations))
            {
                vms = GetVMByOrganizationSysAdmin(organizations);
                vms = FilterClientSideByOrgNetwork(vms, organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(organizationNetworks))
            {
                vms = GetVMByOrgNetworkSysAdmin(organizationNetworks);
                vms = FilterClientSideByStatus(vms, status);
            }
            else if (CommonUtil.HasValue(status))
            {
                vms = GetVMByStatusSysAdmin(status);
            }
            else
            {
                vms = GetVMWithoutFiltersSysAdmin();
            }

            return vms;
        }

        /// <summary>
        /// Loads the VM views for the ids, then fetches the admin query record for each one so the
        /// result is built the same way as in the other query paths.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByIdSysAdmin(string[] ids)
        {
            // Each returned item is cast to Vm in the loop below, so every id is expected to
            // resolve to a VM view.
            IEnumerable<SchemaConvertable> vms = Client.ViewService.GetCiView(ids, null, true);
            foreach (Vm vm in vms)
            {
                // Looks up the record that matches this view's id and name, using the VM id type
                // name.
                QueryResultAdminVMRecord record = Client.QueryService.GetHrefRecordByView<QueryResultAdminVMRecord>(
                    vm.Id, vm.Name, CIVMImpl.ApiTypeInfo.IdTypeName);

                CIVMInterop civm = CreateCloudVM(record);
                yield return civm;
            }
        }

        /// <summary>
        /// Sends one server query per name and then checks each record's name against all the given
        /// PowerShell wildcard patterns. A VM that matches two names is returned by both queries,
        /// so it is yielded twice.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByNameSysAdmin(string[] names)
        {
            // The matchers are built once from all names; MatchAny keeps a record if its name fits
            // any one of them.
            List<WildcardPattern> matchers = PsCommonUtil.CreateMatcher(names);

            foreach (string currentName in names)
            {
                // The PowerShell pattern is first turned into the cloud wildcard form and then
                // escaped for the query service, so it can serve as the name condition in
                // GetVMFilter.
                string cloudWildCard = FilterUtil.ExpandQueryServiceChars(
                    FilterUtil.ExpandToCloudWildcard(currentName));
                string filterString = GetVMFilter("name", cloudWildCard);

                foreach (QueryResultAdminVMRecord record in
                    Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString))
                {
                    // The server filter only narrows the candidates. Records that the PowerShell
                    // patterns reject are dropped here.
                    if (!PsCommonUtil.MatchAny(matchers, record.Name))
                    {
                        continue;
                    }

                    CIVMInterop civm = CreateCloudVM(record);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Runs one container query per vApp id and yields the records from each in turn.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByVAppSysAdmin(List<CIVAppInterop> vapps)
        {
            foreach (CIVAppInterop vapp in vapps)
            {
                string filterString = GetVMFilter("container", vapp.Id);
                IEnumerable<QueryResultAdminVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString);

                foreach (QueryResultAdminVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Runs one query per organization using the org id as the filter value, and yields the
        /// results in the order the organizations were given.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrganizationSysAdmin(List<OrgInterop> organizations)
        {
            foreach (OrgInterop org in organizations)
            {
                string filterString = GetVMFilter("org", org.Id);
                IEnumerable<QueryResultAdminVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString);

                foreach (QueryResultAdminVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// The query API gives no per-network filter here, so this lists every VM of the
        /// organization that owns each network and keeps those with a connection to that network
        /// name.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrgNetworkSysAdmin(
            List<OrgNetworkBaseInterop> organizationNetworks)
        {
            foreach (OrgNetworkBaseInterop orgNetwork in organizationNetworks)
            {
                // Gives one organization for the two known network subtypes. For any other subtype
                // the list is empty, so no VMs come back for that network.
                List<OrgInterop> matchingOrgs = BuildOrgFilterFromOrgNetwork(orgNetwork);

                foreach (CIVMInterop vm in GetVMByOrganizationSysAdmin(matchingOrgs))
                {
                    //
                    // NOTE vCloud and Admin views do not provide NIC info. Therefore
                    // we get the Extension version of the VM and filter the NIC info
                    // programmatically.
                    //
                    Vm vmExtension = (Vm)vm.ExtensionData;

                    // A VM whose extension data has no sections has no network connections and is
                    // skipped.
                    if (vmExtension.Section == null)
                    {
                        continue;
                    }

                    foreach (OvfEnvelopeSection section in vmExtension.Section)
                    {
                        NetworkConnectionSection connectionSection = section as NetworkConnectionSection;

                        if (connectionSection == null ||
                            connectionSection.NetworkConnection == null)
                        {
                            continue;
                        }

                        foreach (NetworkConnection connection in connectionSection.NetworkConnection)
                        {
                            // Only the network name is compared, not an id.
                            if (connection.Network != orgNetwork.Name)
                            {
                                continue;
                            }

                            // Yields once for each matching connection, so a VM with two NICs on
                            // the same network is returned twice.
                            yield return vm;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one query per org VDC, filtered by the VDC id, and yields records in input order.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrgVdcSysAdmin(List<OrgVdcInterop> organizationVdcs)
        {
            foreach (OrgVdcInterop orgVdc in organizationVdcs)
            {
                string filterString = GetVMFilter("vdc", orgVdc.Id);
                IEnumerable<QueryResultAdminVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString);

                foreach (QueryResultAdminVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Returns a list so that the result can go straight into the organization query helpers.
        /// The list holds at most one organization.
        /// </summary>
        private static List<OrgInterop> BuildOrgFilterFromOrgNetwork(OrgNetworkBaseInterop orgNetwork)
        {
            List<OrgInterop> matchingOrgs = new List<OrgInterop>(1);

            // An org network carries its organization directly; an org VDC network reaches it
            // through its VDC.
            if (orgNetwork is OrgNetworkInterop)
            {
                matchingOrgs.Add((OrgInterop)((OrgNetworkInterop)orgNetwork).Org);
            }
            else if (orgNetwork is OrgVdcNetworkInterop)
            {
                matchingOrgs.Add((OrgInterop)((OrgVdcNetworkInterop)orgNetwork).OrgVdc.Org);
            }

            return matchingOrgs;
        }

        /// <summary>
        /// Runs one query per requested status, so the results are grouped by status in input
        /// order.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByStatusSysAdmin(CIVAppStatus[] statuses)
        {
            foreach (CIVAppStatus currentStatus in statuses)
            {
                // The status enum is converted to the query service's value before it is put into
                // the filter string.
                string filterString = GetVMFilter(
                    "status", EnumConvertionUtil.ConvertCloudVAppStatusToQueryServiceFormat(currentStatus));
                IEnumerable<QueryResultAdminVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString);

                foreach (QueryResultAdminVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Calls GetVMFilter with no property, so only the non-template condition is applied.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMWithoutFiltersSysAdmin()
        {
            string filterString = GetVMFilter(null, null);
            IEnumerable<QueryResultAdminVMRecord> records =
                Client.QueryService.GetHrefRecords<QueryResultAdminVMRecord>(filterString);

            foreach (QueryResultAdminVMRecord record in records)
            {
                CIVMInterop civm = CreateCloudVM(record);
                yield return civm;
            }
        }

        /// <summary>
        /// Builds a VM from an admin record. The org is passed as the record's reference, and no
        /// org object is attached.
        /// </summary>
        private CIVMInterop CreateCloudVM(QueryResultAdminVMRecord record)
        {
            // Takes the VM id from the record's href, using the VM id type name.
            string id = IdUtil.GetIdFromUrl(record.Href, CIVMImpl.ApiTypeInfo.IdTypeName);

            // Missing values become defaults: a null IsDeleted gives false, and a null CPU or
            // memory count gives -1.
            return new CIVMImpl(
                id,
                record.Name,
                record.Href,
                record.Type,
                Client,
                record.Org,
                orgInteropObject: null,
                orgVdcRef: record.Vdc,
                vAppRef: record.Container,
                hardwareVersion: EnumConvertionUtil.ConvertVMVersionFromQueryResult(record.HardwareVersion),
                status: EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                isDeleted: record.IsDeleted != null && (bool)record.IsDeleted,
                guestOs: record.GuestOs,
                cpuCount: record.NumberOfCpus == null ? -1 : (int)record.NumberOfCpus,
                memoryMB: record.MemoryMB == null ? -1 : (decimal)record.MemoryMB
                );
        }

        /// <summary>
        /// Same as GetVMByIdSysAdmin, but uses the user query record and attaches the connected
        /// organization to each VM.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByIdOrgUser(string[] ids)
        {
            // Fetched once per enumeration, when the iterator first runs, and shared by every VM
            // it yields.
            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            IEnumerable<SchemaConvertable> vms = Client.ViewService.GetCiView(ids, null, true);
            foreach (Vm vm in vms)
            {
                QueryResultVMRecord record = Client.QueryService.GetHrefRecordByView<QueryResultVMRecord>(
                    vm.Id, vm.Name, CIVMImpl.ApiTypeInfo.IdTypeName);

                CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                yield return civm;
            }
        }

        /// <summary>
        /// Same two-step wildcard match as GetVMByNameSysAdmin, with the connected organization
        /// attached to each result.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByNameOrgUser(string[] names)
        {
            List<WildcardPattern> matchers = PsCommonUtil.CreateMatcher(names);

            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            foreach (string currentName in names)
            {
                string cloudWildCard = FilterUtil.ExpandQueryServiceChars(
                    FilterUtil.ExpandToCloudWildcard(currentName));
                string filterString = GetVMFilter("name", cloudWildCard);

                foreach (QueryResultVMRecord record in
                    Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString))
                {
                    if (!PsCommonUtil.MatchAny(matchers, record.Name))
                    {
                        continue;
                    }

                    CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Runs one container query per vApp id, and each VM gets the connected organization.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByVAppOrgUser(List<CIVAppInterop> vapps)
        {
            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            foreach (CIVAppInterop vapp in vapps)
            {
                string filterString = GetVMFilter("container", vapp.Id);
                IEnumerable<QueryResultVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString);

                foreach (QueryResultVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// For each organization it queries with only the non-template condition, with no org
        /// condition. It builds each VM with that organization as its org object, so the full
        /// listing is repeated once per organization given.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrganizationOrgUser(List<OrgInterop> organizations)
        {
            foreach (OrgInterop org in organizations)
            {
                string filterString = GetVMFilter(null, null);
                IEnumerable<QueryResultVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString);

                foreach (QueryResultVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record, org);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Mirrors GetVMByOrgNetworkSysAdmin over the organization-user query. It keeps VMs with a
        /// connection named like each network, and yields once per matching connection.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrgNetworkOrgUser(
            List<OrgNetworkBaseInterop> organizationNetworks)
        {
            foreach (OrgNetworkBaseInterop orgNetwork in organizationNetworks)
            {
                List<OrgInterop> matchingOrgs = BuildOrgFilterFromOrgNetwork(orgNetwork);

                foreach (CIVMInterop vm in GetVMByOrganizationOrgUser(matchingOrgs))
                {
                    //
                    // NOTE vCloud and Admin views do not provide NIC info. Therefore
                    // we get the Extension version of the VM and filter the NIC info
                    // programmatically.
                    //
                    Vm vmExtension = (Vm)vm.ExtensionData;

                    if (vmExtension.Section == null)
                    {
                        continue;
                    }

                    foreach (OvfEnvelopeSection section in vmExtension.Section)
                    {
                        NetworkConnectionSection connectionSection = section as NetworkConnectionSection;

                        if (connectionSection == null ||
                            connectionSection.NetworkConnection == null)
                        {
                            continue;
                        }

                        foreach (NetworkConnection connection in connectionSection.NetworkConnection)
                        {
                            if (connection.Network != orgNetwork.Name)
                            {
                                continue;
                            }

                            yield return vm;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one query per VDC id, and every VM gets the connected organization.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByOrgVdcOrgUser(List<OrgVdcInterop> organizationVdcs)
        {
            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            foreach (OrgVdcInterop orgVdc in organizationVdcs)
            {
                string filterString = GetVMFilter("vdc", orgVdc.Id);
                IEnumerable<QueryResultVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString);

                foreach (QueryResultVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Runs one status query per requested status, converted to the query service's format.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMByStatusOrgUser(CIVAppStatus[] statuses)
        {
            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            foreach (CIVAppStatus currentStatus in statuses)
            {
                string filterString = GetVMFilter(
                    "status", EnumConvertionUtil.ConvertCloudVAppStatusToQueryServiceFormat(currentStatus));
                IEnumerable<QueryResultVMRecord> records =
                    Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString);

                foreach (QueryResultVMRecord record in records)
                {
                    CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                    yield return civm;
                }
            }
        }

        /// <summary>
        /// Lists every non-template VM visible to the user and attaches the connected organization
        /// to each.
        /// </summary>
        private IEnumerable<CIVMInterop> GetVMWithoutFiltersOrgUser()
        {
            Org connectedOrg = Client.OrganizationService.GetConnectedOrganization();
            string filterString = GetVMFilter(null, null);
            IEnumerable<QueryResultVMRecord> records =
                Client.QueryService.GetHrefRecords<QueryResultVMRecord>(filterString);

            foreach (QueryResultVMRecord record in records)
            {
                CIVMInterop civm = CreateCloudVM(record, connectedOrg);
                yield return civm;
            }
        }

        /// <summary>
        /// Always excludes vApp templates. A property condition is added only when both the name
        /// and the value are non-empty. For example, ("vdc", "x") gives
        /// "isVAppTemplate==false;vdc==x", and (null, null) gives "isVAppTemplate==false".
        /// </summary>
        private string GetVMFilter(string propertyName, string propertyValue)
        {
            string filterString = "isVAppTemplate==false";

            // If the name or the value is empty, the condition is dropped rather than emitted
            // half-formed.
            if (!string.IsNullOrEmpty(propertyName) && !string.IsNullOrEmpty(propertyValue))
            {
                filterString = string.Format(
                   "isVAppTemplate==false;{0}=={1}",
                   propertyName,
                   propertyValue);
            }

            return filterString;
        }

        /// <summary>
        /// Builds a VM from a user record. The org reference is null and the given organization
        /// object is attached; other defaults match the admin overload.
        /// </summary>
        private CIVMInterop CreateCloudVM(QueryResultVMRecord record, Org organization)
        {
            string id = IdUtil.GetIdFromUrl(record.Href, CIVMImpl.ApiTypeInfo.IdTypeName);

            // A null CPU or memory count maps to -1, and a null IsDeleted maps to false.
            return new CIVMImpl(
                id,
                record.Name,
                record.Href,
                record.Type,
                Client,
                null,
                organization,
                orgVdcRef: record.Vdc,
                vAppRef: record.Container,
                hardwareVersion: EnumConvertionUtil.ConvertVMVersionFromQueryResult(record.HardwareVersion),
                status: EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                isDeleted: record.IsDeleted != null && (bool)record.IsDeleted,
                guestOs: record.GuestOs,
                cpuCount: record.NumberOfCpus == null ? -1 : (int)record.NumberOfCpus,
                memoryMB: record.MemoryMB == null ? -1 : (decimal)record.MemoryMB
                );
        }

        /// <summary>
        /// With no names, every VM passes unchanged. Otherwise a VM is kept when its name matches
        /// any of the wildcard patterns.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByName(IEnumerable<CIVMInterop> vms, string[] names)
        {
            // The empty check keeps a missing criterion from filtering anything out.
            if (SdkCommonUtil.IsEmpty(names))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                // The patterns are built once, when enumeration reaches this branch, not once per
                // VM.
                List<WildcardPattern> matchers = PsCommonUtil.CreateMatcher(names);

                foreach (CIVMInterop vm in vms)
                {
                    if (PsCommonUtil.MatchAny(matchers, vm.Name))
                    {
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps VMs whose organization id equals the id of any given organization.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByOrganization(
            IEnumerable<CIVMInterop> vms, List<OrgInterop> organizations)
        {
            if (SdkCommonUtil.IsEmpty(organizations))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                foreach (CIVMInterop vm in vms)
                {
                    // A VM with no organization can never match, so it is dropped while this
                    // filter is active.
                    if (vm.Org == null)
                    {
                        continue;
                    }

                    // Compares ids only, so different objects for the same organization still
                    // match.
                    if (organizations.Exists(org => org.Id == vm.Org.Id))
                    {
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// Reads each VM's extension data and keeps VMs with a connection whose network name
        /// matches any given network.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByOrgNetwork(
            IEnumerable<CIVMInterop> vms, List<OrgNetworkBaseInterop> organizationNetworks)
        {
            if (SdkCommonUtil.IsEmpty(organizationNetworks))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                foreach (CIVMInterop vm in vms)
                {
                    //
                    // NOTE vCloud and Admin views do not provide NIC info. 
                    //
                    Vm vmExtension = (Vm)vm.ExtensionData;

                    if (vmExtension.Section == null)
                    {
                        continue;
                    }

                    foreach (OvfEnvelopeSection section in vmExtension.Section)
                    {
                        NetworkConnectionSection connectionSection = section as NetworkConnectionSection;

                        if (connectionSection == null ||
                            connectionSection.NetworkConnection == null)
                        {
                            continue;
                        }

                        foreach (NetworkConnection connection in connectionSection.NetworkConnection)
                        {
                            // Names are compared across all given networks, so a connection to any
                            // one of them is enough.
                            if (!organizationNetworks.Exists(
                                orgNetwork => orgNetwork.Name == connection.Network))
                            {
                                continue;
                            }

                            // Yields once per matching connection, so a VM with two matching NICs
                            // passes twice.
                            yield return vm;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps VMs whose VDC id equals the id of any given org VDC.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByOrgVdc(
            IEnumerable<CIVMInterop> vms, List<OrgVdcInterop> organizationVdcs)
        {
            if (SdkCommonUtil.IsEmpty(organizationVdcs))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                foreach (CIVMInterop vm in vms)
                {
                    // VMs without a VDC are dropped while this filter is active.
                    if (vm.OrgVdc == null)
                    {
                        continue;
                    }
                    if (organizationVdcs.Exists(orgVdc => orgVdc.Id == vm.OrgVdc.Id))
                    {
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps VMs whose status equals any requested status; an empty status list passes
        /// everything.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByStatus(
            IEnumerable<CIVMInterop> vms, CIVAppStatus[] status)
        {
            if (SdkCommonUtil.IsEmpty(status))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                foreach (CIVMInterop vm in vms)
                {
                    // Uses enum equality on the status the VM was built with, not a fresh server
                    // read.
                    if (Array.Exists(status, appStatus => appStatus == vm.Status))
                    {
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps VMs whose vApp id equals the id of any given vApp.
        /// </summary>
        private IEnumerable<CIVMInterop> FilterClientSideByVApp(
            IEnumerable<CIVMInterop> vms, List<CIVAppInterop> vapps)
        {
            if (SdkCommonUtil.IsEmpty(vapps))
            {
                foreach (CIVMInterop vm in vms)
                {
                    yield return vm;
                }
            }
            else
            {
                foreach (CIVMInterop vm in vms)
                {
                    // VMs without a vApp are dropped while this filter is active.
                    if (vm.VApp == null)
                    {
                        continue;
                    }
                    if (vapps.Exists(vapp => vapp.Id == vm.VApp.Id))
                    {
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first section of type T, or null if there are none or the section array is
        /// null.
        /// </summary>
        public static T GetSection<T>(AbstractVApp abstractVApp)
            where T : class
        {
            if (abstractVApp.Section == null)
            {
                return null;
            }

            // The `as T` cast turns "no match" from Array.Find into null as well.
            return Array.Find(abstractVApp.Section, section => section is T) as T;
        }

        /// <summary>
        /// Builds a VM from a full VM view and its parent vApp instead of from a query record.
        /// Hardware, status and guest OS values are read from the view's OVF sections.
        /// </summary>
        internal CIVM CreateVmByView(Vm view, CIVApp vApp, VApp vAppView)
        {
            // The VDC reference comes from the parent vApp view's "up" link with the VDC media
            // type. When no such link exists the VM has no VDC reference.
            Link vdcLink = LinkUtil.GetLink(vAppView.Link, "up", "application/vnd.evteto.vcloud.vdc+xml");
            OvfVirtualHardwareSection vhwSection = GetSection<OvfVirtualHardwareSection>(view);
            // These defaults stay in place when the hardware section or the matching items are
            // absent: default version, -1 CPUs and -1 MB.
            VMVersion version = default(VMVersion);
            int cpu = -1;
            decimal memory = -1;

            if (vhwSection != null)
            {
                // The hardware version is taken from the virtual system type string.
                version = EnumConvertionUtil.ConvertVMVersionFromView(vhwSection.System.VirtualSystemType.Value);

                // Array.Find returns the first item with the CPU resource type; its virtual
                // quantity is taken as the CPU count.
                OvfRASD cpuElement = Array.Find(vhwSection.Item,
                    rasd => rasd.ResourceType.Value == VMServiceImpl.CpuResourceType);

                if (cpuElement != null)
                {
                    cpu = (int)cpuElement.VirtualQuantity.Value;
                }

                OvfRASD memoryElement = Array.Find(vhwSection.Item,
                    rasd => rasd.ResourceType.Value == VMServiceImpl.MemoryResourceType);

                decimal memoryQty;
                // Memory is set only when the memory item exists and its allocation units can be
                // turned into a byte count. Otherwise it stays -1.
                if (memoryElement != null &&
                    ProgrammaticUnitHelper.TryGetBytes(
                    memoryElement.AllocationUnits.Value, (decimal)memoryElement.VirtualQuantity.Value, out memoryQty))
                {
                     // Converts bytes to megabytes. For example, 2147483648 bytes / 1048576 gives
                     // 2048.
                     memory = memoryQty / 1048576m;
                }
            }

            // Used when the view carries no status value.
            CIVAppStatus status = CIVAppStatus.Undeployed;

            if (view.Status != null)
            {
                status = EnumConvertionUtil.ConvertToCIVAppStatus(view.Status.Value);
            }

            // When the OS section is missing, the guest OS is left null.
            OvfOperatingSystemSection osSection = VMServiceImpl.GetSection<OvfOperatingSystemSection>(view);
            string guestOS = null;

            if (osSection != null)
            {
                guestOS = osSection.Description.Value;
            }

            // The org reference and org object both come from the parent vApp, and isDeleted is
            // always false for view-built VMs.
            return new CIVMImpl(
                id: view.Id,
                name: view.Name,
                href: view.Href,
                type: view.Type,
                connection: Client,
                orgRef: vApp.Org.Href,
                orgInteropObject: vApp.Org,
                orgVdcRef: vdcLink == null ? null : vdcLink.Href,
                vAppRef: vApp.Href,
                hardwareVersion: version,
                status: status,
                isDeleted: false,
                guestOs: guestOS,
                cpuCount: cpu,
                memoryMB: memory
                );
        }

        /// <summary>
        /// Each power method follows the same pattern: check for null, open the VM view by href,
        /// start the remote task, and return it through TaskService by its id.
        /// </summary>
        public TaskInterop StartVM(CIVMInterop vm)
        {
            // A null VM throws NullReferenceException here, before any request and outside the
            // conversion below.
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {
                // A new view bound to the VM's href is opened on every call; nothing is cached.
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task;
                // Deploys with the argument set to true.
                task = ((AbstractVApp)view).Deploy_Task(true);
                // Looks up the task by id so that callers get a TaskInterop rather than the raw
                // view task.
                return Client.TaskService.GetTaskById(task.Id);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.StartVM.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Calls Reset_Task on the VM view and returns the resulting task.
        /// </summary>
        public TaskInterop RestartVM(CIVMInterop vm)
        {
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task;
                // Reset_Task acts on the VM itself, unlike RestartVMGuest, which calls
                // Reboot_Task.
                task = ((AbstractVApp)view).Reset_Task();
                return Client.TaskService.GetTaskById(task.Id);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.RestartVM.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Suspends the VM by undeploying it with the Suspend power action.
        /// </summary>
        public TaskInterop SuspendVM(CIVMInterop vm)
        {
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {

                // The undeploy parameters choose what happens to power, and they are the only
                // difference between SuspendVM, StopVM and StopVMGuest.
                UndeployVAppParams parameters = new UndeployVAppParams();
                // The Suspend power action comes from the vApp service's UndeployPowerAction
                // values.
                parameters.UndeployPowerAction = VAppServiceImpl.UndeployPowerAction.Suspend;
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task = ((AbstractVApp)view).Undeploy_Task(parameters);
                return Client.TaskService.GetTaskById(task.Id);

            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.SuspendVM.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Undeploys the VM with the Default power action and returns the task.
        /// </summary>
        public TaskInterop StopVM(CIVMInterop vm)
        {
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {
                UndeployVAppParams parameters = new UndeployVAppParams();
                // The Default action is used here, where StopVMGuest uses Shutdown.
                parameters.UndeployPowerAction = VAppServiceImpl.UndeployPowerAction.Default;
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task = ((AbstractVApp)view).Undeploy_Task(parameters);
                return Client.TaskService.GetTaskById(task.Id);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.StopVM.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Calls Reboot_Task, wrapped in its own error key.
        /// </summary>
        public TaskInterop RestartVMGuest(CIVMInterop vm)
        {
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task;

                // Reboot_Task is the guest-level counterpart of Reset_Task used by RestartVM.
                task = ((AbstractVApp)view).Reboot_Task();
                return Client.TaskService.GetTaskById(task.Id);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.RestartVMGuest.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Undeploys the VM with the Shutdown power action and returns the task.
        /// </summary>
        public TaskInterop StopVMGuest(CIVMInterop vm)
        {
            if (vm == null)
            {
                throw new NullReferenceException();
            }

            try
            {
                UndeployVAppParams parameters = new UndeployVAppParams();
                // Shutdown is the action that separates this from StopVM's Default undeploy.
                parameters.UndeployPowerAction = VAppServiceImpl.UndeployPowerAction.Shutdown;
                Vm view = new Vm(vm.Href, base.Client.ConnectivityService.ViewClient);
                Task task = ((AbstractVApp)view).Undeploy_Task(parameters);
                return Client.TaskService.GetTaskById(task.Id);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.StopVMGuest.Error", Client.ConnectionId);
            }
        }

    }
}
