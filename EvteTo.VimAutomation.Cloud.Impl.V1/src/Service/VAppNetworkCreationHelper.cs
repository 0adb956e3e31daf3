/*
 * Adds a network to a vApp by reading the vApp's network config section, appending one new entry,
 * filling it in and sending the whole section back to the server as a task. Both public methods
 * run in the same order: the connection check, the section read through the view client, a
 * uniquely named entry from InsertNewVAppNetworkConfiguration, filling that entry, then
 * ExecuteCreationOperationOnServer. The direct variant bridges to the parent network. The routed
 * variant is natRouted when there is a parent and isolated when there is none. When the returned
 * task finishes, its result is the new network, found again by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Tasks;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Task;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using VimResources = EvteTo.VimAutomation.Cloud.Impl.Resources.Strings;
using CIEntityNotFoundException = EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions.CIEntityNotFoundException;
using OrgNetwork = EvteTo.VimAutomation.Cloud.Types.V1.OrgNetwork;
using OrgVdcNetwork = EvteTo.VimAutomation.Cloud.Types.V1.OrgVdcNetwork;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class VAppNetworkCreationHelper
   {
      /// <summary>
      /// Provides the view client for reads, the connection id used in converted errors, the API
      /// version check, and the vApp network service used to look up the created network.
      /// </summary>
      private readonly CIClientImpl _client;

      public VAppNetworkCreationHelper(CIClientImpl client)
      {
         _client = client;
      }

      public TaskInterop CreateDirectCiVAppNetwork(CIVAppInterop vapp, OrgNetworkBaseInterop parentNetwork)
      {
         VAppNetworkServiceImpl.TryVerifySameConnection(vapp, parentNetwork, "VApp", "ParentOrgNetwork");

         var vAppFromViews = new VApp(vapp.Href, _client.ConnectivityService.ViewClient);

         NetworkConfigSection section = null;
         try
         {
            // A failed read is converted with a message key specific to this method, and nothing
            // has been changed on the server at this point.
            section = vAppFromViews.GetNetworkConfigSection();
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, "CloudImpl_VAppNetworkCreationHelper_CreateDirectCiVAppNetwork_GetNetworkConfigSectionCIError", _client.ConnectionId);
         }

         // The new entry takes the parent network's name, so if the vApp already has a network
         // with that name, DuplicateNameException is thrown before anything is sent.
         var networkConfiguration = InsertNewVAppNetworkConfiguration(section, parentNetwork.Name);
         var configuration = networkConfiguration.Configuration;

         networkConfiguration.NetworkName = parentNetwork.Name;

         string gateway = null;
         string netmask = null;

         // Netmask and gateway are copied from whichever of the two parent kinds is given. For any
         // other subtype both stay null.
         if (parentNetwork is OrgNetworkInterop)
         {
            netmask = ((OrgNetwork)(OrgNetworkInterop)parentNetwork).Netmask;
            gateway = ((OrgNetwork)(OrgNetworkInterop)parentNetwork).Gateway.ToString();
         }
         else if (parentNetwork is OrgVdcNetworkInterop)
         {
            netmask = ((OrgVdcNetwork)(OrgVdcNetworkInterop)parentNetwork).Netmask;
            gateway = ((OrgVdcNetwork)(OrgVdcNetworkInterop)parentNetwork).DefaultGateway.ToString();
         }

         // IsInherited is true because the addressing comes from the parent network, which the
         // bridged entry connects to directly.
         configuration.IpScope = new IpScope
         {
            IsInherited = true,
            Netmask = netmask,
            Gateway = gateway
         };
         configuration.FenceMode = "bridged";
         configuration.ParentNetwork = new Reference(parentNetwork.Href);

         // The full section is sent, including the entries that already existed, not only the new
         // one.
         return ExecuteCreationOperationOnServer(vapp, networkConfiguration.NetworkName, section);
      }

      public TaskInterop CreateRoutedCiVAppNetwork(string description, bool firewallEnabled, string dnsSuffix, IPAddress gateway, string name,
         IPAddress netmask, OrgNetworkBaseInterop parentNetwork, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool,
         CIVAppInterop vapp)
      {
         VAppNetworkServiceImpl.TryVerifySameConnection(vapp, parentNetwork, "VApp", "ParentOrgNetwork");

         // create network
         var vAppFromViews = new VApp(vapp.Href, _client.ConnectivityService.ViewClient);

         NetworkConfigSection section;
         try
         {
            section = vAppFromViews.GetNetworkConfigSection();
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, "CloudImpl_VAppNetworkCreationHelper_CreateRoutedCiVAppNetwork_GetNetworkConfigSectionCIError", _client.ConnectionId);
         }

         var networkConfiguration = InsertNewVAppNetworkConfiguration(section, name);
         var configuration = networkConfiguration.Configuration;

         networkConfiguration.NetworkName = name;
         networkConfiguration.Description = description;
         // IpRanges starts empty, so a scope without a static pool still carries a ranges object.
         configuration.IpScope = new IpScope
         {
            IsInherited = false,
            IpRanges = new IpRanges(),
            DnsSuffix = dnsSuffix
         };

         // When the API 1.5 check fails, the same IpScope instance is also placed in IpScopes.
         // Because both hold one reference, the address fields set below appear in both places.
         if (!_client.ConnectivityService.IsApiVersion(1, 5, null))
         {
            configuration.IpScopes = new IpScopes
            {
               IpScope = new IpScope[] { configuration.IpScope }
            };
            configuration.BackwardCompatibilityMode = true;
         }

         // Each optional value is written only when it is supplied, and a null leaves the field
         // unset.
         if (gateway != null)
         {
            configuration.IpScope.Gateway = gateway.ToString();
         }
         if (netmask != null)
         {
            configuration.IpScope.Netmask = netmask.ToString();
         }
         if (primaryDns != null)
         {
            configuration.IpScope.Dns1 = primaryDns.ToString();
         }
         if (secondaryDns != null)
         {
            configuration.IpScope.Dns2 = secondaryDns.ToString();
         }
         if (staticIpPool != null)
         {
            configuration.IpScope.IpRanges = VAppNetworkServiceImpl.ConvertIpRangeListToView(staticIpPool);
         }
         if (parentNetwork != null)
         {
            configuration.ParentNetwork = new Reference(parentNetwork.Href);
         }
         // For example, a null parentNetwork gives "isolated" with no ParentNetwork reference,
         // while any parent gives "natRouted".
         configuration.FenceMode = parentNetwork != null ? "natRouted" : "isolated";

         // Features always holds two services: a firewall that follows the flag and NAT that is
         // always enabled.
         configuration.Features = CreateFeatureListView(firewallEnabled).ToArray();

         return ExecuteCreationOperationOnServer(vapp, networkConfiguration.NetworkName, section);
      }

      private TaskInterop ExecuteCreationOperationOnServer(CIVAppInterop vapp, string networkName, NetworkConfigSection section)
      {
         CITaskImpl task;
         try
         {
            // The delegate runs after the task completes and turns it into a result by querying
            // this vApp's networks filtered by name. It returns the first match, or throws
            // CIEntityNotFoundException when the query returns nothing.
            var taskInfo = new ResultConvertingCmdletTaskInfoImpl(
               CmdletTaskNameListCi.NEW_CIVAPP,
               true,
               delegate
               {
                  var networks = _client.VAppNetworkService.GetVAppNetwork(new[] { vapp }, new[] { networkName }, null)
                     .ToList();
                  if (networks.Count == 0)
                  {
                     throw new CIEntityNotFoundException(
                        "CloudImpl_VAppNetworkCreationHelper_NewlyCreatedObjectNotFound",
                        VimResources.CloudImpl_VAppNetworkCreationHelper_NewlyCreatedObjectNotFound);
                  }

                  return networks[0];
               });

            // The update is started only after taskInfo is built. Both steps sit in one try, so a
            // failure in either is converted with this method's message key.
            EvteTo.VimAutomation.Cloud.Views.Task t = section.UpdateServerData_Task();

            task = CiTaskServiceProviderImpl.CreateTaskByView(t, _client, taskInfo);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, "CloudImpl_VAppNetworkCreationHelper_ExecuteCreationOperationOnServer_CIError", _client.ConnectionId);
         }

         return task;
      }

      private static List<NetworkService> CreateFeatureListView(bool firewallEnabled)
      {
         // The capacity of 2 matches the two services added.
         return new List<NetworkService>(2)
         {
            CreateFirewallConfigurationView(firewallEnabled),
            CreateNatConfigurationView(true)
         };
      }

      internal static FirewallService CreateFirewallConfigurationView(bool firewallEnabled)
      {
         // When enabled, unmatched traffic is dropped and the single rule allows outgoing traffic
         // for any protocol and any IP. When disabled, only IsEnabled is set.
         if (firewallEnabled)
         {
            return new FirewallService
            {
               IsEnabled = true,
               DefaultAction = "drop",
               FirewallRule = new[]
               {
                  new FirewallRule
                  {
                     Description = "Allow all outgoing traffic",
                     Policy = "allow",
                     Protocols = new FirewallRuleTypeProtocols() {Any = true},
                     Port = -1,
                     DestinationIp = "Any",
                     SourcePort = -1,
                     SourceIp = "Any",
                     Direction = "out"
                  }
               }
            };
         }
         
         return new FirewallService
         {
            IsEnabled = false
         };
      }

      internal static NatService CreateNatConfigurationView(bool natEnabled)
      {
         // Only the enabled flag varies; the NAT type and policy are fixed.
         return new NatService
         {
            IsEnabled = natEnabled,
            NatType  = "ipTranslation",
            Policy = "allowTraffic"
         };
      }

      private static VAppNetworkConfiguration InsertNewVAppNetworkConfiguration(NetworkConfigSection section, string newNetworkName)
      {
         // A null NetworkConfig is replaced by an empty array so the duplicate loop and the resize
         // below both work.
         if (section.NetworkConfig == null)
         {
            section.NetworkConfig = new VAppNetworkConfiguration[0];
         }

         foreach (var networkConfig in section.NetworkConfig)
         {
            // The string == comparison is ordinal and case-sensitive, so names that differ only in
            // case are not treated as duplicates.
            if (networkConfig.NetworkName == newNetworkName)
            {
               throw new DuplicateNameException(
                  "CloudImpl_VAppNetworkCreationHelper_CreateFirewallConfigurationView_NameAlreadyExists",
                  newNetworkName, typeof(CIVAppNetwork).Name, null);
            }
         }
         
         var networkConfigs = section.NetworkConfig;
         // Array.Resize allocates a new array and copies the old entries, so the result must be
         // assigned back to the section. For example, two entries become an array of length 3, and
         // the new entry goes at index 2.
         Array.Resize(ref networkConfigs, networkConfigs.Length + 1);
         section.NetworkConfig = networkConfigs;

         section.NetworkConfig[section.NetworkConfig.Length - 1] = new VAppNetworkConfiguration
         {
            Configuration = new NetworkConfiguration()
         };

         // This returns the same object stored in the section, so the caller's edits land in the
         // section that is uploaded.
         return section.NetworkConfig[section.NetworkConfig.Length - 1];
      }
   }
}
