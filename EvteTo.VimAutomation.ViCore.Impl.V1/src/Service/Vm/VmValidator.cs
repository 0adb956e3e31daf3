/*
 * Checks VM-related arguments against live server data and throws typed client-side exceptions
 * when a check fails; on success each method returns without a value. The checks cover guest OS
 * ids and alternate guest names, unique VM names within a folder, VM connection state, existence
 * of a disk file in a datastore, and memory size limits. All checks use the shared VimClient for
 * queries, API version checks and the connection id placed in the errors. Callers such as
 * VmUpdateHelper invoke them before building or submitting reconfiguration requests.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using resources = EvteTo.VimAutomation.ViCore.Impl.Resources.Strings;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
   internal class VmValidator
   {
      private readonly VimClient _client;

      public VmValidator(VimClient client)
      {
         _client = client;
      }

      public void TryValidateGuestId(string guestId, String alternateGuestName, IEnumerable<GuestOsDescriptor> hostGuestOsDescriptorList)
      {
         if (!String.IsNullOrEmpty(guestId))
         {
            //First try find the guest from the hosts supported descriptors.
            bool idIsSupported = false;
            // The guest id must match one of the host's descriptor ids, ignoring case. An empty
            // descriptor list rejects any non-empty id.
            foreach (GuestOsDescriptor descriptor in hostGuestOsDescriptorList)
            {
               if (descriptor.Id.Equals(guestId, StringComparison.OrdinalIgnoreCase))
               {
                  idIsSupported = true;
                  break;
               }
            }

            if (!idIsSupported)
            {
               throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_VMServiceImpl_TryValidateGuestId_UnsupportedGuestId", "guestId", new[] { guestId });
            }

         }

         // An alternate guest name needs API 2.5 or later. It is accepted only when guestId
         // parses, ignoring case, to otherGuest or otherGuest64; for example, "OTHERGUEST64"
         // passes.
         if (!String.IsNullOrEmpty(alternateGuestName))
         {
            _client.ConnectivityService.TryValidateApiVersionSupported(2, 5);

            VirtualMachineGuestOsIdentifier? viId = null;
            //We want to try match the name given as guest id to a real created id.
            if (!String.IsNullOrEmpty(guestId))
            {
               try
               {
                  viId = (VirtualMachineGuestOsIdentifier)Enum.Parse(typeof(VirtualMachineGuestOsIdentifier), guestId, true);
               }
               catch (ArgumentException) { }
            }
            
            // If guestId is empty or fails to parse, viId stays null, and null differs from both
            // allowed values, so the alternate name is rejected.
            if (viId != VirtualMachineGuestOsIdentifier.otherGuest
               && viId != VirtualMachineGuestOsIdentifier.otherGuest64)
            {
               throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_VmServiceImpl_TryValidateGuestId_InvalidAlternateGuest", "AlternateGuest");
            }
         }
      }

      /// <summary>
      /// Retrieves the name property of VirtualMachine objects under the given folder and throws
      /// DuplicateName on a case-insensitive match. For example, "Web01" conflicts with an existing
      /// "web01".
      /// </summary>
      public void TryValidateUniqieVmName(string vmName, FolderInterop location)
      {
         var properties = new Dictionary<string, Dictionary<string, ApiVersion>>();

         properties.Add("VirtualMachine", new Dictionary<string, ApiVersion>());
         properties["VirtualMachine"].Add("name", ApiVersion.None);

         var locationList = new List<VIObjectInterop>();
         locationList.Add(location);

         IEnumerable<ObjectContent> vmProps = null;

         using (new ErrorCallbackScope(new StandardErrorCallback(null).SetTerminatingType(new[] { typeof(Exception) })))
         {
            vmProps = _client.QueryService.RetrieveContent(properties, locationList, false, true);
         }

         // A null query result means no names were returned, so no duplicate is reported.
         if (vmProps != null)
         {
            foreach (ObjectContent objectContent in vmProps)
            {
               foreach (DynamicProperty entry in objectContent.PropSet)
               {
                  if (entry.Name == "name" && ((String)entry.Val).ToLower() == vmName.ToLower())
                  {
                     var errorMessage = string.Format(resources.Client20_VMServiceImpl_TryValidateUniqieVmName_DuplicateName, vmName);
                     throw new EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.DuplicateName("Client20_VMServiceImpl_TryValidateUniqieVmName_DuplicateName", VimException.ErrorCategory.InvalidArgument, errorMessage, VimException.VimExceptionSeverity.Major, null, null, null, _client.ConnectionId, null, null, vmName, null);
                  }
               }
            }
         }
      }

      public void TryValidateVmConnectionState(EvteTo.Vim.VirtualMachine vm)
      {
         // Refreshes the connection state and the name first, so the state check and the error
         // message use current values.
         vm.UpdateViewData("runtime.connectionState", "name");
         // Only the connected state passes; orphaned, disconnected, invalid and inaccessible VMs
         // throw InvalidState naming the VM and its state.
         if (vm.Runtime.ConnectionState == VirtualMachineConnectionState.orphaned || 
             vm.Runtime.ConnectionState == VirtualMachineConnectionState.disconnected ||
             vm.Runtime.ConnectionState == VirtualMachineConnectionState.invalid ||
             vm.Runtime.ConnectionState == VirtualMachineConnectionState.inaccessible)
         {
            throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("Client20_VMServiceImpl_TryValidateVmConnectionState_InvalidState",
                                                            VimException.ErrorCategory.InvalidOperation, null, null,
                                                            typeof (EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidState), ResourceHelper.ResourceService,
                                                            _client.ConnectionId, vm.Name,
                                                            vm.Runtime.ConnectionState);
         }
      }

      /// <summary>
      /// Confirms that diskPath is an existing disk by listing its parent directory and looking for
      /// an item whose full path equals diskPath exactly and whose type is Disk.
      /// </summary>
      public void TryValidateVmDiskPath(String datastoreBrowserId, String diskPath)
      {
         bool pathExists = false;
         VimException.ViError viError = null;

         var parentDirPath = diskPath;

         int lastIndexOfSlash = parentDirPath.LastIndexOf("/");

         // The parent directory is everything before the last '/'; for example "[ds1]
         // vm/disk.vmdk" becomes "[ds1] vm". Without a slash the whole path is listed.
         if (lastIndexOfSlash != -1)
         {
            parentDirPath = parentDirPath.Substring(0, lastIndexOfSlash);
         }

         try
         {
            var items = _client.DatastoreService.GetDatastoreItemList(
                           DistinguishedName.AppendRdn(_client.ConnectionId, 
                                                       "DatastoreBrowser", 
                                                       datastoreBrowserId), 
                           parentDirPath, false, null);

            foreach (DatastoreItem item in items)
            {
               if (item.DatastoreFullPath == diskPath &&
                   item.ItemType == DatastoreItemType.Disk)
               {
                  pathExists = true;
                  break;
               }
            }
         }
         catch (VimException.ViError ex)
         {
            viError = ex;
         }

         if (!pathExists)
         {
            throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("Client20_VMServiceImpl_TryValidateVmDiskPath_InvalidDiskPath",
                                                            VimException.ErrorCategory.InvalidArgument, diskPath, viError,
                                                            typeof (EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidDatastorePath),
                                                            ResourceHelper.ResourceService,
                                                            _client.ConnectionId, diskPath);
         }
      }

      /// <summary>
      /// Accepts 4 MB up to 1,048,576 MB (1024*1024) when API 5.0 is supported, otherwise up to
      /// 261,120 MB (255*1024). For example, 300,000 MB fails only on older APIs. Both limits are
      /// placed in the error message.
      /// </summary>
      public void TryValidateVmMemorySize(Int64 memorySizeMB)
      {
         // Increased max memory size to 1 TB for Multicore VM.
         var maxMemSizeInMB = (_client.ConnectivityService.IsApiVersionSupported(5, 0) ? (1024 * 1024) : (255 * 1024));
         if (memorySizeMB < 4 || memorySizeMB > maxMemSizeInMB)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("ViCore_VMServiceImpl_TryValidateVmMemorySize_InvalidMemorySize", "memorySize", new[] { 4.ToString(), (maxMemSizeInMB).ToString() });
         }
      }
   }
}
