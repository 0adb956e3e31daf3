using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers
{
   internal interface EntityFilter
   {
      string ResourceKind { get; }
      /// <summary>
      /// Settable so that a matching adapter instance can be filled in after the filter is created.
      /// </summary>
      string AdapterInstanceId { get; set; }
      VIObjectCore Entity { get; }
      string EntityId { get; }
      //Solution instance Uuid: can be vsphere agent instance uuid or vCenter Server GUID 
      string SolutionInstanceUuid { get; }
   }
}
