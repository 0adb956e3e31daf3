namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Marks a value that stands for "not given" where null has a meaning of its own (e.g. a parent
    /// network: null isolates the network, a DefaultValue leaves its parent as it is).
    /// </summary>
    public interface DefaultValue
    {
    }
}
