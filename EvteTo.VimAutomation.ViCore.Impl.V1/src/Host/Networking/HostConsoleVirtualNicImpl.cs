/*
 * A service console adapter of a host that adds nothing to the virtual adapter base and is told
 * apart only by its interop interface.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A network adapter of the service console of a host.
   /// </summary>
   public class HostConsoleVirtualNicImpl : HostVirtualNicImpl, HostConsoleVirtualNicInterop
   {
      /// <summary>
      /// Every argument goes to the base, which sets the id, name, uid and port group name from the
      /// nic.
      /// </summary>
      internal HostConsoleVirtualNicImpl(Vim.HostVirtualNic nic, string hostId, string networkSystemId,
         Dictionary<string, DistributedPortGroupImpl> distributedPortGroups, VIAutomation client)
         : base(nic, hostId, networkSystemId, distributedPortGroups, client)
      {
      }
   }
}
