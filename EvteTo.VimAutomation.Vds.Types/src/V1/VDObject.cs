using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Vds.Types.V1
{
    /// <summary>
    /// Base contract for every object of the distributed switch area, including the policies.
    /// The Uid tells the connection the object belongs to.
    /// </summary>
    public interface VDObjectCore : VIObjectCore
    {
    }

    /// <summary>
    /// A distributed switch object with a server-side Id and a Name: switches, port groups and
    /// ports.
    /// </summary>
    public interface VDObject : VDObjectCore, VIObject
    {
    }
}
