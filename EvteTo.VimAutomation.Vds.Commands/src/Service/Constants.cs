namespace EvteTo.VimAutomation.Vds.Commands.Service
{
    /// <summary>
    /// Names shared by the cmdlets. The parameter names Id, Key and Name are also the names of the
    /// properties that the not-found reports look up by reflection.
    /// </summary>
    internal static class Constants
    {
        internal static class ParameterSet
        {
            public const string Default = "Default";
        }

        internal static class Parameter
        {
            public const string Id = "Id";
            public const string Key = "Key";
            public const string Name = "Name";
            public const string NetworkAdapter = "NetworkAdapter";
            public const string Tag = "Tag";
            public const string VDPortgroup = "VDPortgroup";
            public const string VDSwitch = "VDSwitch";
            public const string VMHostNetworkAdapter = "VMHostNetworkAdapter";
        }
    }
}
