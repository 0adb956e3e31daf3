/*
 * Defines named string constants for policy kinds of a distributed switch, its ports and its port
 * groups, each constant's value spelling out its own identifier. Because they are const, their
 * values are compiled into any code that reads them, so a changed value takes effect there only
 * after that code is rebuilt.
 */
namespace EvteTo.VimAutomation.Vds.Types.V1
{
    public static class DnKeyListVds
    {
        public const string VDSwitchBlockedPolicy = "VDSwitchBlockedPolicy";
        public const string VDPortBlockedPolicy = "VDPortBlockedPolicy";
        public const string VDPortgroupBlockedPolicy = "VDPortgroupBlockedPolicy";

        public const string VDSwitchSecurityPolicy = "VDSwitchSecurityPolicy";
        public const string VDPortSecurityPolicy = "VDPortSecurityPolicy";
        public const string VDPortgroupSecurityPolicy = "VDPortgroupSecurityPolicy";

        public const string VDSwitchTrafficShapingPolicy = "VDSwitchTrafficShapingPolicy";
        public const string VDPortTrafficShapingPolicy = "VDPortTrafficShapingPolicy";
        public const string VDPortgroupTrafficShapingPolicy = "VDPortgroupTrafficShapingPolicy";

        public const string VDSwitchUplinkLacpPolicy = "VDSwitchUplinkLacpPolicy";
        public const string VDPortUplinkLacpPolicy = "VDPortUplinkLacpPolicy";
        public const string VDPortgroupUplinkLacpPolicy = "VDPortgroupUplinkLacpPolicy";

        /// <summary>
        /// Only the port-group level has an override entry; there is no switch or port form of it.
        /// </summary>
        public const string VDPortgroupOverridePolicy = "VDPortgroupOverridePolicy";

        public const string VDPortUplinkTeamingPolicy = "VDPortUplinkTeamingPolicy";
        public const string VDPortgroupUplinkTeamingPolicy = "VDPortgroupUplinkTeamingPolicy";
        public const string VDSwitchUplinkTeamingPolicy = "VDSwitchUplinkTeamingPolicy";
    }
}
