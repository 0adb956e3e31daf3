/*
 * Applies basic changes (description, name, DNS suffix and servers, static IP pool) and uplink
 * changes (fencing, firewall, NAT, parent network) to vApp networks. For each network it fetches
 * the vApp's network config section, edits that network's configuration locally and submits the
 * section back as a server task. The public methods are lazy iterators, so nothing runs until the
 * result is enumerated. Each network is updated inside a conflicting-task transaction keyed by its
 * vApp's Uid. Each task's result converter refetches the edited network, by its new name after a
 * rename and otherwise by Id.
 */
using System;
using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Tasks;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Interop.V1.Task;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal partial class VAppNetworkUpdateHelper
   {
      /// <summary>
      /// Supplies the task service with its conflict tracker, the vApp network service used for
      /// lookups and refetches, and the connection id attached to every converted or thrown
      /// exception.
      /// </summary>
      private readonly CIClientImpl _client;

      public VAppNetworkUpdateHelper(CIClientImpl client)
      {
         _client = client;
      }


      public IEnumerable<TaskInterop> UpdateVAppNetworkBasicSettings(IList<CIVAppNetworkInterop> networkList,
         string description, string dnsSuffix, string name,
         IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool)
      {
         // Because this is an iterator, the null check runs on the first MoveNext rather than at
         // the call. A null list simply yields an empty sequence.
         if (networkList == null)
         {
            yield break;
         }

         foreach (CIVAppNetworkInterop network in networkList)
         {
            if (network == null)
            {
               continue;
            }
            CITaskInterop task;
            try
            {
               // The transaction is keyed by the owning vApp's Uid, so updates to several networks
               // of the same vApp are tracked against one another. The task is handed to Complete
               // only after it has been created successfully.
               using (var transaction = _client.TaskService.ConflictingTaskTracker.BeginTransaction(network.VApp.Uid))
               {
                  task =
                     UpdateVAppNetworkBasicSettings(network, description, dnsSuffix, name,
                        primaryDns, secondaryDns, staticIpPool);

                  transaction.Complete(task);
               }
            }
            catch (CIException e)
            {
               // A CIException for one network is reported and that network is skipped, so the
               // remaining networks in the list are still processed.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               continue;
            }

            // A null task produces no entry, so the sequence can be shorter than the input list.
            if (task != null)
            {
               yield return task;
            }
         }
      }


      public IEnumerable<TaskInterop> UpdateVAppNetworkUplinkSettings(IList<CIVAppNetworkInterop> networkList,
         bool? fenced, bool? firewallEnabled, bool? natEnabled, OrgNetworkBaseInterop parentNetwork)
      {
         if (networkList == null)
         {
            yield break;
         }

         foreach (CIVAppNetworkInterop network in networkList)
         {
            if (network == null)
            {
               continue;
            }
            CITaskInterop task;
            try
            {
               using (var transaction = _client.TaskService.ConflictingTaskTracker.BeginTransaction(network.VApp.Uid))
               {
                  task = UpdateVAppNetworkUplinkSettings(network, fenced, firewallEnabled,
                     natEnabled, parentNetwork);
                  transaction.Complete(task);
               }
            }
            catch (ConnectionMismatchException)
            {
               // A connection mismatch is rethrown, which ends the enumeration for all remaining
               // networks instead of being reported and skipped like other CIException failures.
               throw;
            }
            catch (CIException e)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               continue;
            }

            if (task != null)
            {
               yield return task;
            }
         }
      }

      #region Symmetry catchup

      /// <summary>
      /// A null string or pool argument leaves that field unchanged. For the DNS servers the
      /// no-change marker is IPAddress.None instead. A null address passes that check, and
      /// IpAddressToViewString writes it as null.
      /// </summary>
      private CITaskInterop UpdateVAppNetworkBasicSettings(CIVAppNetworkInterop network, string description, 
         string dnsSuffix, string name, IPAddress primaryDns, IPAddress secondaryDns, IPRangeList staticIpPool)
      {
         var helper = new VAppNetworkViewHelper(_client);

         // Update a VApp network with basic information.
         // Basic information is the network description and the name, the DNS suffix and the
         // static IP address pool extracted from the IpScopes element ([any] IpScope from ipScope-Type)
         // contained in thie Configuration element (NetworkConfig-Type) contained in the 
         // networkConfigSection (NetworkConfigSection-Type) of the Vapp

         // Update the configuration section of the Vapp that corresponds to this network
         NetworkConfigSection configSection = helper.GetVAppNetworkConfigSection(network);

         // Find the VAppNetworkConfiguration for this network
         VAppNetworkConfiguration vAppNetworkConfiguration = 
            helper.LocateVAppNetworkConfigurationForNetwork(configSection, network);

         if (description != null)
         {
            vAppNetworkConfiguration.Description = description;
         }

         if (name != null)
         {
            vAppNetworkConfiguration.NetworkName = name;
         }

         // make sure that the IPScopes node is present in the network configuration,
         // if not it will be created.
         var networkConfiguration = vAppNetworkConfiguration.Configuration;
         // Every edit below changes only local view objects. Nothing reaches the server until
         // configSection is submitted at the end.
         IpScope ipScope = _client.VAppNetworkService.GetIpScopeFromNetworkConfig(networkConfiguration);
   
         if (dnsSuffix != null)
         {
            ipScope.DnsSuffix = dnsSuffix;
         }

         if (primaryDns != IPAddress.None)
         {
            ipScope.Dns1 = IpAddressToViewString(primaryDns);
         }

         if (secondaryDns != IPAddress.None)
         {
            ipScope.Dns2 = IpAddressToViewString(secondaryDns);
         }

         if (staticIpPool != null)
         {
            ipScope.IpRanges = VAppNetworkServiceImpl.ConvertIpRangeListToView(staticIpPool);
         }

         try
         {
            // The new name is passed so that the result converter can find the renamed network.
            // When name is null, the network is refetched by Id instead.
            return ExecuteUpdateOnServer(network, configSection, name);
         }
         catch (Exception e)
         {
            // Only failures raised while submitting the update are converted here, using this
            // method's resource key. Failures from fetching or locating the configuration
            // propagate unchanged.
            throw ExceptionUtil.ConvertException(e, "CloudImpl_VAppNetworkUpdateHelper_UpdateVAppNetworkBasicSettings_CIError", _client.ConnectionId);
         }
      }


      /// <summary>
      /// Null flags leave the matching feature untouched. When the configuration element is
      /// missing, the method returns without changes and skips the isolation checks as well.
      /// </summary>
      private void SetNetworkFeatures(CIVAppNetworkInterop network, bool? firewallEnabled, 
         bool? natEnabled, OrgNetworkBaseInterop parentNetwork, VAppNetworkConfiguration vAppNetworkConfiguration)
      {
         if (vAppNetworkConfiguration.Configuration == null)
         {
            return;
         }

         if (vAppNetworkConfiguration.Configuration.Features == null)
         {
            // An empty array gives the List copies below a non-null source, so a feature can be
            // appended even when none existed.
            vAppNetworkConfiguration.Configuration.Features = new NetworkService[0];
         }

         if (firewallEnabled != null)
         {
            // Only a null parent counts as isolated here. A DefaultValue parent, meaning none was
            // specified, passes this check.
            if (parentNetwork == null)
            {
               throw new FeatureUnavailableExceptionImpl("Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FirewallUnavailableWhenIsolated",
                  String.Format(Resources.Strings.Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FirewallUnavailable,
                     network.Name, Resources.Strings.Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FeatureUnavaiableWhenIsolated),
                  network, _client.ConnectionId);
            }

            FirewallService firewallService = GetFeature<FirewallService>(vAppNetworkConfiguration);
            // With no existing firewall entry, the array is copied into a list, a new entry is
            // appended and the array is replaced. Otherwise only IsEnabled is toggled.
            if (firewallService == null)
            {
               var features = new List<NetworkService>(vAppNetworkConfiguration.Configuration.Features);
               features.Add(VAppNetworkCreationHelper.CreateFirewallConfigurationView((bool)firewallEnabled));
               vAppNetworkConfiguration.Configuration.Features = features.ToArray();
            }
            else
            {
               firewallService.IsEnabled = (bool)firewallEnabled;
            }
         }

         if (natEnabled != null)
         {
            if (parentNetwork == null)
            {
               throw new FeatureUnavailableExceptionImpl("Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_NatUnavailableWhenIsolated",
                  String.Format(Resources.Strings.Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_NatUnavailable,
                     network.Name, Resources.Strings.Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FeatureUnavaiableWhenIsolated),
                  network, _client.ConnectionId);
            }

            NatService natService = GetFeature<NatService>(vAppNetworkConfiguration);
            // NAT follows the same rule as the firewall: append a new service when missing,
            // otherwise flip IsEnabled on the existing one.
            if (natService == null)
            {
               var features = new List<NetworkService>(vAppNetworkConfiguration.Configuration.Features);
               features.Add(VAppNetworkCreationHelper.CreateNatConfigurationView((bool)natEnabled));
               vAppNetworkConfiguration.Configuration.Features = features.ToArray();
            }
            else
            {
               natService.IsEnabled = (bool)natEnabled;
            }
         }
      }

      private CITaskInterop UpdateVAppNetworkUplinkSettings(CIVAppNetworkInterop network, bool? fenced,
         bool? firewallEnabled, bool? natEnabled, OrgNetworkBaseInterop parentNetwork)
      {
         // DefaultValue marks a parent network that was not specified. The connection check runs
         // only for any other value, including null.
         if (!(parentNetwork is DefaultValue))
         {
            VAppNetworkServiceImpl.TryVerifySameConnection(network, parentNetwork, "Network", "ParentOrgNetwork");
         }

         var helper = new VAppNetworkViewHelper(_client);

         // Update a VApp network with uplink information.
         // Uplink information = fencing, firewallservice state and natservice state.
         // extracted from the Configuration element (NetworkConfig-Type) contained in 
         // the networkConfigSection (NetworkConfigSection-Type) of the Vapp

         NetworkConfigSection configSection = helper.GetVAppNetworkConfigSection(network);

         // Find the VAppNetworkConfiguration for this network
         VAppNetworkConfiguration vAppNetworkConfiguration = helper.LocateVAppNetworkConfigurationForNetwork(configSection, network);

         IpScope ipScope = _client.VAppNetworkService.GetIpScopeFromNetworkConfig(vAppNetworkConfiguration);
         // Fencing is allowed only when the IP scope is inherited. True sets natRouted and false
         // sets bridged.
         if (fenced != null)
         {
            // this requires an inherited networkConfig
            // first to be fenced i have to be inherited
            if (!ipScope.IsInherited)
            {
               throw new FeatureUnavailableExceptionImpl("Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FencedUnavailableWhenRouted",
                  String.Format(Resources.Strings.Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_FencedUnavailableWhenRouted, network.Name),
                  network, _client.ConnectionId);
            }
            vAppNetworkConfiguration.Configuration.FenceMode = (bool) fenced ? "natRouted" : "bridged"; 
         }

         // Feature validation uses the parentNetwork argument, not the parent currently stored in
         // the configuration. For example, turning on the firewall with a DefaultValue parent is
         // accepted even if the network is isolated.
         SetNetworkFeatures(network, firewallEnabled, natEnabled, parentNetwork, vAppNetworkConfiguration);

         if (!(parentNetwork is DefaultValue))
         {
            // A direct (inherited) network cannot have its parent changed. Because fenced requires
            // an inherited scope, passing fenced together with an explicit parent, or with null,
            // always ends in this exception.
            if (ipScope.IsInherited)
            {
               throw new InvalidArgument(
                  "Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_CannotControlParentNetworkOfDirectNetwork",
                  String.Format(
                     Resources.Strings
                        .Cloud_VAppNetworkServiceImpl_UpdateVAppNetworkUplinkSettings_CannotControlParentNetworkOfDirectNetwork,
                     network.Name), "ParentOrgNetwork", null, _client.ConnectionId);
            }

            if (parentNetwork != null)
            {
               // Attaching a parent forces natRouted, overriding any fence mode chosen earlier in
               // this method.
               vAppNetworkConfiguration.Configuration.ParentNetwork =
                  new Reference(parentNetwork.Href);
               vAppNetworkConfiguration.Configuration.FenceMode = "natRouted";
            }
            else
            {
               // A null parent detaches the network: the fence mode becomes isolated and the
               // parent reference is cleared.
               vAppNetworkConfiguration.Configuration.FenceMode = "isolated";
               vAppNetworkConfiguration.Configuration.ParentNetwork = null;
            }
         }

         try
         {
            // No name is passed because uplink changes never rename the network, so the converter
            // refetches by Id.
            return ExecuteUpdateOnServer(network, configSection, null);
         }
         catch (Exception e)
         {
            // As in the basic update, only submission failures are converted, here under the
            // uplink resource key.
            throw ExceptionUtil.ConvertException(e, "CloudImpl_VAppNetworkUpdateHelper_UpdateVAppNetworkUplinkSettings_CIError", _client.ConnectionId);
         }
      }

      private CITaskInterop ExecuteUpdateOnServer(CIVAppNetworkInterop network, NetworkConfigSection section, string name)
      {

         // The converter turns the finished server task into the up-to-date network object that
         // the task reports as its result.
         ResultConvertingCmdletTaskInfoImpl.ResultConverter resultConverter = null;
         if (name != null)
         {
            // The lookup is scoped to the network's vApp, reached by casting to CIVAppNetwork and
            // converting to the interop version. It uses the new name because the old one may no
            // longer match.
            resultConverter =
               (cmdletTask, info) =>
               {
                  // PowerCLI specifies the name, so after the rename we can refetch the network
                  // so that it will contain the updated fields.
                  var refetchedNetworks = new List<CIVAppNetworkInterop>(_client.VAppNetworkService.GetVAppNetwork(
                     new CIVAppInterop[] {MoHelper.ConvertToVersion<CIVAppInterop>(((CIVAppNetwork) network).VApp)},
                     new[] {name},
                     null));
                  // The query succeeded so it should contain only one match.
                  return refetchedNetworks[0];
               };
         }
         else
         {
            // If the Id query returns no network, indexing element zero throws
            // ArgumentOutOfRangeException inside the converter.
            resultConverter =
               (cmdletTask, info) =>
               {
                  // Sdk lets the cmdlet specify the network by its Id here, so after the edit we have to resolve
                  // it by Id.
                  var refetchedNetworks = new List<CIVAppNetworkInterop>(_client.VAppNetworkService.GetVAppNetwork(new[] {network.Id}));
                  // The query succeeded (we need to know the connection for the references we return)
                  // so it should contain only one match.
                  return refetchedNetworks[0];
               };
         }

         // UpdateServerData_Task is called only when InsistExecuteTask invokes the lambda. The
         // resulting task is registered under the SET_CIVAPP cmdlet task name together with the
         // chosen converter.
         var task = Cloud.Util10.CommonUtil.InsistExecuteTask(() =>
            CiTaskServiceProviderImpl.CreateTaskByView(section.UpdateServerData_Task(), _client,
               new ResultConvertingCmdletTaskInfoImpl(CmdletTaskNameListCi.SET_CIVAPP, true, resultConverter)));
         return task;
      }

      /// <summary>
      /// Converts to the textual form stored in the IP scope view, mapping null to null.
      /// </summary>
      private string IpAddressToViewString(IPAddress ipAddress)
      {
         return ipAddress == null ? null : ipAddress.ToString();
      }
   }
   #endregion
}
