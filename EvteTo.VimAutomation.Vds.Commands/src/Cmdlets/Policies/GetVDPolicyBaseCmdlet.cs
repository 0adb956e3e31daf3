/*
 * Base for cmdlets that read one kind of policy from distributed switches, port groups or ports.
 * Exactly one of the three object parameters must be given, and GetMoListFromCmdletParameter
 * flattens the chosen objects into one managed object list for the base cmdlet. Each subclass
 * implements CreateWorker to build a worker over that list for a connection. That worker calls the
 * matching policy reader and writes the policies it gets back to the output sink.
 */
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
    public abstract class GetVDPolicyBaseCmdlet :
        VDCmdletBase,
        ParallelConnectionExecutor
    {
        /// <summary>
        /// Each name is the parameter set of the parameter with the same name and is also reported
        /// as parameterName.
        /// </summary>
        internal const string ParamSetVDPort = "VDPort";
        internal const string ParamSetVDPortgroup = "VDPortgroup";
        internal const string ParamSetVDSwitch = "VDSwitch";

        /// <summary>
        /// Not available in the VDPort set.
        /// </summary>
        [Parameter(ParameterSetName = ParamSetVDPortgroup)]
        [Parameter(ParameterSetName = ParamSetVDSwitch)]
        [ObnArgumentTransformation(new System.Type[] { typeof(VIServer) }, Critical = true)]
        public VIServer[] Server { get; set; }

        #region Instance Methods

        /// <summary>
        /// moList stays null when none of the three parameters holds objects.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(
            out IList<VIObjectCoreInterop> moList,
            out string parameterName,
            out bool isServerParameterObnOnly)
        {
            var moids = new List<VIObjectCoreInterop>();

            moList = null;
            parameterName = null;
            isServerParameterObnOnly = false;

            if (!CommonUtil.IsEmpty(VDSwitch))
            {
                parameterName = ParamSetVDSwitch;
                moids.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch));
            }

            if (!CommonUtil.IsEmpty(VDPortgroup))
            {
                parameterName = ParamSetVDPortgroup;
                moids.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortgroup));
            }

            // The checks run in order, so the last non-empty parameter names parameterName.
            // Validation allows only one to be non-empty.
            if (!CommonUtil.IsEmpty(VDPort))
            {
                parameterName = ParamSetVDPort;
                moids.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPort));
            }

            if (moids.Count != 0)
            {
                moList = moids.ToArray();
            }
        }

        #endregion
        #region Parameters
        [Parameter(ParameterSetName = ParamSetVDPortgroup, Mandatory = true, ValueFromPipeline = true),
         ViParameter(Mandatory = true),
         ValidateNotNullOrEmpty,
         ObnArgumentTransformation(new System.Type[] { typeof(VDPortgroup) })]
        public VDPortgroup[] VDPortgroup { get; set; }
        #endregion
        #region Parameters
        [Parameter(ParameterSetName = ParamSetVDSwitch, Mandatory = true, ValueFromPipeline = true),
         ViParameter(Mandatory = true),
         ValidateNotNullOrEmpty,
         ObnArgumentTransformation(new System.Type[] { typeof(VDSwitch) })]
        public VDSwitch[] VDSwitch { get; set; }
        #endregion
        #region Parameters
        [Parameter(ParameterSetName = ParamSetVDPort, Mandatory = true, ValueFromPipeline = true),
         ViParameter(Mandatory = true),
         ValidateNotNullOrEmpty]
        public VDPort[] VDPort { get; set; }
        #endregion
        #region Cmdlet validation methods

        // Check that exactly one of the three parameter sets is specified.
        protected override bool TryValidateParameterListEx_OnProcessRecord()
        {
            var count = 0;
            if (CommonUtil.HasValue(VDSwitch))
            {
                count += 1;
            }
            if (CommonUtil.HasValue(VDPortgroup))
            {
                count += 1;
            }
            if (CommonUtil.HasValue(VDPort))
            {
                count += 1;
            }
            // For example, giving both VDSwitch and VDPort makes count 2, and giving none makes
            // count 0. Both cases throw ArgumentException.
            if (count != 1)
            {
                throw new System.ArgumentException(
                    "Exactly one of VDSwitch, VDPort, or VDPortgroup must be specified.");
            }
            return true;
        }

        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            throw new System.NotImplementedException(
                "The cmdlet logic is implemented in a separate class.");
        }
        /// <summary>
        /// Public so that code outside the cmdlet can write results through the cmdlet's
        /// WriteObject.
        /// </summary>
        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }
        #endregion
        /// <summary>
        /// Receives the output sink, the connection id and the managed objects for that connection.
        /// </summary>
        public abstract CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList);
    }
}
