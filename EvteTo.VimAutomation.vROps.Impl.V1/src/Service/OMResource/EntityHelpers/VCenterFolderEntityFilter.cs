using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers
{
   /// <summary>
   /// All folders share the managed object type "Folder", while their resources have one kind per
   /// folder type, so the resource kind is taken from the folder type.
   /// </summary>
   internal class VCenterFolderEntityFilter : VCenterEntityFilter
   {
      public VCenterFolderEntityFilter(FolderInterop entity)
         : base(entity)
      {
         switch (entity.Type)
         {
            case FolderType.Vm:
               ResourceKind = ResourceKindConstants.VMFolder;
               break;
            case FolderType.HostAndCluster:
               ResourceKind = ResourceKindConstants.HostFolder;
               break;
            case FolderType.Datastore:
               ResourceKind = ResourceKindConstants.DatastoreFolder;
               break;
            case FolderType.Network:
               ResourceKind = ResourceKindConstants.NetworkFolder;
               break;
            default:
               ResourceKind = ResourceKindConstants.DatacenterFolder;
               break;
         }
      }
   }
}
