/*
 * Reads and edits the network connections of cloud VMs, presenting each connection as a network
 * adapter object. Listing works either per VM, using every cloud VM when none are given and
 * reading each VM's network connection section, or per vApp network, scanning the vApp's child VMs
 * for connections whose network name matches. Both listing paths build each adapter through
 * GetNetworkAdapterByNetworkConnection. Setting an adapter reads the VM's section, validates the
 * request, changes the connection with the matching index, sends the section back with
 * UpdateServerData and then re-reads the adapter by index. The name "none" marks a detached
 * connection both when reading and when writing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using CloudCommonUtil = EvteTo.VimAutomation.Cloud.Util10.CommonUtil;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class NetworkAdapterServiceImpl : BaseServiceImpl, NetworkAdapterService
   {
      /// <summary>
      /// Network name meaning "not attached to any network". It is compared case-insensitively when
      /// reading and written exactly as shown when a setter detaches an adapter.
      /// </summary>
      private const string DisconnectedNetworkName = "none";

      public NetworkAdapterServiceImpl(CIClientImpl client)
         : base(client)
      {
      }

      /// <summary>
      /// Gets the network adapters of the specified <paramref name="vms"/> <see cref="CIVMInterop"/> objects.  
      /// </summary>
      public IEnumerable<CINetworkAdapterInterop> GetNetworkAdapter(
         List<CIVMInterop> vms = null,
         bool? isPrimaryFilter = null)
      {
         IEnumerable<CIVMInterop> vmList = vms;
         // A null or empty list means all VMs: GetCloudVM is called with every filter null.
         if (CommonUtil.IsEmpty(vmList))
         {
            // Get the all vms.
            vmList = Client.VMService.GetCloudVM(null, null, null, null, null, null, null);
         }

         // This is an iterator, so no VM is queried until the caller starts enumerating, and each
         // VM's adapters are fetched only when the enumeration reaches that VM.
         foreach (var vm in vmList)
         {
            var networkAdapters = GetNetworkAdapter(vm, isPrimaryFilter);

            // Each VM's sequence is wrapped on its own before its adapters are passed on.
            networkAdapters = new ErrorHandledStream<CINetworkAdapterInterop>(networkAdapters);
            foreach (var networkAdapter in networkAdapters)
               yield return networkAdapter;
         }
      }

      /// <summary>
      /// Gets the network adapters of the specified <paramref name="vm"/> <see cref="CIVMInterop"/> object.  
      /// </summary>
      internal IEnumerable<CINetworkAdapterInterop> GetNetworkAdapter(
         CIVMInterop vm,
         bool? isPrimaryFilter = null)
      {
        
        // A fresh view is built from the VM's Href, so the section reflects the server rather than
        // any cached interop data.
        var ciClient = Client.ConnectivityService.ViewClient;
        var vmView = new Vm(vm.Href, ciClient);

        var networkConnectionSection = vmView.GetNetworkConnectionSection();

        // A VM with no network connections yields nothing rather than failing.
        if (CommonUtil.IsEmpty(networkConnectionSection.NetworkConnection))
            yield break;

        foreach (var networkConnection in networkConnectionSection.NetworkConnection)
        {
           // An adapter is primary when its connection index equals the section's primary index.
           // For example, with connections 0 and 1 and a primary index of 1, only connection 1 is
           // primary.
           var isPrimaryNetwork = networkConnection.NetworkConnectionIndex ==
              networkConnectionSection.PrimaryNetworkConnectionIndex;

           // A null filter keeps every adapter, true keeps only the primary one, and false keeps
           // only the others.
           if (isPrimaryFilter.HasValue && isPrimaryNetwork != isPrimaryFilter.Value)
              continue;

           CINetworkAdapterInterop networkAdapter;
           try
           {
              networkAdapter = GetNetworkAdapterByNetworkConnection(vm, isPrimaryNetwork, networkConnection);
           }
           catch (VimException ex)
           {
              // Imitate VM scripting behavior for VM's with invalid network adapters.
              // Should not abort enumeration.
              CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
              continue;
           }

           // The yield sits outside the try block because C# does not allow yield return inside a
           // try that has a catch clause.
           yield return networkAdapter;
        }
      }

      /// <summary>
      /// Turns one raw connection into an adapter. The vApp network is looked up only when the VM
      /// belongs to a vApp and the connection is not "none". Addresses that cannot be parsed become
      /// null and are reported as verbose messages instead of failing.
      /// </summary>
      internal CINetworkAdapterInterop GetNetworkAdapterByNetworkConnection(
         CIVM vm,
         bool isPrimaryNetwork, 
         NetworkConnection networkConnection)
      {
         // When the allocation mode string converts to null, the adapter reports UNKNOWN.
         var ipAllocationMode =
            EnumConvertionUtil.ConvertToIpAllocationMode(networkConnection.IpAddressAllocationMode) ??
            IPAddressAllocationMode.UNKNOWN;

         var isConnected = networkConnection.IsConnected;
         var network = networkConnection.Network;
         var isAttachedToNetwork = IsAttachedToNetwork(networkConnection);

         CIVAppNetwork vAppNetwork = null;

         if (vm.VApp != null)
         {
            // vAppNetwork stays null for a detached connection, so no lookup is made for the name
            // "none".
            vAppNetwork = isAttachedToNetwork
                             ? Client.VAppNetworkService.GetVAppNetworkByExactName(network,
                               MoHelper.ConvertToVersion<CIVAppInterop>(vm.VApp))
                             : null;
         }

         IPAddress iPAddress = null;
         // A null address stays null without any message. Only a present but unparsable value
         // triggers the verbose error.
         if (networkConnection.IpAddress != null &&
             !IPAddress.TryParse(networkConnection.IpAddress, out iPAddress))
         {
            iPAddress = null;
            WriteParseVerboseError("IpAddress", networkConnection.IpAddress);
         }

         IPAddress externalIPAddress = null;
         if (networkConnection.ExternalIpAddress != null &&
             !IPAddress.TryParse(networkConnection.ExternalIpAddress, out externalIPAddress))
         {
            externalIPAddress = null;
            WriteParseVerboseError("ExternalIpAddress", networkConnection.ExternalIpAddress);
         }

         var index = networkConnection.NetworkConnectionIndex;

         return new CINetworkAdapterImpl(networkConnection.MACAddress,
                                         ipAllocationMode,
                                         vAppNetwork,
                                         isConnected,
                                         index,
                                         isPrimaryNetwork,
                                         vm,
                                         iPAddress,
                                         externalIPAddress,
                                         networkConnection,
                                         Client);
      }

      private static bool IsAttachedToNetwork(NetworkConnection networkConnection)
      {
         // A null Network name makes Equals return false, so such a connection counts as attached.
         var isAttachedToNetwork = !DisconnectedNetworkName.Equals(networkConnection.Network,
                                                                   StringComparison.OrdinalIgnoreCase);
         return isAttachedToNetwork;
      }

      /// <summary>
      /// Gets the network adapters of the specified <paramref name="networks"/> <see cref="CIVAppNetworkInterop"/> objects.  
      /// </summary>
      public IEnumerable<CINetworkAdapterInterop> GetNetworkAdapter(List<CIVAppNetworkInterop> networks,
         bool? isPrimary = null)
      {
         // Because this method is an iterator, the ArgumentNullException is raised when
         // enumeration begins, not when the method is called.
         if (networks == null)
         {
            throw new ArgumentNullException("networks");
         }

         foreach (var network in networks)
         {
            var networkAdapters = GetNetworkAdapterByVAppNetwork(network, isPrimary);
            networkAdapters = new ErrorHandledStream<CINetworkAdapterInterop>(networkAdapters);
            foreach (var networkAdapter in networkAdapters)
            {
               yield return networkAdapter;
            }
         }
      }

      private IEnumerable<CINetworkAdapterInterop> GetNetworkAdapterByVAppNetwork(CIVAppNetworkInterop network,
         bool? isPrimaryFilter)
      {
         var ciClient = Client.ConnectivityService.ViewClient;
         // The cast assumes the view fetched by the network's vApp Id is a VApp. Any other view
         // type throws InvalidCastException.
         var vApp = (VApp)ciClient.GetView(network.VApp.Id, null, true);

         string networkName = network.Name;

         // A vApp with no children, or with no child VMs, yields nothing.
         if (vApp.Children == null || CommonUtil.IsEmpty(vApp.Children.Vm))
            yield break;
         foreach (var vm in vApp.Children.Vm)
         {
            var networkConnectionSection = VMServiceImpl.GetSection<NetworkConnectionSection>(vm);
            // Child VMs with no section or no connections are skipped rather than treated as
            // errors.
            if (networkConnectionSection == null || CommonUtil.IsEmpty(networkConnectionSection.NetworkConnection))
               continue;

            // The VM object is created lazily, once per child VM and only on its first connection
            // that passes both filters, so VMs without matching adapters are never converted.
            CIVM actualVm = null;

            foreach (var networkConnection in networkConnectionSection.NetworkConnection)
            {
               // skip the network adapters attached to other networks
               if (!networkName.Equals(networkConnection.Network, StringComparison.OrdinalIgnoreCase))
                  continue;

               var isPrimaryNetwork = networkConnection.NetworkConnectionIndex ==
                  networkConnectionSection.PrimaryNetworkConnectionIndex;

               if (isPrimaryFilter.HasValue && isPrimaryNetwork != isPrimaryFilter.Value)
                  continue;

               if (actualVm == null)
                  actualVm = Client.VMService.CreateVmByView(vm, network.VApp, vApp);


               var networkAdapter = Client.NetworkAdapterService.GetNetworkAdapterByNetworkConnection(
                  actualVm,
                  isPrimaryNetwork,
                  networkConnection);
               yield return networkAdapter;
            }
         }
      }

      private void WriteParseVerboseError(string attributeName, string value)
      {
         // The arguments fill the placeholders out of order. For example, ("IpAddress", "abc")
         // gives "Failed to parse value 'abc' of attribute IpAddress".
         CloudCommonUtil.WriteParseFailureVerboseError(String.Format("Failed to parse value '{1}' of attribute {0}",
                                                                attributeName, value), Client.ConnectionId);
      }

      /// <summary>
      /// Transfers NetworkAdapterSettings from the incoming interop object to the outgoing rest object.
      /// </summary>
      public CINetworkAdapterInterop SetCINetworkAdapter(
         CINetworkAdapterInterop networkAdapter,
         bool? isConnected,
         IPAddress ipAddress,
         IPAddressAllocationMode? ipAddressAllocationMode,
         bool resetMACAddress,
         string macAddress,
         bool networkSpecified,
         CIVAppNetworkInterop vAppNetwork,
         bool primary)
      {
         // This method is not an iterator, so a null adapter throws immediately.
         if (networkAdapter == null)
         {
            throw new ArgumentNullException("networkAdapter");
         }

         var parentVm = MoHelper.ConvertToVersion<CIVMInterop>(networkAdapter.VM);
         int index = networkAdapter.Index;

         // The section is re-read from the server through a new view instead of from the adapter,
         // so the changes apply to the current server state.
         var vm = new Vm(parentVm.Href, Client.ConnectivityService.ViewClient);

         // Get the network connection section from the view
         var networkConnectionSection = vm.GetNetworkConnectionSection();
         if (networkConnectionSection == null)
         {
            // The not-found error names the VM by Id and falls back to Name when Id is null.
            throw new CIEntityNotFoundException(parentVm.Id ?? parentVm.Name);
         }

         // The changes are made only to the in-memory section. Nothing reaches the server until
         // UpdateServerData runs.
         AdjustNetworkConfiguration(networkAdapter, isConnected, ipAddress, ipAddressAllocationMode, resetMACAddress,
                                    macAddress, networkSpecified, vAppNetwork, primary, networkConnectionSection, index,
                                    parentVm);

         // Update the network connection section
         networkConnectionSection.UpdateServerData();

         // Return the network adapter that has been changed
         var result = GetNetworkAdapterByIndex(parentVm, index);

         // The result is read back from the server by index, so the caller sees the state after
         // the update rather than the requested values.
         return result;
      }

      /// <summary>
      /// All checks happen before the first change, so any exception leaves the section untouched
      /// and nothing is sent. Null or false arguments leave their settings as they were.
      /// </summary>
      private void AdjustNetworkConfiguration(CINetworkAdapterInterop networkAdapter, bool? isConnected, IPAddress ipAddress, IPAddressAllocationMode? ipAddressAllocationMode, bool resetMACAddress, string macAddress, bool networkSpecified, CIVAppNetworkInterop vAppNetwork, bool primary, NetworkConnectionSection networkConnectionSection, int index, CIVMInterop parentVM)
      {
         // Get the network connection
         Predicate<NetworkConnection> findByIndex =
            connection => connection.NetworkConnectionIndex == index;

         NetworkConnection findNetworkConnection = null;
         if (!CommonUtil.IsEmpty(networkConnectionSection.NetworkConnection))
         {
            findNetworkConnection =
               Array.Find(networkConnectionSection.NetworkConnection, findByIndex);
         }

         var networkConnection = findNetworkConnection;
         // Array.Find returns null when no index matches, and a section with no connections also
         // leaves this null.
         if (networkConnection == null)
         {
            throw new CIException("CloudImpl_VMServiceImpl_SetCINetworkAdapter_NetworkAdapterNotFound",
                                  ErrorCategory.ObjectNotFound,
                                  String.Format(Strings.CloudImpl_VMServiceImpl_SetCINetworkAdapter_NetworkAdapterNotFound,
                                                index, parentVM.Name),
                                  VimExceptionSeverity.Recoverable,
                                  networkAdapter,
                                  null,
                                  null,
                                  Client.ConnectionId);
         }

         // An explicit address is allowed only when the effective mode is not NONE, DHCP or POOL.
         // The effective mode is the requested one if given, otherwise the adapter's current mode.
         // For example, a current DHCP mode with MANUAL requested passes, while a current MANUAL
         // mode with POOL requested throws.
         if (ipAddress != null)
         {
            // check the ip allocation mode for network adapters
            var mode = networkAdapter.IPAddressAllocationMode;
            if (ipAddressAllocationMode.HasValue)
            {
               mode = ipAddressAllocationMode.Value;
            }

            switch (mode)
            {
               case IPAddressAllocationMode.NONE:
               case IPAddressAllocationMode.DHCP:
               case IPAddressAllocationMode.POOL:
                  throw new CIException("CloudImpl_VMServiceImpl_SetCINetworkAdapter_IPAddressNotApplicable",
                                        ErrorCategory.InvalidArgument,
                                        String.Format(Strings.CloudImpl_VMServiceImpl_SetCINetworkAdapter_IPAddressNotApplicable, mode),
                                        VimExceptionSeverity.Recoverable,
                                        networkAdapter,
                                        null,
                                        null,
                                        Client.ConnectionId);
            }
         }

         // Attaching a network to a connection that is currently "none" requires an allocation
         // mode in the same call. Detaching, or changing an attached connection, has no such
         // requirement.
         if (networkSpecified && !IsAttachedToNetwork(networkConnection) && !ipAddressAllocationMode.HasValue)
         {
            throw new CIException("CloudImpl_VMServiceImpl_SetCINetworkAdapter_IPAddressAllocationModeRequired",
                                  ErrorCategory.InvalidArgument,
                                  Strings.CloudImpl_VMServiceImpl_SetCINetworkAdapter_IPAddressAllocationModeRequired,
                                  VimExceptionSeverity.Recoverable,
                                  networkAdapter,
                                  null,
                                  null,
                                  Client.ConnectionId);
         }

         if (isConnected.HasValue)
         {
            networkConnection.IsConnected = isConnected.Value;
         }

         if (ipAddress != null)
         {
            networkConnection.IpAddress = ipAddress.ToString();
         }

         if (ipAddressAllocationMode.HasValue)
         {
            // The mode is stored as its enum name in upper case.
            networkConnection.IpAddressAllocationMode = ipAddressAllocationMode.Value.ToString().ToUpper();
         }

         // The reset clears the MAC address first and a supplied macAddress then overrides it, so
         // when both are given the supplied address wins.
         if (resetMACAddress)
         {
            networkConnection.MACAddress = null;
         }

         if (macAddress != null)
         {
            networkConnection.MACAddress = macAddress;
         }

         if (networkSpecified)
         {
            // A null vAppNetwork together with networkSpecified detaches the adapter by writing
            // "none".
            networkConnection.Network = vAppNetwork == null
                                           ? DisconnectedNetworkName
                                           : vAppNetwork.Name;
         }

         // Passing false does not clear the primary flag. The section's current primary index is
         // kept.
         if (primary)
         {
            networkConnectionSection.PrimaryNetworkConnectionIndex = index;
         }
      }

      /// <summary>
      /// Reuses the unfiltered per-VM listing and keeps the adapter whose Index matches the one
      /// just updated.
      /// </summary>
      private CINetworkAdapterInterop GetNetworkAdapterByIndex(CIVMInterop parentVm, int index)
      {
         var networkAdapters = GetNetworkAdapter(parentVm);
         var targetNetworkAdapterArray =
            CloudCommonUtil.FilterIterator(networkAdapters, item => index == item.Index);

         return CloudCommonUtil.First(targetNetworkAdapterArray);
      }
   }
}
