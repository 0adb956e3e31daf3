using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A virtual network adapter of a host, on a standard port group or on a port of a distributed
   /// switch.
   /// </summary>
   public abstract class HostVirtualNicImpl : HostNicImpl, HostVirtualNicInterop
   {
      /// <param name="distributedPortGroups">The distributed port groups the host is connected to, by
      /// key; null when unknown.</param>
      protected HostVirtualNicImpl(Vim.HostVirtualNic nic, string hostId, string networkSystemId,
         Dictionary<string, DistributedPortGroupImpl> distributedPortGroups, VIAutomation client)
         : base(nic.Key, nic.Device, "HostVirtualNic", hostId, networkSystemId, client, nic)
      {
         PortGroupName = nic.Portgroup;
         var port = nic.Spec != null ? nic.Spec.DistributedVirtualPort : null;
         DistributedPortGroupImpl portGroup;
         if (port != null && distributedPortGroups != null && distributedPortGroups.TryGetValue(port.PortgroupKey, out portGroup))
         {
            PortGroupName = portGroup.Name;
         }
      }

      /// <summary>
      /// The name of the standard or distributed port group of the adapter; null when a
      /// distributed port group is not known.
      /// </summary>
      public string PortGroupName { get; private set; }
   }
}
