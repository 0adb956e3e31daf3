namespace EvteTo.VimAutomation.Vds.Types.V1.RelatedObject
{
    /// <summary>
    /// An object of another product that can lead to distributed port groups. Get-VDPortgroup
    /// takes it through -RelatedObject; the objects that can do the lookup also implement the
    /// interop contract VDPortgroupRelatedObject.
    /// </summary>
    public interface VDPortgroupRelatedObjectBase
    {
    }
}
