/*
 * A VMkernel adapter that adds nothing to the virtual adapter base and declares no extra interop
 * interface.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A VMkernel network adapter of a host.
   /// </summary>
   public class HostVMKernelVirtualNicImpl : HostVirtualNicImpl
   {
      /// <summary>
      /// The base reads the key, device and port group from the nic.
      /// </summary>
      internal HostVMKernelVirtualNicImpl(Vim.HostVirtualNic nic, string hostId, string networkSystemId,
         Dictionary<string, DistributedPortGroupImpl> distributedPortGroups, VIAutomation client)
         : base(nic, hostId, networkSystemId, distributedPortGroups, client)
      {
      }
   }
}
