/*
 * Exposes vApp network operations for a cloud client: creating and updating networks through
 * helper classes, looking them up, deleting them, and converting between IP range lists and view
 * objects. Every lookup funnels into the private GetVAppNetwork, which runs an admin or non-admin
 * query, depending on IsSysAdmin, to get records. Each record's full VAppNetwork view is then
 * fetched and filtered by connection type and parent network. CreateVAppNetwork merges each record
 * and its view into a CIVAppNetworkImpl. Per-item failures inside loops are passed to the shared
 * error service and skipped, so enumeration continues with the rest.
 */
using System;
using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Tasks;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using CloudClientUtilityNs10 = EvteTo.VimAutomation.Cloud.Util10.CommonUtil;
using CommonUtilityNs10 = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    /// <summary>
    /// Implements VAppNetworkService on top of BaseServiceImpl and reaches the query, view, task
    /// and sibling network services through Client.
    /// </summary>
    internal class VAppNetworkServiceImpl : BaseServiceImpl, VAppNetworkService
    {
        // 'vApp' is the URL name for the Vapp parameter in the query filter.
        private const string VAPP_FIELD_NAME = "vApp";
        // 'orgNetwork' is the URL name for the OrgNetwork parameter in the query filter.
        private const string ORGNETWORK_FIELD_NAME = "orgNetwork";

        public VAppNetworkServiceImpl(CIClientImpl client) : base(client) {}

        /// <see cref="VAppNetworkService.CreateDirectCiVAppNetwork"/>
        public TaskInterop CreateDirectCiVAppNetwork(CIVAppInterop vapp, OrgNetworkBaseInterop parentNetwork)
        {
            // A fresh creation helper is built for each call, so no creation state is kept on this
            // service between calls.
            return new VAppNetworkCreationHelper(Client).CreateDirectCiVAppNetwork(vapp, parentNetwork);
        }

        /// <summary>
        /// Creates a routed vApp network by passing every setting unchanged to a new
        /// VAppNetworkCreationHelper, which builds the request and returns the resulting task.
        /// </summary>
        public TaskInterop CreateRoutedCiVAppNetwork(string description, bool firewallEnabled, string dnsSuffix, IPAddress gateway, string name, IPAddress netmask, OrgNetworkBaseInterop parentNetwork, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool, CIVAppInterop vapp)
        {
            return new VAppNetworkCreationHelper(Client).CreateRoutedCiVAppNetwork(description, firewallEnabled, dnsSuffix, gateway, name, netmask, parentNetwork, primaryDns, secondaryDns, staticIpPool, vapp);
        }

        /// <summary>
        /// Convert the list of IP ranges to their corresponding view data object
        /// </summary>
        /// <param name="staticIpPool">The list of IP ranges</param>
        /// <returns>IP ranges data object</returns>
        internal static IpRanges ConvertIpRangeListToView(IPRangeList staticIpPool)
        {
            // The output array is sized to the pool up front, so an empty pool yields an IpRanges
            // whose IpRange array has length zero rather than null.
            var ipRange = new IpRanges { IpRange = new IpRange[staticIpPool.Count] };
            
            for (var i = 0; i < staticIpPool.Count; i++)
            {
                var currentIpRange = staticIpPool[i];
                ipRange.IpRange[i] = new IpRange
                {
                    StartAddress = currentIpRange.FirstAddress.ToString(),
                    EndAddress = currentIpRange.LastAddress.ToString()
                };
            }
            return ipRange;
        }


        /// <see cref="VAppNetworkService.UpdateVAppNetworkBasicSettings"/>
        public IEnumerable<TaskInterop> UpdateVAppNetworkBasicSettings(IList<CIVAppNetworkInterop> networkList, string description, string dnsSuffix, string name, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool)
        {
            // Basic settings such as name, DNS and static pool go through the update helper, which
            // yields one task per network it updates.
            return new VAppNetworkUpdateHelper(Client).UpdateVAppNetworkBasicSettings(
                networkList, description, dnsSuffix, name, primaryDns, secondaryDns, staticIpPool);
        }

        /// <see cref="VAppNetworkService.UpdateVAppNetworkUplinkSettings"/>
        public IEnumerable<TaskInterop> UpdateVAppNetworkUplinkSettings(IList<CIVAppNetworkInterop> networkList, bool? fenced, bool? firewallEnabled, bool? natEnabled, OrgNetworkBaseInterop parentNetwork)
        {
            // Nullable flags let callers leave fenced, firewall or NAT settings unspecified; the
            // helper receives them as given.
            return new VAppNetworkUpdateHelper(Client).UpdateVAppNetworkUplinkSettings(networkList, fenced, firewallEnabled, natEnabled, parentNetwork);
        }

        /// <summary>
        /// Lists vApp networks for the given vApps, or for every visible vApp when the list is null
        /// or empty, applying the name and connection type filters in both cases.
        /// </summary>
        public IEnumerable<CIVAppNetworkInterop> GetVAppNetwork(
            CIVAppInterop[] vappList,
            string[] nameFilter,
            CIVAppNetworkConnectionType[] connectionType)
        {
            // With no vApps given, a single query runs with no server-side filter and no parent
            // network restriction.
            if (vappList == null
               || CommonUtilityNs10.IsEmpty(vappList))
            {
                IEnumerable<CIVAppNetworkImpl> allNetworks;
                try
                {
                    allNetworks = this.GetVAppNetwork(null,
                        nameFilter, connectionType, null);
                }
                catch (Exception ex)
                {
                    // Failures here are converted and rethrown rather than reported, since there
                    // is no per-vApp loop to continue.
                    throw ExceptionUtil.ConvertException(
                        ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError", this.Client.ConnectionId);
                }

                foreach (var vappNetwork in allNetworks)
                {
                    yield return vappNetwork;
                }
            }
            else
            {
                foreach (var vapp in vappList)
                {
                    // Builds a server-side filter such as "vApp==<id>" so the query returns only
                    // that vApp's networks.
                    string serverSideFilter = string.Format("{0}=={1}",
                             VAPP_FIELD_NAME, vapp.Id);

                    IEnumerable<CIVAppNetworkImpl> foundNetworks;
                    try
                    {
                        // The results are collected into an array inside the try, so query
                        // failures for this vApp surface here, where they can be reported and
                        // skipped.
                        foundNetworks = CommonUtilityNs10.CollectStreamToArray(this.GetVAppNetwork(serverSideFilter,
                            nameFilter, connectionType, null));
                    }
                    catch (Exception ex)
                    {
                        // Reports the converted error through the shared error service and moves
                        // on to the next vApp instead of ending the whole enumeration.
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(
                            (VimException)ExceptionUtil.ConvertException(
                            ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError",
                            this.Client.ConnectionId));
                        continue;
                    }

                    foreach (CIVAppNetworkImpl foundNetwork in foundNetworks)
                    {
                        yield return foundNetwork;
                    }
                }
            }
        }

        /// <see cref="VAppNetworkService.GetVAppNetworkByExactName"/>
        public CIVAppNetworkInterop GetVAppNetworkByExactName(string name, CIVAppInterop vapp)
        {
            // Both arguments are required; an empty name is rejected with the same
            // ArgumentNullException as a null one.
            if (vapp == null)
            {
                throw new ArgumentNullException("vapp");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            string serverSideFilter = null;
            CIVAppNetworkImpl network = null;

            serverSideFilter = string.Format("{0}=={1}",
                VAPP_FIELD_NAME, vapp.Id);

            IEnumerable<CIVAppNetworkImpl> foundNetworks;
            try
            {
                // The exact name is passed as a one-element name filter, and the query is limited
                // to this vApp's id, with no connection type or parent filter.
                foundNetworks = this.GetVAppNetwork(serverSideFilter,
                    new string[] { name }, null, null);
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(
                    ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetworkByExactName_CIError", this.Client.ConnectionId);
            }

            // Materialising the results gives a first match or nothing; when several networks
            // share the name, only the first one returned is kept.
            CIVAppNetworkImpl[] foundNetworkArray = CommonUtilityNs10.CollectStreamToArray(foundNetworks);
            if (!CommonUtilityNs10.IsEmpty(foundNetworkArray))
            {
                network = foundNetworkArray[0];
            }

            // Returns null rather than throwing when the vApp has no network with that name.
            return network;
        }

        /// <see cref="VAppNetworkService.GetVAppNetwork(OrgNetworkBaseInterop[], string[], CIVAppNetworkConnectionType[])"/>
        public IEnumerable<CIVAppNetworkInterop> GetVAppNetwork(
           OrgNetworkBaseInterop[] orgNetworkList,
           string[] nameFilter,
           CIVAppNetworkConnectionType[] connectionType)
        {
            // An empty org network array is rejected with ArgumentNullException, the same as a
            // null one, so this overload always needs at least one org network.
            if (CommonUtilityNs10.IsEmpty(orgNetworkList))
            {
                throw new ArgumentNullException("orgNetworkList");
            }
            else
            {
                foreach (var orgNetwork in orgNetworkList)
                {
                    // Builds an "orgNetwork==<id>" filter to find the relation records tying this
                    // org network to vApps.
                    string serverSideFilter = string.Format("{0}=={1}",
                             ORGNETWORK_FIELD_NAME, orgNetwork.Id);

                    // Get the org network to vApp network relations.
                    var orgNetworkRelationRecords = Client.QueryService.GetIdRecords<QueryResultVAppOrgNetworkRelationRecord>(serverSideFilter);

                    // Each relation record's Id is used as the vApp id in a second query, and the
                    // org network's Id is passed as the parent filter so only networks actually
                    // parented by it remain.
                    foreach (var orgNetworkRelationRecord in orgNetworkRelationRecords)
                    {
                        // Now we use the apiNetworkRelationRecord to get the 
                        // actual vAppNetworks
                        serverSideFilter = string.Format("{0}=={1}",
                             VAPP_FIELD_NAME, orgNetworkRelationRecord.Id);

                        IEnumerable<CIVAppNetworkImpl> foundNetworks;
                        try
                        {
                            // Collecting into an array here keeps query failures inside this try,
                            // so a failing relation is reported and the loop continues with the
                            // next one.
                            foundNetworks = CommonUtilityNs10.CollectStreamToArray(this.GetVAppNetwork(serverSideFilter,
                                nameFilter, connectionType, orgNetwork.Id));
                        }
                        catch (Exception ex)
                        {
                            CoreServiceFactory.CoreService.ErrorService.ProcessError(
                                (VimException)ExceptionUtil.ConvertException(
                                ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError",
                                this.Client.ConnectionId));
                            continue;
                        }

                        foreach (CIVAppNetworkImpl foundNetwork in foundNetworks)
                        {
                            yield return foundNetwork;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves vApp networks directly by id, fetching views for all ids in one GetCiView call
        /// and then a query record per view for the fields only the record carries.
        /// </summary>
        public IEnumerable<CIVAppNetworkInterop> GetVAppNetwork(params string[] idList)
        {
            var resultViews = Client.ViewService.GetCiView(
                                    idList, null, true);

            foreach (var resultView in resultViews)
            {
                CIVAppNetworkImpl vappnetwork = null;

                // Any view that is not a VAppNetwork makes the whole enumeration throw at that
                // point, after earlier valid networks have already been yielded.
                if (resultView is VAppNetwork)
                {
                    var id = resultView as VAppNetwork;

                    // Admins and non-admins read different query record types, so each branch
                    // looks up its own record by view id and name.
                    if (IsSysAdmin)
                    {
                        QueryResultAdminVAppNetworkRecord vappNetworkQueryRecord;
                        try
                        {
                            vappNetworkQueryRecord = Client.QueryService.GetIdRecordByView<QueryResultAdminVAppNetworkRecord>(id.Id, id.Name);
                        }
                        catch (Exception ex)
                        {
                            // A failed record lookup is reported and that id is skipped, while the
                            // remaining ids are still processed.
                            CoreServiceFactory.CoreService.ErrorService.ProcessError(
                                (VimException)ExceptionUtil.ConvertException(
                                ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError",
                                this.Client.ConnectionId));
                            continue;
                        }

                        vappnetwork = CreateVAppNetwork(vappNetworkQueryRecord, (VAppNetwork)resultView);
                    }
                    else
                    {
                        QueryResultVAppNetworkRecord vAppNetworkQueryRecord;
                        try
                        {
                            vAppNetworkQueryRecord = Client.QueryService.GetIdRecordByView<QueryResultVAppNetworkRecord>(id.Id, id.Name);
                        }
                        catch (Exception ex)
                        {
                            CoreServiceFactory.CoreService.ErrorService.ProcessError(
                                (VimException)ExceptionUtil.ConvertException(
                                ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError",
                                this.Client.ConnectionId));
                            continue;
                        }

                        vappnetwork = CreateVAppNetwork(vAppNetworkQueryRecord, (VAppNetwork)resultView);
                    }
                    yield return vappnetwork;
                }
                else
                {
                    // If its not a vApp network, its an invalid argument.
                    throw new InvalidArgument(
                        "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_InvalidId", 
                        string.Format(Resources.Strings.CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_InvalidId,
                        (resultView is Entity) ? ((Entity)resultView).Id : string.Join(", ", idList)), "Id", this.Client.ConnectionId);
                }
            }
        }

        /// <summary>
        /// Builds a CIVAppNetworkImpl from only an id and a name, with no query or view lookup,
        /// using the constructor overload that takes just these and the client.
        /// </summary>
        internal CIVAppNetworkImpl CreateSmartLazyVAppNetwork(string id, string name)
        {
            return new CIVAppNetworkImpl(id, name, Client);
        }

        /// <summary>
        /// Returns the collection of vAppNetworks given a set of filter parameters.
        /// </summary>
        /// <param name="serverSideFilter">The server side filter. Null should be passed
        /// if no server side filtering is to be done.
        /// </param>
        /// <param name="nameFilter">The client-side name filter.
        ///            This filter can contain wildcard characters.</param>
        /// <param name="connectionType">The connection type to filter on.</param>
        /// <param name="parentNetwork">The parent network to filter on.</param>
        /// <returns>The collection of vAppNetworks filtered by the parameters
        /// provided.</returns>
        private IEnumerable<CIVAppNetworkImpl> GetVAppNetwork(
            string serverSideFilter,
            string[] nameFilter,
            IEnumerable<CIVAppNetworkConnectionType> connectionType,
            string parentNetwork)
        {
            // The admin and non-admin branches mirror each other and differ only in the record
            // type queried and the processing method used.
            if (IsSysAdmin)
            {
                IEnumerable<QueryResultAdminVAppNetworkRecord> vappNetworkQueryRecords = null;
                try
                {
                    // A non-empty name filter switches to the wildcard-name query; otherwise all
                    // records matching the server-side filter are returned, and a null filter
                    // means no server-side restriction.
                    if (!CommonUtilityNs10.IsEmpty(nameFilter))
                    {
                        vappNetworkQueryRecords = Client.QueryService
                         .GetIdRecordsByWildcardNames<QueryResultAdminVAppNetworkRecord>(nameFilter, serverSideFilter);
                    }
                    else
                    {
                        vappNetworkQueryRecords = Client.QueryService
                        .GetIdRecords<QueryResultAdminVAppNetworkRecord>(serverSideFilter);
                    }
                }
                catch (Exception ex)
                {
                    // Query setup failures are converted and rethrown; per-record failures are
                    // handled later in the processing method.
                    throw ExceptionUtil.ConvertException(
                       ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError", this.Client.ConnectionId);
                }
                
                // The connection type and parent network filters can only be checked against each
                // network's full view, so they are applied after the query rather than on the
                // server.
                var foundNetworks = this.ProcessAdminVAppNetworkQueryRecords(
                    vappNetworkQueryRecords, 
                    connectionType, 
                    parentNetwork);
                foreach (var foundNetwork in foundNetworks)
                {
                    yield return foundNetwork;
                }

            }
            else
            {
                // Non-admin query records are handled the same way, so the name filter switches
                // between wildcard lookup and plain filtered query here too.
                IEnumerable<QueryResultVAppNetworkRecord> vappNetworkQueryRecords = null;
                try
                {
                    if (!CommonUtilityNs10.IsEmpty(nameFilter))
                    {
                        vappNetworkQueryRecords = Client.QueryService
                         .GetIdRecordsByWildcardNames<QueryResultVAppNetworkRecord>(nameFilter, serverSideFilter);
                    }
                    else
                    {
                        vappNetworkQueryRecords = Client.QueryService
                        .GetIdRecords<QueryResultVAppNetworkRecord>(serverSideFilter);
                    }
                }
                catch (Exception ex)
                {
                    throw ExceptionUtil.ConvertException(
                       ex, "CloudImpl_VAppNetworkServiceImpl_GetVAppNetwork_CIError", this.Client.ConnectionId);
                }

                var foundNetworks = this.ProcessVAppNetworkQueryRecords(
                    vappNetworkQueryRecords, 
                    connectionType, 
                    parentNetwork);
                foreach (var foundNetwork in foundNetworks)
                {
                    yield return foundNetwork;
                }
            }
        }

        /// <summary>
        /// For each admin record, fetches the network's view, drops records that fail the
        /// connection type or parent filter, and builds the network object from record and view.
        /// </summary>
        private IEnumerable<CIVAppNetworkImpl> ProcessAdminVAppNetworkQueryRecords(
            IEnumerable<QueryResultAdminVAppNetworkRecord> orgAdminNetworkRecords,
            IEnumerable<CIVAppNetworkConnectionType> connectionTypeFilter,
            string parentNetwork)
        {
            foreach (var adminQueryRecord in orgAdminNetworkRecords)
            {
                VAppNetwork networkView;
                try
                {
                    // The view is fetched by the record id and cast directly to VAppNetwork; any
                    // failure, including a failed cast, is reported and that record is skipped.
                    networkView = (VAppNetwork)Client.ConnectivityService.ViewClient.GetView(adminQueryRecord.Id, null, true);
                }
                catch (Exception ex)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(
                        (VimException)ExceptionUtil.ConvertException(
                        ex, "CloudImpl_VAppNetworkServiceImpl_ProcessAdminVAppNetworkQueryRecords_CIError",
                        this.Client.ConnectionId));
                    continue;
                }

                // Check parameters
                if (!this.MatchVAppNetworkView(networkView, connectionTypeFilter, parentNetwork))
                {
                    continue;
                }

                yield return this.CreateVAppNetwork(adminQueryRecord, networkView);
            }
        }

        /// <summary>
        /// Non-admin twin of ProcessAdminVAppNetworkQueryRecords: it fetches each view, filters it
        /// and yields built networks in record order.
        /// </summary>
        private IEnumerable<CIVAppNetworkImpl> ProcessVAppNetworkQueryRecords(
            IEnumerable<QueryResultVAppNetworkRecord> orgNetworkRecords,
           IEnumerable<CIVAppNetworkConnectionType> connectionTypeFilter,
            string parentNetwork)
        {
            foreach (var queryRecord in orgNetworkRecords)
            {
                VAppNetwork networkView;
                try
                {
                    // A failure to fetch or cast the view is reported and only this record is
                    // dropped.
                    networkView = (VAppNetwork)Client.ConnectivityService.ViewClient.GetView(queryRecord.Id, null, true);
                }
                catch (Exception ex)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(
                        (VimException)ExceptionUtil.ConvertException(
                        ex, "CloudImpl_VAppNetworkServiceImpl_ProcessAdminVAppNetworkQueryRecords_CIError",
                        this.Client.ConnectionId));
                    continue;
                }

                if (!this.MatchVAppNetworkView(networkView, connectionTypeFilter, parentNetwork))
                {
                    continue;
                }

                yield return this.CreateVAppNetwork(queryRecord, networkView);
            }
        }

        /// <summary>
        /// Builds a network from an admin record plus its view: address fields come from the
        /// record, while parent, fence mode, services and static pool come from the view.
        /// </summary>
        private CIVAppNetworkImpl CreateVAppNetwork(QueryResultAdminVAppNetworkRecord adminQueryRecord,  VAppNetwork vappNetworkView)
        {
            IPAddress gateway;
            // TryParse results are ignored, so a missing or malformed address in the record leaves
            // that field null instead of throwing.
            IPAddress.TryParse(adminQueryRecord.Gateway, out gateway);
            IPAddress primaryDns;
            IPAddress.TryParse(adminQueryRecord.Dns1, out primaryDns);
            IPAddress secondaryDns;
            IPAddress.TryParse(adminQueryRecord.Dns2, out secondaryDns);
            IPAddress netMask;
            IPAddress.TryParse(adminQueryRecord.Netmask, out netMask);

            // The containing vApp is created lazily from the record's vApp reference and name,
            // without fetching it here.
            var containingVApp = Client.VAppService.CreateSmartLazyVApp(adminQueryRecord.VApp, adminQueryRecord.VappName);

            OrgNetworkImpl parentNetworkImpl = null;
            OrgVdcNetworkImpl parentOrgVdcNetwork = null;
            var natEnabled = false;
            var firewallEnabled = false;
            var connectionType = CIVAppNetworkConnectionType.Routed;
            // With no parent network in the configuration, both parent references stay null, which
            // is the case for isolated networks.
            if (vappNetworkView.Configuration.ParentNetwork != null)
            {
                // The same parent reference is wrapped twice, once as an org network and once as
                // an org VDC network, and both are passed on to the result.
                parentNetworkImpl = Client.OrganizationNetworkService.CreateSmartLazyOrgNetwork(vappNetworkView.Configuration.ParentNetwork);
                parentOrgVdcNetwork = Client.OrgVdcNetworkService.CreateSmartLazyOrgVdcNetwork(vappNetworkView.Configuration.ParentNetwork);
            }

            connectionType = GetNetworkConnectionType(vappNetworkView.Configuration);

            // NAT and firewall status are read only for Routed networks, so every other connection
            // type reports both as false.
            if (connectionType == CIVAppNetworkConnectionType.Routed)
            {
                GetNetworkServicesStatus(vappNetworkView.Configuration, out natEnabled, out firewallEnabled);
            }

            return new CIVAppNetworkImpl(
                adminQueryRecord.Id,
                adminQueryRecord.Name,
                vappNetworkView.Description,
                vappNetworkView.Href,
                "application/vnd.evteto.vcloud.network+xml",
                gateway,
                primaryDns,
                secondaryDns,
                netMask,
                adminQueryRecord.DnsSuffix,
                this.GetStaticIpPool(vappNetworkView),
                // Network Type
                connectionType,
                // Firewall Status
                firewallEnabled,
                // NAT status
                natEnabled,
                parentNetworkImpl,
                parentOrgVdcNetwork,
                containingVApp,
                vappNetworkView,
                Client);

        }

        /// <summary>
        /// Derives the static IP pool from the view's IP scope ranges, choosing the scope by API
        /// version, and converts it with the org network service's shared helper.
        /// </summary>
        private IPRangeList GetStaticIpPool(VAppNetwork vappNetworkView)
        {
            var ipScope = GetIpScopeFromNetworkConfig(vappNetworkView.Configuration);
            return OrganizationNetworkServiceImpl.GetStaticIPPool(ipScope.IpRanges);
        }

        /// <summary>
        /// When the connection reports API version 1.5 the configuration has a single IpScope;
        /// otherwise the first entry of the IpScopes collection is used, which needs at least one
        /// scope.
        /// </summary>
        internal IpScope GetIpScopeFromNetworkConfig(NetworkConfiguration networkConfiguration)
        {
            IpScope ipScope;
            if (Client.ConnectivityService.IsApiVersion(1, 5, null))
            {
                ipScope = networkConfiguration.IpScope;
            }
            else
            {
                ipScope = networkConfiguration.IpScopes.IpScope[0];
            }

            return ipScope;
        }

        /// <summary>
        /// Same version-dependent choice as the overload above, applied to the NetworkConfiguration
        /// nested inside a VAppNetworkConfiguration.
        /// </summary>
        internal IpScope GetIpScopeFromNetworkConfig(VAppNetworkConfiguration configuration)
        {
            IpScope ipScope;
            if (Client.ConnectivityService.IsApiVersion(1, 5, null))
            {
                ipScope = configuration.Configuration.IpScope;
            }
            else
            {
                ipScope = configuration.Configuration.IpScopes.IpScope[0];
            }

            return ipScope;
        }

        /// <summary>
        /// Builds a network from a non-admin record plus its view, following the same steps as the
        /// admin overload.
        /// </summary>
        private CIVAppNetworkImpl CreateVAppNetwork(QueryResultVAppNetworkRecord queryRecord, VAppNetwork vappNetworkView)
        {
            IPAddress gateway;
            // Unparseable or missing addresses leave the matching IPAddress null, since the
            // TryParse result is not checked.
            IPAddress.TryParse(queryRecord.Gateway, out gateway);
            IPAddress primaryDns;
            IPAddress.TryParse(queryRecord.Dns1, out primaryDns);
            IPAddress secondaryDns;
            IPAddress.TryParse(queryRecord.Dns2, out secondaryDns);
            IPAddress netMask;
            IPAddress.TryParse(queryRecord.Netmask, out netMask);

            var containingVApp = Client.VAppService.CreateSmartLazyVApp(queryRecord.VApp, queryRecord.VAppName);

            OrgNetworkImpl parentNetworkImpl = null;
            OrgVdcNetworkImpl parentOrgVdcNetwork = null;
            var natEnabled = false;
            var firewallEnabled = false;
            var connectionType = CIVAppNetworkConnectionType.Routed;
            if (vappNetworkView.Configuration.ParentNetwork != null)
            {
                parentNetworkImpl = Client.OrganizationNetworkService.CreateSmartLazyOrgNetwork(vappNetworkView.Configuration.ParentNetwork);
                parentOrgVdcNetwork = Client.OrgVdcNetworkService.CreateSmartLazyOrgVdcNetwork(vappNetworkView.Configuration.ParentNetwork);
            }

            connectionType = GetNetworkConnectionType(vappNetworkView.Configuration);
            // In this overload, NAT and firewall status are read from the view for every
            // connection type, not only for Routed.
            GetNetworkServicesStatus(vappNetworkView.Configuration, out natEnabled, out firewallEnabled);

            return new CIVAppNetworkImpl(
                queryRecord.Id,
                queryRecord.Name,
                vappNetworkView.Description,
                vappNetworkView.Href,
                "application/vnd.evteto.vcloud.network+xml",
                gateway,
                primaryDns,
                secondaryDns,
                netMask,
                queryRecord.DnsSuffix,
                this.GetStaticIpPool(vappNetworkView),
                connectionType,
                firewallEnabled,
                natEnabled,
                parentNetworkImpl,
                parentOrgVdcNetwork,
                containingVApp,
                vappNetworkView,
                Client);
        }

        /// <summary>
        /// Deletes each network by rewriting its vApp's network config section without that
        /// network's entry, yielding one task per successful update.
        /// </summary>
        public IEnumerable<CITaskInterop> DeleteVAppNetwork(ICollection<CIVAppNetworkInterop> networkList)
        {
            VAppNetworkViewHelper vappNetworkDeleteHelper =
                new VAppNetworkViewHelper(this.Client);

            foreach(CIVAppNetworkInterop vappNetworkInterop in networkList)
            {
                //lock the resources
                using (var transactionStarted =
                    this.Client.TaskService.ConflictingTaskTracker.BeginTransaction(vappNetworkInterop.VApp.Uid))
                {
                    Task task = null;
                    // The config section is fetched outside the try, so a failure here propagates
                    // out of the enumeration instead of being reported and skipped.
                    NetworkConfigSection networkConfigSection = vappNetworkDeleteHelper.GetVAppNetworkConfigSection(vappNetworkInterop);

                    // Removing a vAppNetwork from the network config is as simple as removing
                    // the specific vAppNetworkConfiguration object and updating the server data.
                    try
                    {
                        // The helper gives the position of this network's configuration inside
                        // NetworkConfig; it is cast to int for RemoveAt.
                        var networkIndex = vappNetworkDeleteHelper.LocateVAppNetworkConfigurationIndexForNetwork(networkConfigSection, vappNetworkInterop);

                        // Remove the network ...
                        var vappNetworkConfigurationList = new List<VAppNetworkConfiguration>(networkConfigSection.NetworkConfig);
                        // The array is copied to a list because arrays cannot shrink; the
                        // remaining entries keep their order when written back.
                        vappNetworkConfigurationList.RemoveAt((int)networkIndex);
                        networkConfigSection.NetworkConfig = vappNetworkConfigurationList.ToArray();

                        // ... and updte the server.
                        task = CloudClientUtilityNs10.InsistExecuteTask<Task>(
                            networkConfigSection.UpdateServerData_Task);
                    }
                    catch (Exception exception)
                    {
                        // On failure the error is reported and task stays null, so nothing is
                        // yielded for this network and the transaction is disposed without
                        // Complete.
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(
                            (VimException)ExceptionUtil.ConvertException(
                                exception,
                                "CloudImpl_VAppNetworkUpdateHelper_UpdateVAppNetworkUplinkSettings_CIError",
                                this.Client.ConnectionId));
                    }
                    if (task != null)
                    {
                        // Only a successfully started task is wrapped, marked complete on the
                        // transaction, and yielded.
                        CITaskImpl citask = CiTaskServiceProviderImpl.CreateTaskByView(task, this.Client, null);
                        transactionStarted.Complete(citask);
                        yield return citask;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the view passes both optional filters: the parent network id, if
        /// given, and the connection type list, if not empty.
        /// </summary>
        private bool MatchVAppNetworkView(
            VAppNetwork vappNetworkView, 
            IEnumerable<CIVAppNetworkConnectionType> connectionTypeFilter, 
            string parentNetwork
            )
        {
            var vappNetworkConfiguration = vappNetworkView.Configuration;
            bool matchFound = true;
            if (!string.IsNullOrEmpty(parentNetwork))
            {
                // A parent network filter never matches a network that has no parent.
                if (vappNetworkConfiguration.ParentNetwork == null)
                {
                    matchFound = false;
                }
                else
                {
                    // The parent id is taken from the parent's Href using the org network id type
                    // name and compared ignoring case, so "ABC" matches "abc".
                    matchFound = parentNetwork.Equals(IdUtil.GetIdFromUrl(vappNetworkConfiguration.ParentNetwork.Href,
                        OrgNetworkImpl.ApiTypeInfo.IdTypeName), StringComparison.OrdinalIgnoreCase);
                }
            }

            // The type filter is applied only if the parent check passed, and the network matches
            // when its derived type equals any listed type.
            if (matchFound && !CommonUtilityNs10.IsEmpty(connectionTypeFilter))
            {
                var connectionTypeToCheck = GetNetworkConnectionType(vappNetworkConfiguration);

                bool typeMatched = false;

                foreach (CIVAppNetworkConnectionType connectionType in connectionTypeFilter)
                {
                    if (connectionTypeToCheck == connectionType)
                    {
                        typeMatched = true;
                        break;
                    }
                }

                matchFound = typeMatched;
            }

            return matchFound;
        }

        /// <summary>
        /// Scans the configuration's feature list for firewall and NAT services; a later service of
        /// the same type overrides an earlier one, and a null IsEnabled counts as false.
        /// </summary>
        private static void GetNetworkServicesStatus(NetworkConfiguration vappNetworkConfiguration,
            out bool natEnabled, out bool firewallEnabled)
        {
            natEnabled = false;
            firewallEnabled = false;
            // With no features section, both flags stay false.
            if (vappNetworkConfiguration.Features != null)
            {
                foreach (var service in vappNetworkConfiguration.Features)
                {
                    if (service is FirewallService)
                    {
                        firewallEnabled = (service as FirewallService).IsEnabled.GetValueOrDefault();
                    }

                    if (service is NatService)
                    {
                        natEnabled = (service as NatService).IsEnabled.GetValueOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the fence mode case-insensitively: "bridged" becomes Direct and "isolated" becomes
        /// Isolated, while any other mode is Routed unless its IP scope is inherited, in which case
        /// it is Unknown.
        /// </summary>
        private CIVAppNetworkConnectionType GetNetworkConnectionType(
            NetworkConfiguration vappNetworkConfiguration)
        {
            CIVAppNetworkConnectionType connectionType;
            if (vappNetworkConfiguration.FenceMode.ToLower() == "bridged")
            {
                connectionType = CIVAppNetworkConnectionType.Direct;
            }
            else if (vappNetworkConfiguration.FenceMode.ToLower() == "isolated")
            {
                connectionType = CIVAppNetworkConnectionType.Isolated;
            }
            else
            {
                // Only fence modes other than bridged and isolated need the IP scope, so the
                // version-dependent lookup happens only on this path.
                var ipScope = GetIpScopeFromNetworkConfig(vappNetworkConfiguration);
                if (ipScope.IsInherited)
                {
                    connectionType = CIVAppNetworkConnectionType.Unknown;
                }
                else
                {
                    connectionType = CIVAppNetworkConnectionType.Routed;
                }
            }
            return connectionType;
        }

        /// <summary>
        /// Throws when two objects belong to different client connections, and returns silently
        /// when either object is null.
        /// </summary>
        internal static void TryVerifySameConnection(CIObjectInterop obj1, CIObjectInterop obj2, string parameterName1, string parameterName2)
        {
            if (null == obj1 || null == obj2)
            {
                return;
            }

            if (obj1.Client.ConnectionId != obj2.Client.ConnectionId)
            {
                // Only non-null parameter names go into the exception, while both connection ids
                // are always included, in argument order.
                List<string> parameterNames = new List<string>();
                if (null != parameterName1)
                {
                    parameterNames.Add(parameterName1);
                }
                if (null != parameterName2)
                {
                    parameterNames.Add(parameterName2);
                }
                throw new ConnectionMismatchExceptionImpl(parameterNames.ToArray(), new string[] { obj1.Client.ConnectionId, obj2.Client.ConnectionId });
            }
        }
    }
}
