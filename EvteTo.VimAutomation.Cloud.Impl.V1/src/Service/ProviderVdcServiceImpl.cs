/*
 * Looks up provider vDCs and builds ProviderVdcImpl objects from the cloud's VMWProviderVdc views,
 * filtered by id, name, external network or organization vDC. The public entry points check for a
 * system administrator and then hand off to two private iterators. The two-argument iterator
 * either resolves ids through the query service or lists every reference under ProviderVdcLink,
 * which must be set first. The three-argument iterator wraps it and fetches each view again to
 * test its networks. The work runs only as the caller enumerates, and a failing vDC is reported
 * through the error service and skipped rather than ending the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using CoreCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using ViCore = EvteTo.VimAutomation.ViCore.Util10.Common;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    internal class ProviderVdcServiceImpl : BaseServiceImpl, ProviderVdcService
    {
        /// <summary>
        /// Link whose Href GetAllProviderVdc reads to list every provider vDC when no id filter is
        /// given.
        /// </summary>
        private Link _providerVdcLink;

        public ProviderVdcServiceImpl(CIClientImpl client) : base(client)
        {
        }

        /// <summary>
        /// Must hold a link before any unfiltered lookup runs; if it is null, GetAllProviderVdc
        /// fails on the Href access and reports the converted error instead of returning
        /// references.
        /// </summary>
        internal Link ProviderVdcLink
        {
            get
            {
                return _providerVdcLink;
            }
            set
            {
                _providerVdcLink = value;
            }
        }

        /// <see cref="ProviderVdcService.GetProviderVdc(string[], ExternalNetworkInterop[], OrgVdc[])"/>
        public IEnumerable<ProviderVdcInterop> GetProviderVdc(
            string[] nameFilter, ExternalNetworkInterop[] externalNetwork, OrgVdc[] organizationVdc)
        {
            // This method is not an iterator, so the admin check and the id collection below run
            // as soon as it is called, while the fetching happens later during enumeration.
            Client.ConnectivityService.AssertUserIsSysAdmin(
                Strings.CloudImpl_ProviderVdcServiceImpl_GetProviderVdc_OperationName);

            // Filter by organization vDC on client side, because the CI does not support query by organization vDC
            var providerVdcIds = new List<string>();
            // Each element must be an OrgVdcInterop or the cast throws; org vDCs whose ProviderVdc
            // is null add nothing to the id list.
            if (!CoreCommonUtil.IsEmpty(organizationVdc))
            {
                foreach (var orgVdc in organizationVdc)
                {
                    var orgVdcInterop = (OrgVdcInterop)orgVdc;
                    if (orgVdcInterop.ProviderVdc != null)
                    {
                        providerVdcIds.Add(orgVdcInterop.ProviderVdc.Id);
                    }
                }
            }

            // With external networks given, each candidate's full view is fetched a second time so
            // that its available networks can be checked.
            if (!CoreCommonUtil.IsEmpty(externalNetwork))
            {
                return GetCloudProviderVdcByIdNameExtNetwork(
                    providerVdcIds.ToArray(), nameFilter, externalNetwork);
            }

            return GetCloudProviderVdcByIdNameExtNetwork(providerVdcIds.ToArray(), nameFilter);
        }

        /// <see cref="ProviderVdcService.GetProviderVdc(string[])"/>
        public IEnumerable<ProviderVdcInterop> GetProviderVdc(string[] idFilter)
        {
            // The id-only lookup passes a null name filter, so every id that resolves to a
            // provider vDC is returned.
            Client.ConnectivityService.AssertUserIsSysAdmin(
                Strings.CloudImpl_ProviderVdcServiceImpl_GetProviderVdc_OperationName);

            return GetCloudProviderVdcByIdNameExtNetwork(idFilter, null);
        }

        /// <see cref="ProviderVdcService.GetProviderVdcByIdNameExtNetwork(string[], string[], ExternalNetworkInterop[])"/>
        public IEnumerable<ProviderVdcInterop> GetProviderVdcByIdNameExtNetwork(
            string[] idFilter, string[] nameFilter, ExternalNetworkInterop[] externalNetwork)
        {
            // Unlike GetProviderVdc, a caller who is not a system administrator gets an empty list
            // here rather than a failed assertion.
            if (!IsSysAdmin)
            {
                return new List<ProviderVdcInterop>();
            }

            if (!CoreCommonUtil.IsEmpty(externalNetwork))
            {
                return GetCloudProviderVdcByIdNameExtNetwork(idFilter, nameFilter, externalNetwork);
            }

            return GetCloudProviderVdcByIdNameExtNetwork(idFilter, nameFilter);
        }

        /// <summary>
        /// Lazily creates an instance of provider vDC starting from its query string
        /// </summary>
        private IEnumerable<ProviderVdcInterop> GetCloudProviderVdcByIdNameExtNetwork(
            string[] idFilter, string[] nameFilter, ExternalNetworkInterop[] externalNetwork)
        {
            // Candidates come from the id/name iterator, so the network test runs only on vDCs
            // that already passed those filters.
            foreach (var providerVdc in GetCloudProviderVdcByIdNameExtNetwork(idFilter, nameFilter))
            {
                try
                {
                    var providerVdcResult = Client.ConnectivityService.ViewClient.GetView<VMWProviderVdc>(providerVdc.Href);
                    if (!ExternalNetworkFilter(providerVdcResult, externalNetwork))
                    {
                        continue;
                    }
                }
                catch (CIException ciExcepption)
                {
                    ExceptionUtil.HandleAccessViolationExceptionNonTerminating(ciExcepption);
                }

                yield return providerVdc;
            }
        }

        /// <summary>
        /// Filter provider VDCs by contained external networks
        /// </summary>
        private bool ExternalNetworkFilter(VMWProviderVdc providerVdc, ExternalNetworkInterop[] externalNetwork)
        {
            // An empty network filter accepts every vDC.
            if (!CoreCommonUtil.IsEmpty(externalNetwork))
            {
                // A vDC with no available networks cannot match a non-empty filter.
                if (providerVdc.AvailableNetworks == null || CoreCommonUtil.IsEmpty(providerVdc.AvailableNetworks.Network))
                {
                    return false;
                }

                // Accepts when any requested network name equals any available network name. For
                // example, a filter of "ext1" against available "ext1" and "ext2" passes, while
                // against "ext3" alone it fails.
                if (!Array.Exists(externalNetwork,
                        network => Array.Exists(providerVdc.AvailableNetworks.Network,
                             networkRef => networkRef.Name == network.Name)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Lazily creates an instance of provider vDC starting from its query string
        /// </summary>
        private IEnumerable<ProviderVdcInterop> GetCloudProviderVdcByIdNameExtNetwork(
            string[] idFilter, string[] nameFilter)
        {
            // A non-empty id filter takes the query path; otherwise every provider vDC under
            // ProviderVdcLink is listed.
            if (!CoreCommonUtil.IsEmpty(idFilter))
            {
                var result = Client.QueryService.GetEntitiesByIds(idFilter);
                if (result != null)
                {
                    foreach (var entity in result)
                    {
                        ProviderVdcImpl vdc = null;
                        // The query result is a generic entity, so the full provider vDC is
                        // reached through its alternate link of the admin provider vDC media type.
                        var alternateLink = LinkUtil.GetLink(entity.Link,
                                "alternate",
                                "application/vnd.evteto.admin.vmwprovidervdc+xml");
                        // Without that link the id is reported as not found and nothing is yielded
                        // for it.
                        if (alternateLink == null)
                        {
                            var exception = new CIEntityNotFoundException(entity.Id);
                            CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
                        }
                        else
                        {
                            // Create the vDC.
                            try
                            {
                                vdc = CreateProviderVdc(alternateLink.Href, Client);

                                // Filter by name.
                                if (!CoreCommonUtil.IsEmpty(nameFilter) && !Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, vdc.Name))
                                {
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Non-CI exceptions are converted with the connection id so that
                                // the error service always receives a CIException.
                                if (!(ex is CIException))
                                {
                                    ex = ExceptionUtil.ConvertException(ex,
                                        "CloudImpl_ProviderVdcServiceImpl_CreateProviderVdc",
                                        Client.ConnectionId);
                                }

                                CoreServiceFactory.CoreService.ErrorService.ProcessError(ex as CIException);
                            }

                            // vdc stays null when creation failed, so failed entries are skipped
                            // and enumeration goes on.
                            if (vdc != null)
                            {
                                yield return vdc;
                            }
                        }
                    }
                }
            }
            else
            {
                var result = GetAllProviderVdc();
                if (result != null)
                {
                    foreach (var providerVdcRef in result)
                    {
                        // Filter by name.
                        if (!CoreCommonUtil.IsEmpty(nameFilter) && 
                            !Sdk.Util10Ps.CommonUtil.MatchAny(nameFilter, providerVdcRef.Name))
                        {
                            continue;
                        }

                        ProviderVdcImpl vdc = null;

                        // Create the vDC.
                        try
                        {
                            vdc = CreateProviderVdc(providerVdcRef, Client);
                        }
                        catch (Exception ex)
                        {
                            if (!(ex is CIException))
                            {
                                ex = ExceptionUtil.ConvertException(ex, 
                                    "CloudImpl_ProviderVdcServiceImpl_CreateProviderVdc",
                                    Client.ConnectionId);
                            }

                            CoreServiceFactory.CoreService.ErrorService.ProcessError(ex as CIException);
                        }

                        if (vdc != null)
                        {
                            yield return vdc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an instance of provider vDC.
        /// </summary>
        public ProviderVdcImpl CreateProviderVdc(Reference reference, CIClientImpl client)
        {
            // Delegates to the href overload, so both overloads give the same result and failure
            // behaviour.
            return CreateProviderVdc(reference.Href, client);
        }

        /// <summary>
        /// Creates an instance of provider vDC.
        /// </summary>
        public ProviderVdcImpl CreateProviderVdc(string href, CIClientImpl client)
        {
            ProviderVdcImpl providerVdc = null;

            try
            {
                // When this fetch throws a CIException, it is passed to
                // SkipAccessViolationException and, if that returns, the method returns null;
                // callers treat null as nothing to yield.
                var result = client.ConnectivityService.ViewClient.GetView<VMWProviderVdc>(href);

                #region Initialize instance from result

                // Create vDC.
                var providerVdcId = result.Id;
                var providerVdcName = result.Name;
                var providerVdcDescription = result.Description;
                // The href passed in is stored as it is, not a value taken from the view.
                var providerVdcHref = href;
                var providerVdcType = result.Type;
                CIClientImpl providerVdcClient = client;
                // ComputeCapacity and its Cpu and Memory parts are read without null checks, so a
                // missing part raises a non-CI exception that the callers' catch converts. CPU
                // values are divided by 1000d to give the Ghz figures, so an allocation of 2500
                // becomes 2.5 and a null allocation stays null.
                double? providerVdcComputeCapacityCpuAllocationGhz = (result.ComputeCapacity.Cpu.Allocation == null) ? (double?)null : result.ComputeCapacity.Cpu.Allocation.Value / 1000d;
                // Total is used without a null test, unlike allocation, overhead and used.
                double? providerVdcComputeCapacityCpuTotalGhz = result.ComputeCapacity.Cpu.Total / 1000d;
                double? providerVdcComputeCapacityCpuOverheadGhz = (result.ComputeCapacity.Cpu.Overhead == null) ? (double?)null : result.ComputeCapacity.Cpu.Overhead.Value / 1000d;
                double? providerVdcComputeCapacityCpuUsedGhz = (result.ComputeCapacity.Cpu.Used == null) ? (double?)null : result.ComputeCapacity.Cpu.Used.Value / 1000d;
                // The hardware version and the status are mapped from the raw view values by
                // EnumConvertionUtil.
                VMVersion providerVdcHighestSupportedHardwareVersion = EnumConvertionUtil.ConvertToVMVersion(result.HighestSupportedHardwareVersion);
                bool? providerVdcIsEnabled = result.IsEnabled.Value;
                // Memory figures go through ConvertMBToGB unchanged, including any null value.
                decimal? providerVdcComputeCapacityMemoryAllocationGb = ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.ComputeCapacity.Memory.Allocation);
                decimal? providerVdcComputeCapacityMemoryTotalGb = ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.ComputeCapacity.Memory.Total);
                decimal? providerVdcComputeCapacityMemoryOverheadGb = ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.ComputeCapacity.Memory.Overhead);
                decimal? providerVdcComputeCapacityMemoryUsedGb = ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.ComputeCapacity.Memory.Used);
                ProviderVdcStatus? providerVdcStatus = EnumConvertionUtil.ConvertIntToCloudCloudProviderVdcStatus(result.Status);

                // With no StorageCapacity, allocation, overhead and used become null.
                decimal? providerVdcStorageCapacityAllocationGb = (result.StorageCapacity != null)
                    ? ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.StorageCapacity.Allocation)
                    : null;
                // A missing StorageCapacity gives a total of 0 rather than null.
                decimal? providerVdcStorageCapacityTotalGb = (result.StorageCapacity == null)
                    ? 0
                    : ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.StorageCapacity.Total);
                decimal? providerVdcStorageCapacityOverheadGb = (result.StorageCapacity != null)
                    ? ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.StorageCapacity.Overhead)
                    : null;
                decimal? providerVdcStorageCapacityUsedGb = (result.StorageCapacity != null)
                    ? ViCore.Util10.Common.UnitConverter.ConvertMBToGB(result.StorageCapacity.Used)
                    : null;

                // The raw view is passed as the last argument, alongside the converted fields.
                providerVdc = new ProviderVdcImpl(
                    providerVdcId, 
                    providerVdcName, 
                    providerVdcDescription, 
                    providerVdcHref, 
                    providerVdcType,                     
                    providerVdcClient, 
                    providerVdcComputeCapacityCpuAllocationGhz, 
                    providerVdcComputeCapacityCpuTotalGhz, 
                    providerVdcComputeCapacityCpuOverheadGhz,
                    providerVdcComputeCapacityCpuUsedGhz,
                    providerVdcHighestSupportedHardwareVersion,
                    providerVdcIsEnabled,
                    providerVdcComputeCapacityMemoryAllocationGb,
                    providerVdcComputeCapacityMemoryTotalGb,
                    providerVdcComputeCapacityMemoryOverheadGb,
                    providerVdcComputeCapacityMemoryUsedGb,
                    providerVdcStatus,
                    providerVdcStorageCapacityAllocationGb,
                    providerVdcStorageCapacityTotalGb,
                    providerVdcStorageCapacityOverheadGb,
                    providerVdcStorageCapacityUsedGb,
                    result);

                #endregion
            }
            catch (CIException exception)
            {
                ExceptionUtil.SkipAccessViolationException(exception);
            }

            return providerVdc;
        }

        private IEnumerable<Reference> GetAllProviderVdc()
        {
            // Stays null if the fetch fails, and both callers check for null before enumerating.
            IEnumerable<Reference> result = null;

            try
            {
                // Throws inside the try if ProviderVdcLink was never set, and that error is
                // converted and reported like a failed fetch.
                var vmwprovidervdcreferences = Client.ConnectivityService.ViewClient.GetView<VMWProviderVdcReferences>(_providerVdcLink.Href);
                result = vmwprovidervdcreferences.ProviderVdcReference;
            }
            catch (Exception exception)
            {
                // Non-CI exceptions are converted first so that both handlers below receive a
                // CIException.
                if (!(exception is CIException))
                {
                    exception = ExceptionUtil.ConvertException(exception,
                        "CloudImpl_ProviderVdcServiceImpl_GetAllProviderVdc",
                        Client.ConnectionId);
                }

                // The error service is called only when the access-violation handler returns
                // false.
                if (!ExceptionUtil.HandleAccessViolationExceptionNonTerminating(exception as CIException))
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(exception as CIException);
                }
            }

            return result;
        }
    }
}
