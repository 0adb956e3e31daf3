/*
 * Runs the alert query of GetOMAlert for one server connection. In the id parameter set it fetches
 * alerts by id. In the default set it fetches alerts by name, once per resource in the object list
 * when Resource was given and once overall otherwise.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using static EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory;
using static EvteTo.VimAutomation.vROps.Interop.V1.Service.OMServiceFactory;
using OMResource = EvteTo.VimAutomation.vROps.Types.V1.OMResource;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    public class GetOMAlertWorker : OMCmdletWorker
    {
        private readonly string[] _id;
        private readonly bool _isDefaultParameterSet;
        private readonly bool _isIdParameterSet;
        private readonly string[] _name;
        private readonly OMResource[] _resource;

        public GetOMAlertWorker(bool isIdParameterSet, bool isDefaultParameterSet, ThreadSafeList outputSink,
                                    string connectionId, List<VIObjectCoreInterop> moList, string[] id, string[] name, OMResource[] resource)
            : base(outputSink, connectionId, moList)
        {
            _isIdParameterSet = isIdParameterSet;
            _isDefaultParameterSet = isDefaultParameterSet;
            _id = id;
            _resource = resource;
            _name = name;
        }

        protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
        {
            // Both flags come from comparing ParameterSetName in GetOMAlert.CreateWorker, and if
            // neither is true nothing is written.
            if (_isIdParameterSet)
            {
                // This call is not wrapped in a try, so an OMException here leaves DoWork.
                WriteOutput(Client.OmAlertService.GetOMAlert(_id), true);
            }
            else if (_isDefaultParameterSet)
            {
                // _resource is only tested for null. The loop walks moList, which GetOMAlert
                // derives from the same Resource argument.
                if (_resource != null)
                {
                    Types.V1.OMResource resource;
                    foreach (OMObjectCoreInterop mo in moList)
                    {
                        resource = (Types.V1.OMResource)mo;
                        // Each resource has its own try. With three resources where the second
                        // fails, alerts for the first and third are still written and one error is
                        // processed.
                        try
                        {
                            WriteOutput(Client.OmAlertService.GetOMAlerts(_name, resource.Id));
                        }
                        catch (OMException exception)
                        {
                            CoreService.ErrorService.ProcessError(exception);
                        }
                    }
                }
                else
                {
                    WriteOutput(Client.OmAlertService.GetOMAlerts(_name));
                }
            }
            return null;
        }
    }
}
