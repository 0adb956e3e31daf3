/*
 * Builds hardware information for a list of hosts. GetVMHostHardware keeps only hosts in the
 * Connected or Maintenance state and reports the rest to the ErrorService. It fetches a minimal
 * HostSystem view for each kept host through GetHostHardwareInfoViews, and CreateHostViewMap pairs
 * each view with its host by string id. Each pair then becomes a VMHostHardwareImpl whose
 * remaining data a VMHostHardwareRetrieval starts loading in the background. If the batch view
 * fetch fails because an object is missing, each host is fetched on its own, so that every missing
 * host is reported separately.
 */
using System;
using System.Collections.Generic;

using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;

using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public class VMHostHardwareHelper
    {
        /// <summary>
        /// Error id passed to ConvertRawServerException for server faults from view retrieval, both
        /// in the batch call and in the per-host fallback.
        /// </summary>
        private const string rawServerExceptionErrorId = "Client20_MoServiceImpl_GetNetInteropView_ViError";

        /// <summary>
        /// Source of the view retrieval, error conversion and connection id, set once in the
        /// constructor.
        /// </summary>
        private readonly VimClient _client;

        public VMHostHardwareHelper(VimClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Loads the hardware information for a group of hosts.
        /// </summary>
        /// <param name="hosts"></param>
        /// <param name="noLazyInitialization"> Indicates whether to populate all of the properties of the VMHostHardware items 
        /// before returning them, false by default; default is asynchronously retrieve the properties when accessed.</param>
        /// <param name="skipCaCheck"></param>
        /// <param name="skipCnCheck"></param>
        /// <param name="skipRevocationCheck"></param>
        /// <returns></returns>
        public IList<VMHostHardwareImpl> GetVMHostHardware(
            IList<VMHostInterop> hosts, bool noLazyInitialization, bool skipCaCheck, 
            bool skipCnCheck, bool skipRevocationCheck)
        {
            // A null list throws, while an empty list passes through every step and yields an
            // empty result.
            if (hosts == null) throw new ArgumentNullException("hosts");

            List<ManagedObjectReference> hostMorefs = new List<ManagedObjectReference>();
            List<VMHostInterop> validHosts = new List<VMHostInterop>();

            foreach (VMHostInterop host in hosts)
            {
                try
                {
                    // A host in another state throws a VimException here. The catch below reports
                    // it, and the host is added to neither list.
                    SharedParameterHelper.VerifyVmHostState(host, new[] { VMHostState.Connected, VMHostState.Maintenance });
                    validHosts.Add(host);
                    hostMorefs.Add(InteropHelper.ConvertToMoRef(host.Id));
                }
                catch(VimException vEx)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(vEx);
                }
            }

            // From here on only the hosts that passed the state check are considered, so the map
            // below is built from them alone.
            hosts = validHosts;
            List<HostSystem> hostSystemViews = GetHostHardwareInfoViews(hostMorefs);

            // A host without a matching view gets no entry here, so it is left out of the results
            // without a further error.
            Dictionary<string, Pair<VMHostInterop, HostSystem>> hostSystemMap = CreateHostViewMap(hosts, hostSystemViews);

            List<VMHostHardwareImpl> results = new List<VMHostHardwareImpl>();
            foreach (KeyValuePair<string, Pair<VMHostInterop, HostSystem>> pair in hostSystemMap)
            {
                // This returns a hollow VMHostHardwareImpl object
                // whose remaining data is retrieved asynchronously
                var hardwareInfo = new VMHostHardwareImpl(new VMHostImpl(pair.Value.Left.Uid, pair.Value.Left.Name), pair.Value.Right);
                // Start launches retrieval of the rest of the data. The hollow object is added to
                // the results at once, without waiting.
                var retrievalStarter = new VMHostHardwareRetrieval(hardwareInfo, pair.Value.Left, skipCaCheck, skipCnCheck, skipRevocationCheck);
                retrievalStarter.Start();

                results.Add(hardwareInfo);
            }

            // With noLazyInitialization, each result is waited on in turn until all its data is
            // loaded, so the caller receives fully populated objects.
            if (noLazyInitialization)
            {
                foreach (var hostHardwareInfo in results)
                {
                    hostHardwareInfo.WaitForAllData();
                }
            }
            return results;
        }

        /// <summary>
        /// Gets all the HostSystem views with the specified morefs. 
        /// These views will only have the minimum properties set.
        /// </summary>
        /// <param name="hostMorefs"></param>
        /// <returns></returns>
        private List<HostSystem> GetHostHardwareInfoViews(List<ManagedObjectReference> hostMorefs)
        {
            // Only summary.hardware and the BIOS version are requested for each view, in both the
            // batch call and the per-host calls below.
            List<HostSystem> hostSystemList = new List<HostSystem>();
            List<ViewBase> foundNetworks;
            HostSystem networkSystem;

            try
            {
                // This method throws if one of the MoRefs points to a managed entity which doesn't exist on the server.
                // However this method doesn't return any results in case of error.
                foundNetworks = _client.ConnectivityService.ViNetClient.GetViews(
                   hostMorefs,
                   new[] { "summary.hardware", "hardware.biosInfo.biosVersion" });
                foreach (HostSystem hostSystem in foundNetworks)
                {
                    hostSystemList.Add(hostSystem);
                }
            }
            catch (EvteTo.Vim.VimException viEx)
            {
                // Any fault other than ManagedObjectNotFound is reported and the still-empty list
                // is returned. Because the batch call yields nothing on error, every host then
                // drops out of the results.
                if (!(viEx.MethodFault is ManagedObjectNotFound))
                {
                    // Pass the exception to the ErrorService for processing to generate appropriate error according to the ConvertRawServerException 
                    // rules for unknown MethodFaults.
                    CoreServiceFactory.CoreService.ErrorService.ProcessErrorEnsureNonTerminating(
                       _client.ErrorService.ConvertRawServerException(rawServerExceptionErrorId, viEx));

                    return hostSystemList;
                }

                // There is a stale reference in the list.
                // Retrieve each host individually so that a missing host is reported separately.
                foreach (ManagedObjectReference hostMoref in hostMorefs)
                {
                    // Fallback path: each moref is fetched on its own, so found hosts are kept and
                    // only the missing ones are reported.
                    try
                    {
                        networkSystem = (HostSystem)_client.ConnectivityService.ViNetClient.GetView(
                           hostMoref,
                           new[] { "summary.hardware", "hardware.biosInfo.biosVersion" });
                        hostSystemList.Add(networkSystem);
                    }
                    catch(Exception ex)
                    {
                        // A missing host is reported with the ObjectNotFound category, naming its
                        // moref and the connection. Any other failure goes through the same raw
                        // server exception conversion as the batch path.
                        if (ex is EvteTo.Vim.VimException && ((EvteTo.Vim.VimException)ex).MethodFault is ManagedObjectNotFound)
                        {
                           CoreServiceFactory.CoreService.ErrorService.ProcessErrorEnsureNonTerminating(
                              ExceptionHelper.CreateServerWrapperException(
                                                "ViCore_VMHostHardwareHelper_GetVMHostHardware_IndividualHostSystemNotFound",
                                                 EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.ObjectNotFound,
                                                 hostMoref, ex,
                                                 typeof(Sdk.Types.V1.ErrorHandling.VimException.ViError),
                                                 ResourceHelper.ResourceService, _client.ConnectionId, 
                                                 _client.ConnectionId, hostMoref.ToString(), ex.Message));
                        }
                        else
                        {
                           CoreServiceFactory.CoreService.ErrorService.ProcessErrorEnsureNonTerminating(
                              _client.ErrorService.ConvertRawServerException(rawServerExceptionErrorId, ex));
                        }
                    }
                }
            }
            // After the fallback, the list holds views only for the hosts that could still be
            // read.
            return hostSystemList;
        }

        private Dictionary<string, Pair<VMHostInterop, HostSystem>> CreateHostViewMap(IList<VMHostInterop> hosts,
                                                                                     IList<HostSystem> hostViews)
        {
            Dictionary<string, HostSystem> hostSystemMap = new Dictionary<string, HostSystem>();
            HostSystem foundHostSystem;
            string hostSystemKey;

            foreach (HostSystem networkSystem in hostViews)
            {
                // The view's MoRef is converted to the same string id form as VMHostInterop.Id, so
                // the lookup below can match them. A repeated MoRef overwrites the earlier view.
                hostSystemKey = InteropHelper.ConvertToStringId(networkSystem.MoRef);
                hostSystemMap[hostSystemKey] = networkSystem;
            }

            var hostViewMap = new Dictionary<string, Pair<VMHostInterop, HostSystem>>();
            foreach (VMHostInterop host in hosts)
            {
                // TryGetValue leaves foundHostSystem null when there is no view, so the host is
                // skipped.
                hostSystemMap.TryGetValue(host.Id, out foundHostSystem);
                if (foundHostSystem != null)
                    hostViewMap[host.Id] = new Pair<VMHostInterop, HostSystem>(host, foundHostSystem);
            }

            // Example: for valid hosts A, B and C where B's view was not found, the map holds A
            // and C only. Two results come back, and B's error has already been reported.
            return hostViewMap;
        }
    }
}
