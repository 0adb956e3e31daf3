// Stand-in for the VI server (EvteTo.Vim): the labels the server gives the devices of virtual
// machines.
using System.Collections.Generic;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// Gives each device without a label the label of its kind: controllers by bus number
      /// ("SCSI controller 0"), other devices counted from 1 ("Hard disk 2").
      /// </summary>
      private static void LabelDevices(IEnumerable<VirtualDevice> devices)
      {
         var counts = new Dictionary<string, int>();
         foreach (VirtualDevice device in devices ?? new VirtualDevice[0])
         {
            string kind = device is VirtualDisk ? "Hard disk" : device is VirtualSCSIController ? "SCSI controller" : device is VirtualIDEController ? "IDE" : device is VirtualPCIController ? "PCI controller"
               : device is VirtualEthernetCard ? "Network adapter" : device is VirtualCdrom ? "CD/DVD drive" : device is VirtualFloppy ? "Floppy drive" : null;
            if (kind == null)
            {
               continue;
            }
            counts[kind] = counts.TryGetValue(kind, out int count) ? count + 1 : 1;
            if (device.DeviceInfo == null)
            {
               string label = kind + " " + (device is VirtualController controller ? controller.BusNumber : counts[kind]);
               device.DeviceInfo = new Description { Label = label, Summary = label };
            }
         }
      }
   }
}
