using System;
using System.Text;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Converts between the values the cloud API writes (views, query records) and the enums of
    /// the cmdlets.
    /// </summary>
    internal static class EnumConvertionUtil
    {
        private const string VAppStatusPrefix = "VAPP_";

        /// <summary>
        /// The status of a task ("queued", "preRunning", "running", "success", "error", "canceled",
        /// "aborted") as a task state; a finished successful task is Done.
        /// </summary>
        public static TaskState ConvertToTaskStatus(string status)
        {
            switch ((status ?? string.Empty).ToLowerInvariant())
            {
                case "queued":
                    return TaskState.Queued;
                case "prerunning":
                case "running":
                    return TaskState.Running;
                case "success":
                    return TaskState.Done;
                default:
                    return TaskState.Error;
            }
        }

        /// <summary>
        /// The status of a vApp or VM as a query record writes it ("POWERED_ON", "VAPP_UNDEPLOYED",
        /// ...); a value without its own member is Other.
        /// </summary>
        public static CIVAppStatus ConvertCloudVAppStatus(string status)
        {
            if (string.IsNullOrEmpty(status))
            {
                return CIVAppStatus.Other;
            }
            string name = status.StartsWith(VAppStatusPrefix, StringComparison.OrdinalIgnoreCase)
                ? status.Substring(VAppStatusPrefix.Length)
                : status;
            CIVAppStatus result;
            return Enum.TryParse(name.Replace("_", string.Empty), true, out result) && Enum.IsDefined(typeof(CIVAppStatus), result)
                ? result
                : CIVAppStatus.Other;
        }

        /// <summary>
        /// The status as the query service filters on it (the reverse of ConvertCloudVAppStatus).
        /// </summary>
        public static string ConvertCloudVAppStatusToQueryServiceFormat(CIVAppStatus status)
        {
            var result = new StringBuilder();
            string name = status.ToString();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]))
                {
                    result.Append('_');
                }
                result.Append(char.ToUpperInvariant(name[i]));
            }
            return (status == CIVAppStatus.Undeployed || status == CIVAppStatus.PartiallyDeployed)
                ? VAppStatusPrefix + result
                : result.ToString();
        }

        /// <summary>
        /// True for a status that stands for several server values (Other), which the query service
        /// cannot filter on.
        /// </summary>
        public static bool IsAggregatedStatus(CIVAppStatus status)
        {
            return status == CIVAppStatus.Other;
        }

        /// <summary>
        /// The status number of a vApp or VM view; an unknown number is Other.
        /// </summary>
        public static CIVAppStatus ConvertToCIVAppStatus(int status)
        {
            return Enum.IsDefined(typeof(CIVAppStatus), status) ? (CIVAppStatus)status : CIVAppStatus.Other;
        }

        /// <summary>
        /// The status number of a provider vDC; an unknown number is Unrecognized.
        /// </summary>
        public static ProviderVdcStatus? ConvertIntToCloudCloudProviderVdcStatus(int? status)
        {
            if (!status.HasValue)
            {
                return null;
            }
            return Enum.IsDefined(typeof(ProviderVdcStatus), status.Value)
                ? (ProviderVdcStatus)status.Value
                : ProviderVdcStatus.Unrecognized;
        }

        /// <summary>
        /// The hardware version number of a query record (7 for "vmx-07").
        /// </summary>
        public static VMVersion ConvertVMVersionFromQueryResult(int? hardwareVersion)
        {
            VMVersion result;
            return hardwareVersion.HasValue && Enum.TryParse("v" + hardwareVersion.Value, out result) ? result : VMVersion.Unknown;
        }

        /// <summary>
        /// The virtual system type of a view ("vmx-07").
        /// </summary>
        public static VMVersion ConvertVMVersionFromView(string virtualSystemType)
        {
            return ConvertToVMVersion(virtualSystemType);
        }

        /// <summary>
        /// A hardware version as the API writes it ("vmx-09").
        /// </summary>
        public static VMVersion ConvertToVMVersion(string hardwareVersion)
        {
            int number;
            string digits = hardwareVersion == null ? null : hardwareVersion.Substring(hardwareVersion.LastIndexOf('-') + 1);
            return int.TryParse(digits, out number) ? ConvertVMVersionFromQueryResult(number) : VMVersion.Unknown;
        }

        /// <summary>
        /// The IP address allocation mode of a network connection ("POOL", "DHCP", ...); null when
        /// unknown or absent.
        /// </summary>
        public static IPAddressAllocationMode? ConvertToIpAllocationMode(string mode)
        {
            IPAddressAllocationMode result;
            return mode != null && Enum.TryParse(mode, true, out result) ? result : (IPAddressAllocationMode?)null;
        }

        /// <summary>
        /// The start action of a startup item ("none", "powerOn").
        /// </summary>
        public static CIVMStartAction ConvertToVAppStartAction(string action)
        {
            return string.Equals(action, "powerOn", StringComparison.OrdinalIgnoreCase) ? CIVMStartAction.PowerOn : CIVMStartAction.None;
        }

        /// <summary>
        /// The stop action of a startup item ("powerOff", "guestShutdown").
        /// </summary>
        public static CIVMStopAction ConvertToVAppStopAction(string action)
        {
            return string.Equals(action, "guestShutdown", StringComparison.OrdinalIgnoreCase) ? CIVMStopAction.GuestShutdown : CIVMStopAction.PowerOff;
        }

        /// <summary>
        /// The start action as a startup item writes it.
        /// </summary>
        public static string ConvertAPIValueFromVAppStartAction(CIVMStartAction action)
        {
            return action == CIVMStartAction.PowerOn ? "powerOn" : "none";
        }

        /// <summary>
        /// The stop action as a startup item writes it.
        /// </summary>
        public static string ConvertAPIValueFromVAppStopAction(CIVMStopAction action)
        {
            return action == CIVMStopAction.GuestShutdown ? "guestShutdown" : "powerOff";
        }
    }
}
