/*
 * Lists the PCI devices of ESX hosts and can filter them by name and device class.
 * GetVMHostPciDevice turns the hosts into managed object references. GetHostViews fetches their
 * views, keeping only hosts that are connected or in maintenance and reporting the others as
 * errors. Each remaining view's devices are wrapped with the shared client. The name filter runs
 * first and the class filter then applies to its output, so a device must pass both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
using ResourceHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public class VMHostPciDeviceHelper
    {
        private readonly VimClient _client;

        public VMHostPciDeviceHelper(VimClient client)
        {
            _client = client;
        }

        /// <summary>
        /// If hosts is null, every host from the inventory is used. A null names or deviceClasses
        /// list skips that filter.
        /// </summary>
        public IList<VMHostPciDeviceInterop> GetVMHostPciDevice(IList<VMHostInterop> hosts, IList<string> names, IList<PciDeviceClass> deviceClasses)
        {
            var result = new List<VMHostPciDeviceInterop>();

            if (hosts == null)
            {
                hosts = _client.InventoryService.GetVMHost(null, null, null, true, null, null, null, null, null);
            }

            // The query is consumed once, when the list is built on the next line.
            var hostMorefs = hosts.Select(host => InteropHelper.ConvertToMoRef(host.Id));
            var hostViews = GetHostViews(new List<ManagedObjectReference>(hostMorefs));

            foreach(var hostView in hostViews)
            {
                // A host with no hardware data or no device array adds nothing rather than
                // throwing.
                var pciDevices = hostView.Hardware?.PciDevice ?? new HostPciDevice[0];
                foreach(var pciDevice in pciDevices )
                {
                    // Each wrapper keeps its host view and the client, so a device stays tied to
                    // the host it was read from.
                    result.Add(new VMHostPciDeviceImpl(hostView, pciDevice, _client));
                }
            }

            if (names != null)
            {
                result = FilterByName(result, names);
            }

            if (deviceClasses != null)
            {
                result = FilterByDeviceClass(result, deviceClasses);
            }

            return result;
        }

        private List<VMHostPciDeviceInterop> FilterByDeviceClass(List<VMHostPciDeviceInterop> devices, IList<PciDeviceClass> deviceClasses)
        {
            if (devices == null)
            {
                return null;
            }

            if (deviceClasses == null)
            {
                return devices;
            }

            // An empty deviceClasses list, unlike null, matches nothing and so returns an empty
            // list.
            return new List<VMHostPciDeviceInterop>(devices.Where(device => deviceClasses.Contains(device.DeviceClass)));
        }

        private List<VMHostPciDeviceInterop> FilterByName(List<VMHostPciDeviceInterop> devices, IList<string> names)
        {
            if (devices == null)
            {
                return null;
            }

            if (names == null)
            {
                return devices;
            }

            // A device is kept when its Name matches any matcher built from names; matching is
            // left to CommonUtil.
            var matchers = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.CreateMatcher(names);
            return new List<VMHostPciDeviceInterop>(devices.Where(device => EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(matchers, device.Name)));
        }


        /// <summary>
        /// Returns views only for hosts that are reachable and usable. A lookup failure or a bad
        /// host state is reported through the error service, and that host is dropped rather than
        /// failing the whole call.
        /// </summary>
        private List<HostSystem> GetHostViews(IList<ManagedObjectReference> hostMorefs)
        {
            var hostViews = new List<HostSystem>();
            var hostViewBuffer = new List<ViewBase>();
            // Only these properties are requested, and the PCI device list comes from
            // hardware.pciDevice.
            var hostProperties = new string[] { "name", "hardware.pciDevice", "runtime.connectionState", "runtime.inMaintenanceMode" };

            try
            {
                // A single batch call is tried first; one missing host makes it throw
                // ManagedObjectNotFound for the whole batch.
                hostViewBuffer = _client.ConnectivityService.ViNetClient.GetViews(hostMorefs, hostProperties);

                foreach (var hostView in hostViewBuffer)
                {
                    hostViews.Add((HostSystem)hostView);
                }
            }
            catch (VimException ex)
            {
                // For a missing object, each host is retried on its own, so one stale reference
                // does not hide the other hosts.
                if (ex.MethodFault is ManagedObjectNotFound)
                {
                    foreach (var hostMoref in hostMorefs)
                    {
                        try
                        {
                            var hostSingleView = (HostSystem)_client.ConnectivityService.ViNetClient
                                .GetView(hostMoref, hostProperties);
                            hostViews.Add(hostSingleView);
                        }
                        catch (Exception exPerHostView)
                        {
                            // A host that is still missing gets its own ObjectNotFound error
                            // naming the reference. Any other failure is converted from the raw
                            // server exception. Both are non-terminating, so the loop carries on.
                            if (exPerHostView is VimException &&
                                ((VimException)exPerHostView).MethodFault is ManagedObjectNotFound)
                            {
                                var invalidArgException = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException(
                                    "ViCore_VMHostHardwareHelper_GetVMHostHardware_IndividualHostSystemNotFound",
                                    EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.ObjectNotFound,
                                    hostMoref,
                                    exPerHostView,
                                    typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError),
                                    ResourceHelper.ResourceService,
                                    _client.ConnectionId,
                                    new object[]
                                    {
                                        _client.ConnectionId,
                                        hostMoref.ToString(),
                                        exPerHostView.Message
                                    });

                                EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService
                                    .ProcessErrorEnsureNonTerminating(invalidArgException);
                            }
                            else
                            {
                                EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService
                                    .ProcessErrorEnsureNonTerminating(_client.ErrorService
                                        .ConvertRawServerException("Client20_MoServiceImpl_GetNetInteropView_ViError",
                                            exPerHostView));
                            }
                        }
                    }
                }
                else
                {
                    // Any other server fault is reported as non-terminating and leaves hostViews
                    // empty, so the caller gets no devices.
                    EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService
                        .ProcessErrorEnsureNonTerminating(_client.ErrorService
                            .ConvertRawServerException("Client20_MoServiceImpl_GetNetInteropView_ViError", ex));
                }
            }

            var validHostSystems = new List<HostSystem>();


            // ensure that all hosts are in a valid state, else log a client-side exception
            foreach (var hostView in hostViews)
            {
                try
                {
                    // The state is checked against Connected and Maintenance. A host in any other
                    // state throws a VimException and is never added to validHostSystems.
                    var hostState = Util10.SharedParameterHelper.GetVMHostState(hostView);
                    Util10.SharedParameterHelper.VerifyVmHostState(hostState,
                                new VMHostState[] { VMHostState.Connected, VMHostState.Maintenance });
                    validHostSystems.Add(hostView);
                }
                catch (EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException exSub)
                {
                    // Here ProcessError is used, unlike the EnsureNonTerminating calls above.
                    VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService
                        .ProcessError(exSub);
                }
            }

            // Only the views that passed the state check are returned; the lookup failures were
            // already reported.
            return validHostSystems;
        }
    }
}
