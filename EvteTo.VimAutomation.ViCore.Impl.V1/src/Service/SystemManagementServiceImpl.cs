/*
 * Manages host system settings through the Vim client held in _client: firewall rulesets, advanced
 * option values, syslog servers, authentication info and host profiles. Most methods build a
 * managed-object view from a string id and refresh only the properties they need with
 * UpdateViewData. They then call the server and turn any raw server exception into a client error
 * through _client.ErrorService, under a resource key. Firewall reads go through
 * GetHostFirewallSystem, then FilterRullsets and AfterPortMatch, and build exception objects with
 * port and protocol summaries. Syslog calls choose a path by the host's API version: from 5.0 on
 * they use the ESXCLI syslog config object, and below it two advanced options; every set ends by
 * reading the setting back.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using Vim = EvteTo.Vim;
   using Interop = EvteTo.VimAutomation.ViCore.Interop;
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;
   using System.Text;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Profile;
   using EvteTo.VimAutomation.ViCore.Types.V1;
   using EvteTo.VimAutomation.Sdk.Util10;
   using Sdk = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using TVimFault = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
   using EvteTo.VimAutomation.Sdk.Util10Ps;
   using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host;

   public partial class SystemManagementServiceImpl : SystemManagementService
   {
      /// <summary>
      /// Enables or disables the firewall ruleset whose label equals firewallException.Name,
      /// ignoring case. It then reads the exception back from the host, so the returned object
      /// shows the state after the change rather than the input. The host is looked up first, so an
      /// unknown VMHostId fails with NotFound before any firewall call is made.
      /// </summary>
      public VMHostFirewallException SetVMHostFirewallException(VMHostFirewallException firewallException, bool enabled)
      {
         // Rejected before any server call, since every later step reads VMHostId or Name from it.
         if (firewallException == null)
         {
            throw new ArgumentNullException("firewallException");
         }

         // Asks the inventory service for just this one id; the host found here is needed again
         // for the read-back at the end.
         List<VMHostInterop> vmhost = _client.InventoryService.GetVMHostStream(new string[] { firewallException.VMHostId }).ToList();

         VMHostInterop host;
         // An empty result means the id names no host on this connection, reported as NotFound
         // rather than as an index error.
         if (vmhost != null && vmhost.Count > 0)
         {
            host = vmhost[0];
         }
         else
         {
            throw new TVimFault("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_HostNotFound",
                                       Sdk.ErrorCategory.NotFound,
                                       ResourceHelper.ResourceService.GetString("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_HostNotFound"),
                                       Sdk.VimExceptionSeverity.Error,
                                       null,
                                       null,
                                       string.Empty,
                                       _client.ConnectionId);
         }

         // Refreshes only firewallInfo, so the ruleset list below reflects the host's current
         // state; the error key is the same one GetFirewallInfo uses.
         Vim.HostFirewallSystem firewallSystem = GetHostFirewallSystem(firewallException.VMHostId);

         try
         {
            firewallSystem.UpdateViewData("firewallInfo");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_GetFirewallInfo_UpdateDefaultPolicyError", ex);
         }
         
         Vim.HostFirewallInfo firewallInfo = firewallSystem.FirewallInfo;

         Vim.HostFirewallRuleset ruleset = null;
         // Both sides go through ToLower, so a name of 'Foo Bar' matches a label 'foo bar'; the
         // first matching ruleset wins, and a null Name throws NullReferenceException here.
         string name = firewallException.Name.ToLower();
         foreach (Vim.HostFirewallRuleset currentRuleset in firewallInfo.Ruleset)
         {
            if (currentRuleset.Label.ToLower() == name)
            {
               ruleset = currentRuleset;
               break;
            }
         }

         // No label matched; the NotFound message is formatted with the lowered name.
         if (ruleset == null)
         {
            throw new TVimFault("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_ExceptionNotFound",
                                       Sdk.ErrorCategory.NotFound,
                                       string.Format(ResourceHelper.ResourceService.GetString("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_ExceptionNotFound"), name),
                                       Sdk.VimExceptionSeverity.Error,
                                       null,
                                       null,
                                       string.Empty,
                                       _client.ConnectionId);
         }

         // EnableRuleset and DisableRuleset take the ruleset's Key, not the label that was
         // matched.
         if (enabled)
         {
            try
            {
               firewallSystem.EnableRuleset(ruleset.Key);
            }
            catch (Exception ex)
            {
               // The raw error is converted first; a converted InvalidRequest is swallowed and the
               // method goes on to the read-back, while every other converted error is thrown.
               var ve = _client.ErrorService.ConvertRawServerException(
                  "Client20_SystemManagementServiceImpl_SetVMHostFirewallException_EnableRulesetError", ex);
               if (!(ve is Types.V1.ErrorHandling.InvalidRequest))
               {
                  throw ve;
               }
            }
         }
         else
         {
            try
            {
               firewallSystem.DisableRuleset(ruleset.Key);
            }
            catch (Exception ex)
            {
               // Same handling as the enable branch: an InvalidRequest is ignored and every other
               // converted error is thrown.
               var ve = _client.ErrorService.ConvertRawServerException(
                  "Client20_SystemManagementServiceImpl_SetVMHostFirewallException_DisableRulesetError", ex);
               if (!(ve is Types.V1.ErrorHandling.InvalidRequest))
               {
                  throw ve;
               }
            }
         }
         
         // Reads the exception back by the original Name, not the lowered one; a count other than
         // one, whether zero or several matches, is reported as NotFound.
         VMHostInterop hostInterop = host;
         string[] exceptionName = new string[] { firewallException.Name };
         List<VMHostFirewallException> exceptions = GetVMHostFirewallExceptions(hostInterop, exceptionName);
         if (exceptions.Count != 1)
         {
            throw new TVimFault("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_ExceptionNotFound",
                                       Sdk.ErrorCategory.NotFound,
                                       string.Format(ResourceHelper.ResourceService.GetString("Client20_SystemManagementServiceImpl_SetVMHostFirewallException_ExceptionNotFound"), firewallException.Name),
                                       Sdk.VimExceptionSeverity.Error,
                                       null,
                                       null,
                                       string.Empty,
                                       _client.ConnectionId);
         }
         return exceptions[0];
      }
      /// <summary>
      /// Turns the rulesets that pass FilterRullsets into VMHostFirewallExceptionImpl objects. Each
      /// carries comma-joined incoming ports, outgoing ports and protocols, and the Running flag of
      /// the host service whose key equals the ruleset's Service. A null firewallInfo or Ruleset
      /// gives an empty list.
      /// </summary>
      private List<VMHostFirewallException> GetFirewallExceptions(VMHostInterop host, Vim.HostFirewallInfo firewallInfo, string[] nameFilters, int[] portFilters, bool? enabledFilter)
      {
         List<VMHostFirewallException> result = new List<VMHostFirewallException>();
         if (firewallInfo != null && firewallInfo.Ruleset != null)
         {
            Vim.HostFirewallRuleset[] filteredRulesets = FilterRullsets(firewallInfo.Ruleset, nameFilters, portFilters, enabledFilter);

            // Host services are fetched once per call and then scanned for each ruleset.
            Interop.V1.Host.HostServiceInterop[] hostService = GetVMHostService(host);

            foreach (Vim.HostFirewallRuleset filteredRuleset in filteredRulesets)
            {
               StringBuilder outputPortBuilder = new StringBuilder();
               StringBuilder inputPortBuilder = new StringBuilder();
               StringBuilder protocoluilder = new StringBuilder();

               // The dictionaries act as seen-sets keyed by start port and protocol, so each one
               // is written once per direction; a second rule with the same start port but a
               // different EndPort is dropped.
               Dictionary<int, bool> inputPorts = new Dictionary<int, bool>();
               Dictionary<int, bool> outputPorts = new Dictionary<int, bool>();
               Dictionary<string, bool> protocols = new Dictionary<string, bool>();
               foreach (Vim.HostFirewallRule rule in filteredRuleset.Rule)
               {
                  // Any direction other than outbound is counted as incoming.
                  if (rule.Direction == Vim.HostFirewallRuleDirection.outbound)
                  {
                     if (!outputPorts.ContainsKey(rule.Port))
                     {
                        outputPorts.Add(rule.Port, true);
                        // Every entry is prefixed with ', ' and the leading one is trimmed below;
                        // e.g. rules on 80 and 8000-8100 build ', 80, 8000-8100', which becomes
                        // '80, 8000-8100'.
                        outputPortBuilder.Append(", " + rule.Port);
                        // EndPort is nullable; a null or zero end means a single port, so no range
                        // suffix is written.
                        if (rule.EndPort != null && rule.EndPort != 0)
                        {
                           outputPortBuilder.Append("-" + rule.EndPort);
                        }
                     }
                  }
                  else
                  {
                     if (!inputPorts.ContainsKey(rule.Port))
                     {
                        inputPorts.Add(rule.Port, true);
                        inputPortBuilder.Append(", " + rule.Port);
                        if (rule.EndPort != null && rule.EndPort != 0)
                        {
                           inputPortBuilder.Append("-" + rule.EndPort);
                        }
                     }
                  }

                  // Protocols are upper-cased before the duplicate check, so 'tcp' and 'TCP'
                  // appear once as 'TCP'.
                  var protocol = rule.Protocol.ToUpper();
                  if (!protocols.ContainsKey(protocol))
                  {
                     protocols.Add(protocol, true);
                     protocoluilder.Append(", " + protocol);
                  }
               
               }
               // With no rules in a direction the builder is empty and the result is an empty
               // string, not null.
               string outgoingPort = outputPortBuilder.ToString().TrimStart(',', ' ');
               string incomingPort = inputPortBuilder.ToString().TrimStart(',', ' ');
               string allProtocols = protocoluilder.ToString().TrimStart(',', ' ');
               // Stays null when no host service key equals the ruleset's Service; if several keys
               // match, the last one's Running flag is kept.
               bool? serviceRunning = null;
               foreach (Interop.V1.Host.HostServiceInterop hostServiceElement in hostService)
               {
                  if (hostServiceElement.Key == filteredRuleset.Service)
                  {
                     serviceRunning = hostServiceElement.Running;
                  }
               }

               result.Add(new VMHostFirewallExceptionImpl(_client, host.Id, filteredRuleset.Label, filteredRuleset.Enabled, incomingPort, outgoingPort, allProtocols, serviceRunning, filteredRuleset));
            }
         }
         return result;
      }

      /// <summary>
      /// Returns the refreshed firewall info of host hostId, using the same refresh and error key
      /// as SetVMHostFirewallException.
      /// </summary>
      private Vim.HostFirewallInfo GetFirewallInfo(string hostId)
      {
         Vim.HostFirewallSystem firewallSystem = GetHostFirewallSystem(hostId);

         try
         {
            firewallSystem.UpdateViewData("firewallInfo");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_GetFirewallInfo_UpdateDefaultPolicyError", ex);
         }

         return firewallSystem.FirewallInfo;
      }

      /// <summary>
      /// Keeps, in their original order, the rulesets that match any name pattern, match any port
      /// filter and pass the enabled filter. Name patterns are case-insensitive PowerShell
      /// wildcards; with no name filters a single '*' is used, so every label passes.
      /// </summary>
      private static Vim.HostFirewallRuleset[] FilterRullsets(Vim.HostFirewallRuleset[] ruleset, string[] nameFilters, int[] portFilters, bool? enabledFilter)
      {
         List<Vim.HostFirewallRuleset> result = new List<Vim.HostFirewallRuleset>(ruleset.Length);
         List<System.Management.Automation.WildcardPattern> collectedWildcardPatterns = new List<System.Management.Automation.WildcardPattern>();
         if (nameFilters != null && nameFilters.Length > 0)
         {
            foreach (string filter in nameFilters)
            {
               collectedWildcardPatterns.Add(new System.Management.Automation.WildcardPattern(filter,
                   System.Management.Automation.WildcardOptions.IgnoreCase |
                   System.Management.Automation.WildcardOptions.Compiled));
            }
         }
         else
         {
            collectedWildcardPatterns.Add(new System.Management.Automation.WildcardPattern("*",
                  System.Management.Automation.WildcardOptions.IgnoreCase |
                  System.Management.Automation.WildcardOptions.Compiled));
         }

         foreach (Vim.HostFirewallRuleset currentRuleset in ruleset)
         {
            //Filter by match name
            bool matched = true;
            {
                // MatchAny is true when at least one collected pattern matches the label.
                matched &= EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(collectedWildcardPatterns, currentRuleset.Label);
            }
            
            //Filter by port or port range
            bool matchesPort = true;
            // With no port filters every ruleset passes this step; otherwise a ruleset passes when
            // some rule matches some filter, and both loops stop at the first hit.
            if (portFilters != null && portFilters.Length > 0)
            {
               matchesPort = false;
               foreach (int filter in portFilters)
               {
                  foreach (Vim.HostFirewallRule rule in currentRuleset.Rule)
                  {
                     // An EndPort above zero marks a range; a null or zero EndPort means the rule
                     // covers its single Port.
                     if(rule.EndPort != null && rule.EndPort > 0)
                     // check if the port is part of a port range
                     // WARNING: if a rules has both a port and a range, the validity of the port against the range is not checked
                     {
                        // Both bounds are inclusive: for the range 8000-8100, the filters 8000,
                        // 8050 and 8100 all match, and 8101 does not.
                        matchesPort |= (rule.Port <= filter && filter <= rule.EndPort);
                     }
                     else
                     {
                        // check if the ports are identical
                        matchesPort |= (rule.Port == filter);
                     }
                     if (matchesPort)
                     {
                        // we already found one rule with a matching port, we don't need to check further
                        break;
                     }
                  }

                  if (matchesPort)
                  {
                     break;
                  }
               }
            }
            // The name and port results are combined with the enabled filter there, and the
            // ruleset is added to result if all of them pass.
            AfterPortMatch(enabledFilter, currentRuleset, result, matchesPort, matched);

         }
         return result.ToArray();
      }

      /// <summary>
      /// Adds firewallRuleset to result only when the name match, the port match and, if
      /// enabledFilter has a value, equality of Enabled with it all hold. A null enabledFilter lets
      /// enabled and disabled rulesets through alike.
      /// </summary>
      private static void AfterPortMatch(bool? enabledFilter, Vim.HostFirewallRuleset firewallRuleset, List<Vim.HostFirewallRuleset> result, bool matchesPort, bool matched)
      {
         matched &= matchesPort;

         //Filter by enabled
         if (enabledFilter != null)
         {
            matched &= (firewallRuleset.Enabled == enabledFilter);
         }

         if (matched)
         {
            result.Add(firewallRuleset);
         }
      }

      /// <summary>
      /// Builds a HostSystem view from hostId, refreshes its firewall system reference and
      /// config.product, and wraps that reference in a HostFirewallSystem view on the same client.
      /// A host with no config manager or no firewall system gives a client-side NotFound error
      /// that names hostId.
      /// </summary>
      private Vim.HostFirewallSystem GetHostFirewallSystem(string hostId)
      {
         Vim.VimClient client = _client.ConnectivityService.ViNetClient;
         var hostSystem = new Vim.HostSystem(client, InteropHelper.ConvertToMoRef(hostId));

         try
         {
            hostSystem.UpdateViewData("configManager.firewallSystem");
            hostSystem.UpdateViewData("config.product");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_SetVMHostFirewallDefaultPolicy_UpdateDefaultPolicyError", ex);
         }

         if (hostSystem.ConfigManager == null || hostSystem.ConfigManager.FirewallSystem == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_SystemManagementServiceImpl_GetHostFirewallSystemRef_FirewallSystemNotFound",
               Sdk.ErrorCategory.NotFound, null, null, typeof(TVimFault), ResourceHelper.ResourceService, _client.ConnectionId, hostId);
         }

         return new Vim.HostFirewallSystem(client, hostSystem.ConfigManager.FirewallSystem);
      }
      /// <summary>
      /// The option manager of the advanced settings of the host hostId.
      /// </summary>
      private Vim.OptionManager GetHostOptionManager(string hostId)
      {
         Vim.VimClient client = _client.ConnectivityService.ViNetClient;
         var hostSystem = new Vim.HostSystem(client, InteropHelper.ConvertToMoRef(hostId));

         try
         {
            // Only the advanced option reference is refreshed, as that is all the returned option
            // manager needs.
            hostSystem.UpdateViewData("configManager.advancedOption");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_GetHostOptionManager_UpdateViewData", ex);
         }

         return new Vim.OptionManager(client, hostSystem.ConfigManager.AdvancedOption);
      }

      /// <summary>
      /// The values of the advanced settings names of the host hostId, by setting name. A name the
      /// host does not know is passed to the error service and left out of the result, so callers
      /// may collect that error and check the result for the key.
      /// </summary>
      public Hashtable GetVmHostAdvancedConfiguration(string hostId, params string[] names)
      {
         // One option manager serves every name in the loop.
         Vim.OptionManager optionManager = GetHostOptionManager(hostId);
         var result = new Hashtable();
         foreach (string name in names)
         {
            Vim.OptionValue[] options;
            try
            {
               // One name may return several option values, and all of them go into the result.
               options = optionManager.QueryOptions(name);
            }
            catch (Exception ex)
            {
               // A failed query is converted and handed to the core service's ProcessError instead
               // of being thrown here, and the name is skipped; GetVmHostSysLogServerEx wraps its
               // call in a scope that collects this error key.
               EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  _client.ErrorService.ConvertRawServerException(
                     "Client20_SystemManagementServiceImpl_ConvertToHashtable_OptionNotFound", ex));
               continue;
            }

            if (options == null)
            {
               continue;
            }
            foreach (Vim.OptionValue option in options)
            {
               // Values are assigned by key rather than added, so a key returned for two names
               // keeps the later value without throwing.
               result[option.Key] = option.Value;
            }
         }
         return result;
      }

      /// <summary>
      /// Sets the advanced setting name of the host hostId to value.
      /// </summary>
      private void SetVmHostAdvancedConfiguration(string hostId, string name, object value)
      {
         // Writes a single OptionValue; every call fetches its own option manager, so setting two
         // options makes two lookups.
         Vim.OptionManager optionManager = GetHostOptionManager(hostId);
         try
         {
            optionManager.UpdateOptions(new[] { new Vim.OptionValue { Key = name, Value = value } });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_SetVmHostAdvancedConfiguration_UpdateOptions", ex);
         }
      }

      /// <summary>
      /// The advanced settings names of the server, read from the setting manager of its
      /// connection.
      /// </summary>
      public Vim.OptionValue[] GetAdvancedSetting(VIServerInterop server, string[] names)
      {
         // Uses the client of the server argument rather than _client, so the setting manager
         // belongs to that server's connection; errors are still converted through _client's error
         // service.
         Vim.VimClient client = ((VIObjectCoreInterop)server).Client.ConnectivityService.ViNetClient;
         var optionManager = new Vim.OptionManager(client, client.ServiceContent.Setting);
         var result = new List<Vim.OptionValue>();
         foreach (string name in names)
         {
            try
            {
               // Unlike the host variant, a failed name stops the whole call with a thrown error;
               // a null result for a name is skipped.
               Vim.OptionValue[] options = optionManager.QueryOptions(name);
               if (options != null)
               {
                  result.AddRange(options);
               }
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_SystemManagementServiceImpl_GetAdvancedSetting_QueryOptions", ex);
            }
         }
         return result.ToArray();
      }

      /// <summary>
      /// The host whose configuration manager holds the authentication manager authenticationManager.
      /// </summary>
      public VMHostInterop GetHostByAuthenticationManager(Vim.ManagedObjectReference authenticationManager)
      {
         List<Vim.EntityViewBase> hosts;
         try
         {
            // Loads every HostSystem with only its authentication manager reference and compares
            // the references locally, so the cost grows with the number of hosts.
            hosts = _client.ConnectivityService.ViNetClient.FindEntityViews(
               typeof(Vim.HostSystem), null, null, new[] { "configManager.authenticationManager" });
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_SystemManagementServiceImpl_GetHostByAuthenticationManager_FindEntityViews", ex);
         }

         if (hosts != null)
         {
            foreach (Vim.HostSystem host in hosts)
            {
               if (host.ConfigManager != null && authenticationManager.Equals(host.ConfigManager.AuthenticationManager))
               {
                  // The first host whose reference equals authenticationManager is returned as a
                  // lazily loaded object built from its uid; null is returned when no host matches
                  // or none were found.
                  return MoServiceImpl.CreateSmartLazyMo<VMHostInterop>(_client.MoService.GetUid(host.MoRef));
               }
            }
         }
         return null;
      }

      /// <summary>
      /// The authentication object of a host from the info of its authentication manager: the
      /// domain, trusted domains and membership status come from the directory store the host is
      /// joined through, and stay empty when the host is joined to no domain. A null hostUid makes
      /// the object find its host through the server when the host is first read.
      /// </summary>
      public Interop.V1.Host.VMHostAuthenticationInterop CreateVMHostAuthenticationFromInfo(Vim.HostAuthenticationManager authenticationManager, string hostUid)
      {
         // These stay null unless an enabled directory store is found below.
         string domain = null;
         string[] trustedDomains = null;
         DomainMembershipStatus? membershipStatus = null;

         if (authenticationManager.Info != null && authenticationManager.Info.AuthConfig != null)
         {
            foreach (Vim.HostAuthenticationStoreInfo storeInfo in authenticationManager.Info.AuthConfig)
            {
               var directoryInfo = storeInfo as Vim.HostActiveDirectoryInfo;
               // Only the first enabled directory store is used, and the loop breaks after it;
               // disabled stores and other store types are passed over.
               if (directoryInfo != null && directoryInfo.Enabled)
               {
                  domain = directoryInfo.JoinedDomain;
                  trustedDomains = directoryInfo.TrustedDomain;
                  if (directoryInfo.DomainMembershipStatus != null)
                  {
                     // The server's status string is mapped onto DomainMembershipStatus by enum
                     // name; a null status leaves membershipStatus null.
                     membershipStatus = EvteTo.VimAutomation.Sdk.Util10.CommonUtil.ConvertEnumNameBased<DomainMembershipStatus>(
                        directoryInfo.DomainMembershipStatus);
                  }
                  break;
               }
            }
         }

         return new VMHostAuthenticationImpl(hostUid, domain, trustedDomains, membershipStatus,
            authenticationManager, authenticationManager.MoRef, _client);
      }

      #region SysLog methods

      /// <summary>
      /// Returns the first server from GetVmHostSysLogServerEx, or null when that gives null or an
      /// empty array.
      /// </summary>
      public NamedIPEndPoint GetVmHostSysLogServer(VMHostInterop host)
      {
         NamedIPEndPoint sysLogServer = null;

         NamedIPEndPoint[] sysLogServers = GetVmHostSysLogServerEx(host);
         if (!EvteTo.VimAutomation.Sdk.Util10.CommonUtil.IsEmpty(sysLogServers))
         {
            sysLogServer = sysLogServers[0];
         }

         return sysLogServer;
      }
      /// <summary>
      /// Reads the host's remote syslog servers. From API 5.0 on it calls the get operation of the
      /// ESXCLI syslog config object and parses the RemoteHost value; on older hosts it reads the
      /// host name and port advanced options. It returns null when no server is set, and throws the
      /// not-supported error when the expected value is missing.
      /// </summary>
      public NamedIPEndPoint[] GetVmHostSysLogServerEx(VMHostInterop host)
      {
         List<NamedIPEndPoint> sysLogServers = null;

         // The check uses the host's own ApiVersion, so hosts on one connection can take different
         // paths.
         if (ConnectivityServiceImpl.IsApiVersionSupported(5, 0, null, host.ApiVersion))
         {
            // Impl of ViCoreService class will always return an instance of DynamicTypeManagerServiceImpl
            var dynamicTypeManagerService = (DynamicTypeManagerServiceImpl)ViCoreServiceFactory.ViCoreService.GetClientService(_client, typeof(DynamicTypeManagerService));
            EvteTo.VimAutomation.ViCore.Types.V1.EsxCli.EsxCli esxCli = dynamicTypeManagerService.GetEsxCli(host);

            EvteTo.VimAutomation.ViCore.Types.V1.EsxCli.DynamicManagedObject syslogConfigDynamicManagedObject = esxCli.TypeManager.CreateDynamicManagedObject(ESXCLI_SYSLOG_CONFIG_ID);

            object resultObject;
            try
            {
               // A ViError from the operation is rethrown as a client-side IO error that names the
               // host.
               resultObject = syslogConfigDynamicManagedObject.InvokeOperation("get", null);
            }
            catch (Sdk.ViError ex)
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_SystemManagementServiceImpl_GetVmHostSysLogServer_ViError",
                  Sdk.ErrorCategory.IO, host, ex, typeof(TVimFault), ResourceHelper.ResourceService, _client.ConnectionId, host.Name);
            }

            if (resultObject != null && resultObject is Dictionary<string, object> && ((Dictionary<string, object>)resultObject).ContainsKey("RemoteHost"))
            {
               string hostName = (string)((Dictionary<string, object>)resultObject)["RemoteHost"];
               if (!string.IsNullOrEmpty(hostName) && hostName != "<none>")
               {
                  sysLogServers = new List<NamedIPEndPoint>();
                  if (hostName.Contains(","))
                  {
                     string[] hosts = hostName.Split(new char[] { ',' });
                     foreach (string h in hosts)
                     {
                        sysLogServers.Add(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.TryParseAddress(h));
                     }
                  }
                  else
                  {
                     sysLogServers.Add(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.TryParseAddress(hostName));
                  }
               }
            }
            else
            {
               ThrowSysLogServerNotSupportedException(host.Name);
            }
         }
         else
         {
            Hashtable resultHash = null;
            // The scope collects errors with the OptionNotFound key that
            // GetVmHostAdvancedConfiguration reports, so a missing option leaves its key out of
            // the hashtable; a missing host name key then leads to the not-supported error.
            using (new ErrorCallbackScope(new StandardErrorCallback()
                                        .SetCollectedVimType("Client20_SystemManagementServiceImpl_ConvertToHashtable_OptionNotFound")))
            {
               resultHash = GetVmHostAdvancedConfiguration(host.Id, SYSLOG_HOST_NAME, SYSLOG_HOST_PORT);
            }

            if (resultHash != null && resultHash.ContainsKey(SYSLOG_HOST_NAME))
            {
               string hostName = (string)resultHash[SYSLOG_HOST_NAME];

               if (!string.IsNullOrEmpty(hostName))
               {
                  // The port option is read only when a host name is set, and is unboxed as an
                  // int.
                  int port = (int) resultHash[SYSLOG_HOST_PORT];                  

                  sysLogServers = new List<NamedIPEndPoint>();
                  sysLogServers.Add(new NamedIPEndPoint(hostName, port));
               }
            }
            else
            {
               ThrowSysLogServerNotSupportedException(host.Name);
            }
         }

         // Null here means no server is configured, which differs from the not-supported error
         // thrown above.
         if (sysLogServers == null)
         {
            return null;
         }

         return sysLogServers.ToArray();
      }

      public NamedIPEndPoint SetVmHostSysLogServer(VMHostInterop host, NamedIPEndPoint sysLogServer)
      {
         NamedIPEndPoint result = null;
         // The single server is wrapped in an array. If it is null, the Ex method gets a null
         // array, which clears the setting.
         NamedIPEndPoint[] sysLogServers = SetVmHostSysLogServerEx(host, sysLogServer == null ? null : new NamedIPEndPoint[] { sysLogServer });

         // A non-null array from the Ex method always holds at least one entry, so index 0 is in
         // range; after a clear it returns null and result stays null.
         if (sysLogServers != null)
         {
            result = sysLogServers[0];
         }

         return result;
      }

      /// <summary>
      /// Sets the host's syslog servers, or clears them when the array is null, and returns what
      /// the host reports afterwards. Hosts below API 5.0 accept at most one server, and this is
      /// checked before any server call.
      /// </summary>
      public NamedIPEndPoint[] SetVmHostSysLogServerEx(VMHostInterop host, NamedIPEndPoint[] sysLogServers)
      {
         if (!ConnectivityServiceImpl.IsApiVersionSupported(5, 0, null, host.ApiVersion))
         {
            if (sysLogServers != null && sysLogServers.Length > 1)
            {
               throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_SystemManagementServiceImpl_SetVmHostSysLogServer_MultipleSyslogServersNotSupported",
                                                        "SysLogServer");
            }
         }

         try
         {
            if (ConnectivityServiceImpl.IsApiVersionSupported(5, 0, null, host.ApiVersion))
            {
               var dynamicTypeManagerService = (DynamicTypeManagerServiceImpl)ViCoreServiceFactory.ViCoreService.GetClientService(_client, typeof(DynamicTypeManagerService));
               var esxCli = dynamicTypeManagerService.GetEsxCli(host);
               EvteTo.VimAutomation.ViCore.Types.V1.EsxCli.DynamicManagedObject syslogConfigDynamicManagedObject = esxCli.TypeManager.CreateDynamicManagedObject(ESXCLI_SYSLOG_CONFIG_ID);

               Dictionary<string, object> parameters = new Dictionary<string, object>();
               if (sysLogServers != null)
               {
                  // Endpoints are joined by commas from their ToString form, e.g. two endpoints
                  // become 'x,y', the same shape GetVmHostSysLogServerEx splits on.
                  parameters.Add("loghost", string.Join(",", Array.ConvertAll<NamedIPEndPoint, string>(sysLogServers, input => input.ToString())));
               }
               else
               {
                  // A null array sends reset=loghost instead of an empty loghost value.
                  parameters.Add("reset", "loghost");
               }
               syslogConfigDynamicManagedObject.InvokeOperation("set", parameters);
            }
            else
            {
               // Older hosts clear the setting by writing an empty host name; the port option is
               // left as it is.
               if(sysLogServers == null || sysLogServers[0] == null)
               {
                  SetVmHostAdvancedConfiguration(host.Id, SYSLOG_HOST_NAME, "");
               }
               else
               {
                  // A port is required on this path because it is stored in a separate option from
                  // the host name.
                  if (sysLogServers[0].Port == null)
                  {
                     throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_SystemManagementServiceImpl_SetVmHostSysLogServer_PortNotSpecified",
                                                              "SysLogServer");
                  }


                  // Host name and port are written in two separate updates, with the name first.
                  SetVmHostAdvancedConfiguration(host.Id, SYSLOG_HOST_NAME, sysLogServers[0].Host);
                  SetVmHostAdvancedConfiguration(host.Id, SYSLOG_HOST_PORT, sysLogServers[0].Port);
               }
            }
         }
         catch (Types.V1.ErrorHandling.InvalidName)
         {
            // An InvalidName error from either path is reported as the syslog not-supported error,
            // which always throws, so the read-back is skipped.
            ThrowSysLogServerNotSupportedException(host.Name);
         }
         catch (Sdk.ViError ex)
         {
            // Any other ViError becomes a client-side IO error whose text includes the original
            // message.
            throw ExceptionHelper.CreateClientSideException(
               "Client20_SystemManagementServiceImpl_SetVmHostSysLogServer_ViError",
               Sdk.ErrorCategory.IO, host, ex, typeof(TVimFault), ResourceHelper.ResourceService, _client.ConnectionId, host.Name, "Additional info: " + ex.Message + "\n");
         }

         // The result comes from a fresh read, so it shows the host's form of the setting rather
         // than the input.
         return GetVmHostSysLogServerEx(host);
      }

      /// <summary>
      /// Always throws, so any code after a call to it is never reached.
      /// </summary>
      private void ThrowSysLogServerNotSupportedException(string hostName)
      {
         throw ExceptionHelper.CreateClientSideException(
            "Client20_SystemManagementServiceImpl_ThrowSysLogServerNotSupportedException_MissingSysLogInfo",
            Sdk.ErrorCategory.IO, null, null, typeof(TVimFault), ResourceHelper.ResourceService, _client.ConnectionId, hostName);
      }
      #endregion


      #region host profile methods

      /// <summary>
      /// Cmdlet impl of New-VMHostProfile
      /// </summary>
      /// <param name="name">Host profile name</param>
      /// <param name="description">Host profile description</param>
      /// <param name="referenceHost">The reference host to which the host profile should be set</param>
      /// <param name="compatibilityMode">Enable full compatibility mode</param>
      /// <returns>The newly created host profile</returns>
      public VMHostProfileInterop NewVMHostProfile(string name, string description, VMHostInterop referenceHost, bool compatibilityMode)
      {
         // Checks the connection's API version against 4.0 before any profile call.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         // UseHostProfileEngine is the inverse of compatibilityMode, and the profile is always
         // created enabled.
         var spec = new Vim.HostProfileHostBasedConfigSpec
                                                 {
                                                    Name = name,
                                                    Enabled = true,
                                                    Annotation = description,
                                                    Host = InteropHelper.ConvertToMoRef(referenceHost.Id),
                                                    UseHostProfileEngine = !compatibilityMode,
                                                 };

         Vim.ManagedObjectReference newProfileMo;
         Vim.HostProfileManager profileManager = TryGetHostProfileManager();
         try
         {
            // Creation and the reference-host update share one try, so a failure in either is
            // reported under the same error key; if the update fails, the profile already created
            // remains on the server.
            newProfileMo = profileManager.CreateProfile(spec);

            // Set the reference host.
            var newProfile = new Vim.HostProfile(profileManager.Client, newProfileMo);
            newProfile.UpdateReferenceHost(InteropHelper.ConvertToMoRef(referenceHost.Id));
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_NewVMHostProfile_ViError", ex);
         }

         // The returned object is identified only by a distinguished name built from the
         // connection id, the 'VMHostProfile' type and the string id of the new reference.
         return new VMHostProfileImpl(EvteTo.VimAutomation.Sdk.Types.V1.DistinguishedName.AppendRdn(_client.ConnectionId, "VMHostProfile", InteropHelper.ConvertToStringId(newProfileMo)));
      }

      /// <summary>
      /// Cmdlet impl of Set-VMHostProfile
      /// </summary>
      /// <param name="profile">The profile to rename/update</param>
      /// <param name="name">Profile name</param>
      /// <param name="description">Profile description/annotation</param>
      /// <param name="referenceHost">The host to apply the profile to</param>
      /// <returns>The modified host profile</returns>
      public VMHostProfileInterop SetVMHostProfile(VMHostProfileInterop profile, string name, string description, VMHostInterop referenceHost)
      {
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         var hostProfileCompleteConfigSpec = new Vim.HostProfileCompleteConfigSpec();
         // A null or empty name or description leaves that spec field unset.
         if (!string.IsNullOrEmpty(name))
         {
            hostProfileCompleteConfigSpec.Name = name;
         }
         if(!string.IsNullOrEmpty(description))
         {
            hostProfileCompleteConfigSpec.Annotation = description;
         }
         // Enabled is always set, so every update also marks the profile as enabled.
         hostProfileCompleteConfigSpec.Enabled = true;

         Vim.HostProfile existingProfile = new Vim.HostProfile(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(profile.Id));

         try                                               
         {
            existingProfile.UpdateHostProfile(hostProfileCompleteConfigSpec);
            // The reference host is changed only when one is given, after the spec update has
            // succeeded.
            if (referenceHost != null)
            {
               existingProfile.UpdateReferenceHost(InteropHelper.ConvertToMoRef(referenceHost.Id));
            }
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_SetVMHostProfile_ViError", ex);
         }
         // A fresh profile object is built from the existing uid rather than returning the
         // instance that was passed in.
         return new VMHostProfileImpl(profile.Uid);
      }

      /// <summary>
      /// Cmdlet impl of Remove-VMHostProfile
      /// </summary>
      /// <param name="profile">The profile to remove</param>
      public void RemoveVMHostProfile(VMHostProfileInterop profile)
      {
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);
         var existingProfile = new Vim.HostProfile(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(profile.Id));
         try
         {
            // Errors from the destroy call are converted under the remove key and thrown.
            existingProfile.DestroyProfile();
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_RemoveVMHostProfile_ViError", ex);
         }
      }
      #endregion
   }
}
