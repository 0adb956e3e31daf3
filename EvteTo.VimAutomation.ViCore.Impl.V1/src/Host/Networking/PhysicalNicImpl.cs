/*
 * A physical host adapter built only through the shared host adapter base.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
   /// <summary>
   /// A physical network adapter of a host.
   /// </summary>
   public class PhysicalNicImpl : HostNicImpl, PhysicalNicInterop
   {
      /// <summary>
      /// The nic's key and device become the id and name, PhysicalNic is the distinguished name
      /// key, and the nic is the extension data.
      /// </summary>
      internal PhysicalNicImpl(Vim.PhysicalNic nic, string hostId, string networkSystemId, VIAutomation client)
         : base(nic.Key, nic.Device, "PhysicalNic", hostId, networkSystemId, client, nic)
      {
      }
   }
}
