using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Sdk.Util10.Task;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Tasks
{
    // Summary:
    //     Utility class which holds the logic to convert results from CITask.
    internal static class TaskResultConverter
    {
        // Summary:
        //     Attempts to convert the task's result. Uses as base for the convertion the task type.
        //
        // Parameters:
        //   task:
        //     CITask
        //
        //   convertedResult:
        //     The converted result object or an exception if the convertion fails. Null
        //     if the input is not type-convertable by this method.
        //
        // Returns:
        //     True if the task result can be converted, False otherwise.
        internal static bool TryConvert(CITaskInterop task, EvteTo.VimAutomation.Cloud.Views.Task taskInfo, 
            out object convertedResult)
        {
            convertedResult = null;
            // Resolves the client from the connection part of the task uid, so the conversion uses
            // the same connection that created the task.
            var client = GetClientByObjectUid(task.Uid);
            bool result;
            if (task.State == EvteTo.VimAutomation.Sdk.Types.V1.TaskState.Done)
            {
                // A cmdlet-supplied converter takes precedence over the operation-name table
                // below.
                var resultConverter = task.CmdletTaskInfo as ResultConvertingCmdletTaskInfo;
                if ((resultConverter != null) && resultConverter.ConvertsOnSuccess)
                {
                    convertedResult = resultConverter.ConvertResultOnSuccess(task, 
                        new CiTaskInfoImpl(taskInfo));
                    result = true;
                }
                else
                {
                    result = ConvertOnSuccess(client, task, taskInfo, out convertedResult);
                }
            }
            else if (taskInfo.Error != null)
            {
                convertedResult = ExceptionUtil.CreateCiException(
                    "CloudImpl_TaskResultConverter_TryConvert_ErrorResult",
                    client.ConnectionId, taskInfo.Error);
                result = true;
            }
            else
            {
                // Non-success states without an error, for example a running task, give false and
                // leave the result null.
                result = false;
            }

            return result;
        }

        // Summary:
        //     Contains the logic which converts result from a succedeed task.
        //     Calls client services to process the results returned from the task
        //     REST call.
        //     Acts on the task's operation name.
        //
        // Parameters:
        //   client:
        //     Clients which shall be used to execute the actual conversion. Is the same
        //     client that executed the task creation cmdlet and works on the specific
        //     service endpoint and contains the last valid session cookie.
        //
        //   task:
        //     Task which result shall be converted
        //
        //   convertedResult:
        //     Contains the convered result. Null if there is no result (e.g. the task
        //     returns no result).
        //     Contains the respective exception in case of error while converting the response.
        //     Also contain the exception if there is an error for the task.
        //
        // Returns:
        //     True if the task result can be converted, False otherwise.
        private static bool ConvertOnSuccess(CIClientImpl client, CITaskInterop task, 
            EvteTo.VimAutomation.Cloud.Views.Task taskInfo, 
            out object convertedResult)
        {
            // Operation names are compared case-sensitively against TaskOperationName constants;
            // an unknown name returns false.
            switch (taskInfo.OperationName)
            {
                // Vdc
                case TaskOperationName.VdcCreateVdc:
                case TaskOperationName.VdcUpdateVdc:
                    // The task owner href carries the id of the created or changed object, which
                    // is then fetched fresh.
                    var vdcId = IdUtil.GetIdFromUrl(taskInfo.Owner.Href, OrgVdcImpl.ApiTypeInfo.IdTypeName);
                    convertedResult = client.OrganizationVdcService.GetOrganizationVdc(new[] { vdcId });
                    return true;

                case TaskOperationName.VdcDeleteVdc:
                case TaskOperationName.VdcDeleteTemplate:
                    // Delete operations succeed with no object to return, so the result is null
                    // and the method returns true.
                    convertedResult = null;
                    return true;
                case TaskOperationName.VdcCaptureTemplate:
                case TaskOperationName.ImportSingletonTemplate:
                    convertedResult = client.VAppTemplateService.GetCloudVAppTemplateById(
                        IdUtil.GetIdFromUrl(taskInfo.Owner.Href, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName));
                    return true;

                // VApp
                case TaskOperationName.ImportIntoExistingVapp:
                    convertedResult = client.VAppService.GetCloudVApp(new[] {
                        IdUtil.GetIdFromUrl(taskInfo.Owner.Href,
                        CIVAppImpl.ApiTypeInfo.IdTypeName) });
                    return true;

                case TaskOperationName.ImportSingletonVapp:
                case TaskOperationName.VdcCopyVapp:
                case TaskOperationName.VdcUpdateVapp:
                case TaskOperationName.VdcInstantiateVapp:
                case TaskOperationName.VdcComposeVapp:
                    convertedResult = client.VAppService.GetCloudVApp(new[] { IdUtil.GetIdFromUrl(taskInfo.Owner.Href,
                        CIVAppImpl.ApiTypeInfo.IdTypeName) });
                    return true;

                // vApp power ops
                case TaskOperationName.VappDeploy:
                case TaskOperationName.VappUndeployPowerOff:
                case TaskOperationName.VappUndeployShutdown:
                case TaskOperationName.VappUndeploySuspend:
                case TaskOperationName.VappReset:
                case TaskOperationName.VappSuspend:
                case TaskOperationName.VappPowerOff:
                case TaskOperationName.VappRebootGuest:
                case TaskOperationName.VappShutdownGuest:
                case TaskOperationName.VappDiscardSuspendedState:
                    // Power operations can target either a VM or a vApp; the owner media type
                    // decides which service is queried, and any other owner gives null.
                    if (taskInfo.Owner.Type == CITypeList.VM)
                    {
                        convertedResult = client.VMService.GetCloudVM(new[] {
                            IdUtil.GetIdFromUrl(taskInfo.Owner.Href, CIVMImpl.ApiTypeInfo.IdTypeName) });
                    }
                    else if (taskInfo.Owner.Type == CITypeList.VApp)
                    {
                        convertedResult = client.VAppService.GetCloudVApp(new[] { IdUtil.GetIdFromUrl(taskInfo.Owner.Href,
                            CIVAppImpl.ApiTypeInfo.IdTypeName) });
                    }
                    else
                    {
                        convertedResult = null;
                    }
                    return true;

                // Vm
                case TaskOperationName.VappUpdateVm:
                    convertedResult = client.VMService.GetCloudVM(new[] {
                        IdUtil.GetIdFromUrl(taskInfo.Owner.Href, CIVMImpl.ApiTypeInfo.IdTypeName) });
                    return true;

                default:
                    // Operations not listed here, such as OrgNetworkCreate, are reported as not
                    // convertible.
                    convertedResult = null;
                    return false;
            }
        }

        private static CIClientImpl GetClientByObjectUid(string uid)
        {
            var connectionId = EvteTo.VimAutomation.Sdk.Types.V1.DistinguishedName.GetConnectionDn(uid);
            // The cast assumes that every client registered for cloud connections is a
            // CIClientImpl.
            return (CIClientImpl)CIServiceFactory.CICoreService.ClientManager.GetClientByConnectionId(connectionId);
        }
    }
}
