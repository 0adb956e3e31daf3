/*
 * Lists the devices of machines, templates and snapshots. For each parent it reads
 * config.hardware.device from the server and wraps every device in a typed object. It then keeps
 * only the objects of the requested type that pass the name and id filters. The listing is a lazy
 * iterator, so nothing is read from the server until the caller enumerates it, and errors also
 * appear only then.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualDeviceServiceImpl
   {
      /// <summary>
      /// The connection whose client, error service and ids every device read and every device
      /// object in this partial class uses.
      /// </summary>
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;

      public VirtualDeviceServiceImpl(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client)
      {
         _client = client;
      }

      /// <summary>
      /// The devices of type T of the machines, templates and snapshots given by id or Uid in
      /// parentIdList and relatedObjectList, filtered by name (wildcards) and by id or Uid.
      /// </summary>
      public IEnumerable<T> GetVirtualDevice<T>(string[] parentIdList, string[] nameList = null, VIObjectInterop[] relatedObjectList = null, string[] idList = null) where T : VirtualDeviceInterop
      {
         // Plain ids or Uids are turned into ids with MoServiceImpl.ToId, and the ids of related
         // objects are added after them. Null lists count as empty.
         var parents = (parentIdList ?? new string[0])
            .Select(MoServiceImpl.ToId)
            .Concat((relatedObjectList ?? new VIObjectInterop[0]).Select(o => o.Id));
         // Distinct reads a parent given twice, for example once by Uid and once as an object,
         // only once, as long as both resolve to the same id string.
         foreach (string parentId in parents.Distinct())
         {
            EvteTo.Vim.VirtualDevice[] devices;
            var moRef = InteropHelper.ConvertToMoRef(parentId);
            try
            {
               // Snapshots have their own view type. Machines and templates share the
               // VirtualMachine view.
               if (moRef.Type == "VirtualMachineSnapshot")
               {
                  var snapshot = new EvteTo.Vim.VirtualMachineSnapshot(_client.ConnectivityService.ViNetClient, moRef);
                  snapshot.UpdateViewData("config.hardware.device");
                  devices = snapshot.Config.Hardware.Device;
               }
               else
               {
                  var vm = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, moRef);
                  vm.UpdateViewData("config.hardware.device");
                  devices = vm.Config.Hardware.Device;
               }
            }
            catch (System.Exception ex)
            {
               // Any failure in the read is rethrown as a converted server error, which ends the
               // whole enumeration.
               throw _client.ErrorService.ConvertRawServerException("Client20_VirtualDeviceServiceImpl_GetVirtualDevice_ViError", ex);
            }
            // A parent with no device list yields nothing. OfType<T> drops devices whose wrapper
            // is not of type T.
            foreach (var device in (devices ?? new EvteTo.Vim.VirtualDevice[0]).Select(d => CreateVirtualDevice(d, parentId)).OfType<T>())
            {
               // A null or empty filter list accepts every device. Names match any pattern,
               // ignoring case, and a null name is matched as "". Ids match either the plain id or
               // the Uid.
               if ((nameList == null || nameList.Length == 0 || nameList.Any(n => new WildcardPattern(n, WildcardOptions.IgnoreCase).IsMatch(device.Name ?? ""))) &&
                   (idList == null || idList.Length == 0 || idList.Contains(device.Id) || idList.Contains(device.Uid)))
               {
                  yield return device;
               }
            }
         }
      }

      public IEnumerable<NetworkAdapterInterop> GetVirtualNetworkAdapter(string[] parentIdList, string[] nameList, VIObjectInterop[] relatedObjectList, string[] idList)
      {
         // Filters the same listing down to network adapters only.
         return GetVirtualDevice<NetworkAdapterInterop>(parentIdList, nameList, relatedObjectList, idList);
      }

      /// <summary>
      /// The device object for a device of the server: disks, SCSI controllers and network
      /// adapters get their own kinds.
      /// </summary>
      private VirtualDeviceImpl CreateVirtualDevice(EvteTo.Vim.VirtualDevice device, string parentId)
      {
         // The checks run in order and the first match decides. A device of none of these classes
         // gets the plain device wrapper.
         if (device is EvteTo.Vim.VirtualDisk)
         {
            return new HardDiskImpl((EvteTo.Vim.VirtualDisk) device, parentId, _client);
         }
         if (device is EvteTo.Vim.VirtualSCSIController)
         {
            return new ScsiControllerImpl((EvteTo.Vim.VirtualSCSIController) device, parentId, _client);
         }
         if (device is EvteTo.Vim.VirtualEthernetCard)
         {
            return new NetworkAdapterImpl((EvteTo.Vim.VirtualEthernetCard) device, parentId, _client);
         }
         return new VirtualDeviceImpl(device, parentId, _client);
      }
   }
}
