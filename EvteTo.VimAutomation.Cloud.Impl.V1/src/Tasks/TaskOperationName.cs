/*
 * String constants naming task operations; TaskResultConverter switches on a finished task's
 * OperationName against these to choose which vDC, vApp, template or VM to fetch as the result.
 */
namespace EvteTo.VimAutomation.Cloud.Impl.V1.Tasks
{
    // Summary:
    //     Used by the TaskResultConverter
    public static class TaskOperationName
    {
        /// <summary>
        /// A string switch compares with ordinal, case-sensitive equality, so each value must match
        /// the operation name text exactly; a name matching no case makes the converter return
        /// false.
        /// </summary>
        public const string VappUpdateVm = "vappUpdateVm";
        public const string VdcCreateVdc = "vdcCreateVdc";
        public const string VdcUpdateVdc = "vdcUpdateVdc";
        public const string VdcDeleteVdc = "vdcDeleteVdc";
        public const string VdcDeleteTemplate = "vdcDeleteTemplate";
        public const string ImportSingletonTemplate = "importSingletonTemplate";
        public const string ImportIntoExistingVapp = "importIntoExistingVapp";
        public const string ImportSingletonVapp = "importSingletonVapp";
        public const string VdcCopyVapp = "vdcCopyVapp";
        public const string VdcUpdateVapp = "vdcUpdateVapp";
        public const string VdcInstantiateVapp = "vdcInstantiateVapp";
        public const string VdcComposeVapp = "vdcComposeVapp";
        public const string VdcCaptureTemplate = "vdcCaptureTemplate";
        public const string VappDeploy = "vappDeploy";
        public const string VappUndeploySuspend = "vappUndeploySuspend";
        public const string VappUndeployShutdown = "vappUndeployShutdown";
        public const string VappUndeployPowerOff = "vappUndeployPowerOff";
        public const string VappReset = "vappReset";
        public const string VappPowerOff = "vappPowerOff";
        public const string VappSuspend = "vappSuspend";
        public const string VappRebootGuest = "vappRebootGuest";
        public const string VappShutdownGuest = "vappShutdownGuest";
        /// <summary>
        /// Field name and value use different word order; only the value takes part in comparisons.
        /// </summary>
        public const string OrgNetworkCreate = "networkCreateOrgNetwork";
        public const string VappDiscardSuspendedState = "vappDiscardSuspendedState";
    }
}
