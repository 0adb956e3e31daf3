using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using Vim = EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Util10
{
   /// <summary>
   /// Checks of the arguments and states the services of a VI server work with. Each check throws
   /// the error of the failed condition and returns otherwise.
   /// </summary>
   public static class SharedParameterHelper
   {
      /// <summary>
      /// The state of the host of hostView from its runtime: Maintenance when it is connected in
      /// maintenance mode, else its connection state.
      /// </summary>
      public static VMHostState GetVMHostState(Vim.HostSystem hostView)
      {
         Vim.HostRuntimeInfo runtime = hostView.Runtime;
         if (runtime == null)
         {
            return VMHostState.NotResponding;
         }
         switch (runtime.ConnectionState)
         {
            case Vim.HostSystemConnectionState.connected:
               return runtime.InMaintenanceMode ? VMHostState.Maintenance : VMHostState.Connected;
            case Vim.HostSystemConnectionState.disconnected:
               return VMHostState.Disconnected;
            default:
               return VMHostState.NotResponding;
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidState"/> unless the state of host is one of allowedStates.
      /// </summary>
      public static void VerifyVmHostState(VMHostInterop host, params VMHostState[] allowedStates)
      {
         if (!allowedStates.Contains(host.State))
         {
            throw new InvalidState("ViCore_SharedParameterHelper_VerifyVmHostState_InvalidState", ErrorCategory.InvalidOperation,
               string.Format("The operation for the host '{0}' needs the host to be in one of the states {1}, but it is {2}.",
                  host.Name, string.Join(", ", allowedStates), host.State),
               VimExceptionSeverity.Error, host, null, null, host.Client != null ? host.Client.ConnectionId : null);
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidState"/> unless state is one of allowedStates.
      /// </summary>
      public static void VerifyVmHostState(VMHostState state, params VMHostState[] allowedStates)
      {
         if (!allowedStates.Contains(state))
         {
            throw new InvalidState("ViCore_SharedParameterHelper_VerifyVmHostState_InvalidState", ErrorCategory.InvalidOperation,
               string.Format("The operation needs the host to be in one of the states {0}, but it is {1}.", string.Join(", ", allowedStates), state));
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidState"/> unless the power state of a virtual machine is one of
      /// allowedStates.
      /// </summary>
      public static void VerifyVmPowerState(PowerState state, params PowerState[] allowedStates)
      {
         if (!allowedStates.Contains(state))
         {
            throw new InvalidState("ViCore_SharedParameterHelper_VerifyVmPowerState_InvalidState", ErrorCategory.InvalidOperation,
               string.Format("The operation needs the virtual machine to be in one of the power states {0}, but it is {1}.", string.Join(", ", allowedStates), state));
         }
      }

      /// <summary>
      /// Like <see cref="VerifyVmPowerState(PowerState, PowerState[])"/> for the power state of the
      /// server view of a virtual machine.
      /// </summary>
      public static void VerifyVmPowerState(Vim.VirtualMachinePowerState state, params PowerState[] allowedStates)
      {
         VerifyVmPowerState(ToPowerState(state), allowedStates);
      }

      /// <summary>
      /// A datacenter is created in, or moved to, a folder of datacenters.
      /// </summary>
      public static void TryValidateDatacenterParentContainer(VIContainerInterop container)
      {
         if (!IsFolderOfType(container, FolderType.Datacenter))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_TryValidateDatacenterParentContainer_InvalidContainer", container, "a datacenter", "a folder of datacenters");
         }
      }

      /// <summary>
      /// A folder is created in, or moved to, a folder or a datacenter.
      /// </summary>
      public static void TryValidateFolderParentContainer(VIContainerInterop container)
      {
         if (!(container is FolderInterop) && !(container is DatacenterInterop))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_TryValidateFolderParentContainer_InvalidContainer", container, "a folder", "a folder or a datacenter");
         }
      }

      /// <summary>
      /// A host is added to, or moved to, a datacenter, a folder of hosts and clusters, or a cluster.
      /// </summary>
      public static void TryValidateVmHostParentContainer(VIContainerInterop container)
      {
         if (!(container is DatacenterInterop) && !(container is ClusterInterop) && !IsFolderOfType(container, FolderType.HostAndCluster))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_TryValidateVmHostParentContainer_InvalidContainer", container, "a host", "a datacenter, a cluster or a folder of hosts and clusters");
         }
      }

      /// <summary>
      /// A cluster is created in, or moved to, a datacenter or a folder of hosts and clusters.
      /// </summary>
      public static void AssertValidClusterContainer(VIContainerInterop container)
      {
         if (!(container is DatacenterInterop) && !IsFolderOfType(container, FolderType.HostAndCluster))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_AssertValidClusterContainer_InvalidContainer", container, "a cluster", "a datacenter or a folder of hosts and clusters");
         }
      }

      /// <summary>
      /// A resource pool is created in, or moved to, a resource pool, a vApp, a cluster or a host.
      /// </summary>
      public static void TryValidateResourcePoolParentContainer(VIContainerInterop container)
      {
         if (!IsResourceContainer(container))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_TryValidateResourcePoolParentContainer_InvalidContainer", container, "a resource pool", "a resource pool, a vApp, a cluster or a host");
         }
      }

      /// <summary>
      /// A vApp is created in, or moved to, a resource pool, a vApp, a cluster, a host or a folder
      /// of virtual machines.
      /// </summary>
      public static void TryValidateVAppParentContainer(VIContainerInterop container)
      {
         if (!IsResourceContainer(container) && !IsFolderOfType(container, FolderType.Vm))
         {
            throw InvalidContainer("ViCore_SharedParameterHelper_TryValidateVAppParentContainer_InvalidContainer", container, "a vApp", "a resource pool, a vApp, a cluster, a host or a folder of virtual machines");
         }
      }

      /// <summary>
      /// Tags are kept by the inventory service of a management server of version 5.1 or later.
      /// </summary>
      public static void TryValidateServerSupportsTagging(VIAutomation client)
      {
         client.ConnectivityService.TryValidateVCConnection();
         client.ConnectivityService.TryValidateApiVersionSupported(5, 1);
      }

      /// <summary>
      /// Throws <see cref="InvalidArgument"/> unless ipAddress is an IPv4 address.
      /// </summary>
      public static void TryValidateIpAddress(string ipAddress)
      {
         IPAddress address;
         if (!IsIpV4(ipAddress, out address))
         {
            throw new InvalidArgument("ViCore_SharedParameterHelper_TryValidateIpAddress_InvalidIpAddress", ErrorCategory.InvalidArgument,
               string.Format("'{0}' is not a valid IP address.", ipAddress), VimExceptionSeverity.Error, ipAddress);
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidArgument"/> unless subnetMask is an IPv4 subnet mask: ones
      /// followed by zeros.
      /// </summary>
      public static void TryValidateSubnetMask(string subnetMask)
      {
         IPAddress address;
         bool valid = IsIpV4(subnetMask, out address);
         if (valid)
         {
            byte[] bytes = address.GetAddressBytes();
            uint mask = (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
            uint inverted = ~mask;
            // The zeros after the ones make inverted one less than a power of two.
            valid = (inverted & (inverted + 1)) == 0;
         }
         if (!valid)
         {
            throw new InvalidArgument("ViCore_SharedParameterHelper_TryValidateSubnetMask_InvalidSubnetMask", ErrorCategory.InvalidArgument,
               string.Format("'{0}' is not a valid subnet mask.", subnetMask), VimExceptionSeverity.Error, subnetMask);
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidArgument"/> when cpuCount is less than one or more than the
      /// maxCpuCount CPUs the host offers; a null count, or an unknown (zero) maximum, is not
      /// checked against it.
      /// </summary>
      public static void TryValidateVmCpuCount(int? cpuCount, int maxCpuCount)
      {
         if (cpuCount == null)
         {
            return;
         }
         if (cpuCount.Value < 1 || (maxCpuCount > 0 && cpuCount.Value > maxCpuCount))
         {
            throw new InvalidArgument("ViCore_SharedParameterHelper_TryValidateVmCpuCount_InvalidCpuCount", ErrorCategory.InvalidArgument,
               string.Format("The number of CPUs {0} is not valid: it must be between 1 and {1}.", cpuCount.Value, maxCpuCount),
               VimExceptionSeverity.Error, cpuCount.Value);
         }
      }

      /// <summary>
      /// Throws <see cref="InvalidState"/> when the datastore of info is not accessible or is
      /// mounted read-only.
      /// </summary>
      public static void AssertDatastoreIsWritable(Vim.VirtualMachineDatastoreInfo info, VIAutomation client)
      {
         bool accessible = info.Datastore == null || info.Datastore.Accessible;
         if (!accessible || info.Mode == "readOnly")
         {
            throw new InvalidState("ViCore_SharedParameterHelper_AssertDatastoreIsWritable_NotWritable", ErrorCategory.InvalidOperation,
               string.Format("The datastore '{0}' is not accessible for writing.", info.Name),
               VimExceptionSeverity.Error, info.Name, null, null, client != null ? client.ConnectionId : null);
         }
      }

      private static bool IsFolderOfType(VIContainerInterop container, FolderType folderType)
      {
         var folder = container as FolderInterop;
         return folder != null && ((Folder)folder).Type == folderType;
      }

      private static bool IsResourceContainer(VIContainerInterop container)
      {
         return container is ResourcePoolInterop || container is ClusterInterop || container is VMHostInterop;
      }

      private static InvalidArgument InvalidContainer(string errorId, VIContainerInterop container, string item, string allowed)
      {
         return new InvalidArgument(errorId, ErrorCategory.InvalidArgument,
            string.Format("'{0}' cannot hold {1}: the container must be {2}.", container != null ? container.Name : null, item, allowed),
            VimExceptionSeverity.Error, container, null, null, container != null && container.Client != null ? container.Client.ConnectionId : null);
      }

      private static bool IsIpV4(string text, out IPAddress address)
      {
         // IPAddress.TryParse also takes short forms such as "10.1"; only four dotted parts count.
         return IPAddress.TryParse(text ?? string.Empty, out address)
            && address.AddressFamily == AddressFamily.InterNetwork
            && text.Split('.').Length == 4;
      }

      private static PowerState ToPowerState(Vim.VirtualMachinePowerState state)
      {
         switch (state)
         {
            case Vim.VirtualMachinePowerState.poweredOn:
               return PowerState.PoweredOn;
            case Vim.VirtualMachinePowerState.suspended:
               return PowerState.Suspended;
            default:
               return PowerState.PoweredOff;
         }
      }
   }
}
