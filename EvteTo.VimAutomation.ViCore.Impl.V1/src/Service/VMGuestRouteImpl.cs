using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A route of the guest operating system of a virtual machine, as its route script lists it.
   /// </summary>
   public class VMGuestRouteImpl : VIObjectImpl, VMGuestRouteInterop
   {
      internal VMGuestRouteImpl(string destination, string gateway, string @interface, string netmask, string vmId, bool? persistent, VimClient client)
         : base(vmId + "/" + destination + "/" + netmask + "/" + @interface, destination, "VMGuestRoute", client)
      {
         Destination = destination;
         Gateway = gateway;
         Interface = @interface;
         Netmask = netmask;
         VMId = vmId;
         // A persistence flag that the listing leaves out (null) counts as a route that does not
         // persist.
         Persistent = persistent ?? false;
      }

      public string Destination { get; private set; }

      public string Gateway { get; private set; }

      public string Interface { get; private set; }

      public string Netmask { get; private set; }

      public string VMId { get; private set; }

      public bool Persistent { get; private set; }
   }
}
