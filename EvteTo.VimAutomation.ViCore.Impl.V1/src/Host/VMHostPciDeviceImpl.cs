using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// A PCI device of a host; the device class is the base class (high byte) of the class id.
   /// </summary>
   public class VMHostPciDeviceImpl : VMHostPciDeviceInterop
   {
      public VMHostPciDeviceImpl(HostSystem host, HostPciDevice device, VimClient client)
      {
         VMHostId = InteropHelper.ConvertToStringId(host.MoRef);
         Id = device.Id;
         Name = device.DeviceName;
         VendorName = device.VendorName;
         DeviceClass = (PciDeviceClass)((device.ClassId >> 8) & 0xFF);
         ExtensionData = device;
      }

      public string VMHostId { get; private set; }

      public string Id { get; private set; }

      public string Name { get; private set; }

      public string VendorName { get; private set; }

      public PciDeviceClass DeviceClass { get; private set; }

      public HostPciDevice ExtensionData { get; private set; }

      public override string ToString()
      {
         return Name;
      }
   }
}
