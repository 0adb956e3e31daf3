using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using OSType = EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization.OSType;
using NllErrorHandling = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl : VmGuestService
   {
      #region Private methods

      /// <summary>
      /// Tries to obtain GuestAuthentication object using SSPI challenge-response mechanism in VC environment.
      /// </summary>       
      /// <param name="vmMoRef">Moref for the VM.</param>
      /// <param name="authManager">Guest OS AuthManager.</param>
      /// <returns>GuestAuthentication</returns>
      /// <seealso cref="GuestAuthentication"/>
      private GuestAuthentication GetSSPIGuestAuthentication(ManagedObjectReference vmMoRef, GuestAuthManager authManager)
      {
         GuestAuthentication guestAuthentication = null;

         // The created SSPI client object. In charge to manage authentication negotiation in all stages.
         var sspiHelper = new SspiHelper();

         // The flag for initial iteration of SSPI authentication process. We need to make at least 1 iteration. 
         bool authenticated = true;

         // Success flag. Set to true only if the server has accepted our credentials
         bool success = true;

         byte[] inputBuffer = null;
         // 1. Prepare base64-encoded authentication token.
         // 2. Call acquireCredentialsInGuest(). Esxi host will check the credentials and
         // set the expectation for the next client call. In this case it will contain the
         // guest challenge that should be wrapped into SOAP Security Context, see
         // http://www.dmtf.org/standards/wsman for details
         // 3. If acquireCredentialsInGuest() throws exception, check if it's
         // GuestAuthenticationChallenge. Based on the challenge arguments we evaluate the
         // security context response. Repeat the loop starting from 1 until the
         // authentication is not completed or aborted
         long? sessionID = null;
         // The loop runs while either flag is true: it stops only once the local SSPI context
         // reports it is done and the server call returned without a challenge. Each challenge
         // sets success back to true, forcing another round.
         while (authenticated || success)
         {
            // On the first pass inputBuffer is null, so this produces the opening token; later
            // passes feed the server challenge decoded from the previous fault.
            sspiHelper.InitializeSecurityContext(out byte[] output, inputBuffer, out authenticated);
            var encodedSspiToken = Convert.ToBase64String(output);
            var initialAuth = new SSPIAuthentication { SspiToken = encodedSspiToken };

            try
            {
               // The session ID is null on the first call and carries the value from the last
               // challenge afterwards, so the server can tie the rounds together.
               guestAuthentication =
                  authManager.AcquireCredentialsInGuest(vmMoRef, initialAuth, sessionID);
               // A normal return means the server accepted the token; with authenticated also
               // false the loop then ends and this result is returned.
               success = false;
            }
            catch (Vim.VimException ex)
            {
               var fault = ex.MethodFault;
               // When the fault was not mapped to a MethodFault, the SOAP detail is parsed by hand
               // to recover a GuestAuthenticationChallenge. This assumes Detail has at least one
               // child node.
               if (fault == null && ex.InnerException is System.Web.Services.Protocols.SoapException)
               {
                  // We expect that the message has the following structure:
                  // msg.body.detail.LocalName:GuestAuthenticationChallenge

                  var soapException = (System.Web.Services.Protocols.SoapException)ex.InnerException;
                  XmlNode detailChildNode = soapException.Detail.FirstChild;
                  var xmlReader = new XmlNodeReader(detailChildNode);
                  XmlSerializer serializer;
                  //De-serialize xml document to a strongly typed object
                  lock (_serializerCacheLock)
                  {
                     // Serializers are cached by the detail element name and shared across calls,
                     // so both the lookup and the insert stay under the lock to keep the
                     // dictionary consistent.
                     if (!_serializerCache.TryGetValue(detailChildNode.LocalName, out serializer))
                     {
                        var challenge = new GuestAuthenticationChallenge();
                        var auth = new SSPIAuthentication();
                        var xmlRoot = new XmlRootAttribute(detailChildNode.LocalName);
                        xmlRoot.Namespace = "urn:vim25";
                        // The serializer targets the WSDL challenge type and lists the WSDL
                        // SSPIAuthentication type as an extra type, so the nested server challenge
                        // can be deserialized.
                        serializer = new XmlSerializer(VIConvert.ToWsdlType(challenge).GetType(),
                            null,
                            new Type[] { VIConvert.ToWsdlType(auth).GetType() },
                            xmlRoot,
                            xmlRoot.Namespace);
                        // An entry is added only after a failed lookup under the same lock, so Add
                        // never meets a duplicate key.
                        _serializerCache.Add(detailChildNode.LocalName, serializer);
                     }
                  }

                  try
                  {
                     // Deserialization that fails with InvalidOperationException leaves fault
                     // null, and the code below then reports the original exception as a server
                     // error.
                     fault = VIConvert.ToVim(serializer.Deserialize(xmlReader)) as MethodFault;
                  }
                  catch (InvalidOperationException)
                  {
                     fault = null;
                  }
               }

               // A non-null fault that is neither a challenge nor OperationNotSupportedByGuest is
               // reported as a server error, the same way as a missing fault.
               if (fault != null)
               {
                  // Server requested a challenge
                  if (fault is Vim.GuestAuthenticationChallenge)
                  {
                     // Get the inner token 
                     string challengeTokenBase64Encoded = ((Vim.SSPIAuthentication)((GuestAuthenticationChallenge)fault).ServerChallenge).SspiToken;
                     // The next InitializeSecurityContext call consumes this decoded challenge.
                     inputBuffer = Convert.FromBase64String(challengeTokenBase64Encoded);
                     sessionID = ((GuestAuthenticationChallenge)fault).SessionID;
                     // If we get a challenge, it means that the first iteration is complete,
                     // we need doing at least one more iteration.
                     success = true;
                  }
                  else if (fault is OperationNotSupportedByGuest)
                  {
                     // Guest OS doesn't support SSPI => not logged on the guest OS
                     throw ExceptionHelper.CreateClientSideException(
                           "Client20_VmGuestServiceImpl_GetSSPIGuestAuthentication_OperationNotSupportedByGuest",
                           VimException.ErrorCategory.Permission,
                           vmMoRef,
                           ex,
                           typeof(VimException.VimException),
                           ResourceHelper.ResourceService,
                           _client.ConnectionId);
                  }
                  else
                  {
                     throw _client.ErrorService.ConvertRawServerException(
                           "Client20_VmGuestServiceImpl_GetGuestAuthentication_ViError",
                           ex);
                  }
               }
               else
               {
                  // Some error has occurred
                  throw _client.ErrorService.ConvertRawServerException(
                        "Client20_VmGuestServiceImpl_GetGuestAuthentication_ViError",
                        ex);
               }
            }

         }
         // Null is returned only if the loop ends without a successful AcquireCredentialsInGuest
         // call.
         return guestAuthentication;
      }

      /// <summary>
      /// Tries to obtain GuestOperationsManager object from the connection
      /// </summary>
      /// <returns>New instance of GuestOperationsManager</returns>
      private GuestOperationsManager TryGetGuestOperationsManager()
      {
         // Guest operations need API version 5.0 or later; this check runs before the service
         // content is read.
         _client.ConnectivityService.TryValidateApiVersionSupported(5, 0);
         var viNetClient = _client.ConnectivityService.ViNetClient;
         // A null reference means the server exposes no guest operations manager, and the call
         // fails as NotFound rather than later with a null reference.
         ManagedObjectReference guestOperationsManagerMoRef = viNetClient.ServiceContent.GuestOperationsManager;
         if (guestOperationsManagerMoRef == null)
         {
            throw ExceptionHelper.CreateClientSideException(
                 "Client20_VmGuestServiceImpl_TryGetGuestOperationsManager_NotFound",
                 VimException.ErrorCategory.NotFound,
                 null,
                 null,
                 typeof(VimException.VimException),
                 ResourceHelper.ResourceService,
                 _client.ConnectionId);
         }

         var guestOperationsManager = new GuestOperationsManager(viNetClient, guestOperationsManagerMoRef);
         try
         {
            // The view data is loaded here so the ProcessManager, AuthManager and FileManager
            // references are filled in before callers read them. Any failure is turned into a
            // server error.
            guestOperationsManager.UpdateViewData();
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException(
                  "Client20_VmGuestServiceImpl_TryGetGuestProcessManager_ViError",
                  ex);
         }

         return guestOperationsManager;
      }

      private GuestProcessManager TryGetGuestProcessManager(GuestOperationsManager guestOperationsManager)
      {
         // The reference comes from the view data loaded in TryGetGuestOperationsManager. Null
         // means the process manager is not available.
         ManagedObjectReference guestProcessManagerMoRef = guestOperationsManager.ProcessManager;
         if (guestProcessManagerMoRef == null)
         {
            throw ExceptionHelper.CreateClientSideException(
                 "Client20_VmGuestServiceImpl_TryGetGuestProcessManager_NotFound",
                 VimException.ErrorCategory.NotFound,
                 null,
                 null,
                 typeof(VimException.VimException),
                 ResourceHelper.ResourceService,
                 _client.ConnectionId);
         }

         // The process manager reuses the client of the operations manager, so it shares the same
         // connection.
         var guestProcessManager = new GuestProcessManager(guestOperationsManager.Client, guestProcessManagerMoRef);

         return guestProcessManager;
      }

      private GuestAuthManager TryGetGuestAuthManager(GuestOperationsManager guestOperationsManager)
      {
         // Null means the auth manager is not exposed, and the call fails as NotFound.
         ManagedObjectReference guestAuthManagerMoRef = guestOperationsManager.AuthManager;
         if (guestAuthManagerMoRef == null)
         {
            throw ExceptionHelper.CreateClientSideException(
                 "Client20_VmGuestServiceImpl_TryGetGuestAuthManager_NotFound",
                 VimException.ErrorCategory.NotFound,
                 null,
                 null,
                 typeof(VimException.VimException),
                 ResourceHelper.ResourceService,
                 _client.ConnectionId);
         }

         var guestAuthManager = new GuestAuthManager(guestOperationsManager.Client, guestAuthManagerMoRef);

         return guestAuthManager;
      }

      private GuestFileManager TryGetGuestFileManager(GuestOperationsManager guestOperationsManager)
      {
         // Null means the file manager is not exposed, and the call fails as NotFound.
         ManagedObjectReference guestFileManagerMoRef = guestOperationsManager.FileManager;
         if (guestFileManagerMoRef == null)
         {
            throw ExceptionHelper.CreateClientSideException(
                 "Client20_VmGuestServiceImpl_TryGetGuestFileManager_NotFound",
                 VimException.ErrorCategory.NotFound,
                 null,
                 null,
                 typeof(VimException.VimException),
                 ResourceHelper.ResourceService,
                 _client.ConnectionId);
         }

         var guestFileManager = new GuestFileManager(guestOperationsManager.Client, guestFileManagerMoRef);

         return guestFileManager;
      }

      /// <summary>
      /// Validates that username specified.
      /// </summary>
      /// <param name="guestUser">The user name, that will be validated.</param>
      private static void TryValidateGuestCredentials(string guestUser)
      {
         // Only the user name is checked; an empty string is rejected the same way as null.
         if (string.IsNullOrEmpty(guestUser))
            throw ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_VmGuestServiceImpl_TryValidateGuestCredentials_NoUserName", "guestUser");
      }
      #endregion
      #region Interface implementations

      /// <summary>
      /// <para type="description">Copy a file from the guest to the host and vice versa.</para>
      /// </summary>
      /// <param name="vm">Target virtual machine.</param>
      /// <param name="source">Source path to file.</param>
      /// <param name="destination">Destination location for guest file.</param>
      /// <param name="hostUserName">Specifies the username for host credentials.</param>
      /// <param name="hostPassword">Specifies the password for host credentials.</param>
      /// <param name="guestUserName">Specifies the username for guest OS credentials.</param>
      /// <param name="guestPassword">Specifies the password for guest OS credentials.</param>
      /// <param name="toolsWaitSeconds">The time, in seconds that PowerCLI will wait for tools to be running up to.</param>
      /// <param name="force">Allows overwriting existing files.</param>
      /// <param name="copyFromGuest"><c>true</c> if file is copied from guest.</param>
      /// <exception cref="ArgumentException">Thrown when the argument is incorrectly specified.</exception>
      /// <exception cref="ArgumentNullException">Thrown when an argument is not specified.</exception>
      /// <exception cref="ManagedObjectNotFoundException">Thrown when the managed object is not found.</exception>
      /// <exception cref="EvteToToolsNotRunningException">Thrown when EvteTo tools are not running.</exception>
      /// <exception cref="VimException">Thrown when enexpected error from the VI API occurs.</exception>
      /// <exception cref="OperationCanceledException">Thrown when the method call has been canceled.</exception>
      /// <exception cref="InvalidOperationException">Thrown when the operation is not permitted.</exception>
      public void CopyGuestFile(
         VirtualMachineInterop vm,
         string source,
         string destination,
         string hostUserName,
         SecureString hostPassword,
         string guestUserName,
         SecureString guestPassword,
         int toolsWaitSeconds,
         bool force,
         bool copyFromGuest)
      {
         // The tools status and OS type both come from this one guest info read.
         var guestInfo = GetVMGuestInfo(vm);

         // Warn user that function will fail if Tools are old
         if (guestInfo.ToolsStatus == VirtualMachineToolsStatus.toolsOld)
         {
            ExceptionHelper.WriteWarning(
                  "Client20_VmGuestServiceImpl_CopyGuestFile_OldTools",
                  string.Format(
                     Impl.Resources.Strings.Client20_VmGuestServiceImpl_CopyGuestFile_OldTools,
                     vm.Name));
         }

         // If OS type is not supported, write a warning (the call might fail)
         OSType? osType = GetVmOsType(guestInfo);
         // An unknown OS only produces a warning. The copy still runs, and a null osType is passed
         // through as is.
         if (osType == null)
         {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteWarning(
               string.Format(ViCore.Impl.Resources.Strings.ViCore_RunScriptInGuestHelper_UnknownOS, vm.Name));
         }

         // Invoke the function
         CopyGuestFile(vm, source, destination, guestUserName, guestPassword, force, copyFromGuest, osType, true);
      }

      /// <summary>
      /// <para type="description">Run a file in the guest as a program.</para>
      /// </summary>
      /// <param name="vm">Target virtual machine.</param>
      /// <param name="scriptFile">Source file.</param>
      /// <param name="scriptParamList">List of parameters for script.</param>
      /// <param name="hostUserName">Specifies the username for host credentials.</param>
      /// <param name="hostPassword">Specifies the password for host credentials.</param>
      /// <param name="guestUserName">Specifies the username for guest OS credentials.</param>
      /// <param name="guestPassword">Specifies the password for guest OS credentials.</param>
      /// <param name="toolsWaitSeconds">The time, in seconds that PowerCLI will wait for tools to be running up to.</param>
      /// <returns>The result of the execution.</returns>
      /// <exception cref="ArgumentNullException">Thrown when an argument is not specified.</exception>
      /// <exception cref="ArgumentException">Thrown when the argument is incorrectly specified.</exception>
      /// <exception cref="EvteToToolsNotRunningException">Thrown when EvteTo tools are not running.</exception>
      /// <exception cref="OperationCanceledException">Thrown when the method call has been canceled.</exception>
      /// <exception cref="VimException">Thrown when enexpected error from the VI API occurs.</exception>
      public string RunScriptFileInGuest(
         VirtualMachineInterop vm,
         string scriptFile,
         string[] scriptParamList,
         string hostUserName,
         SecureString hostPassword,
         string guestUserName,
         SecureString guestPassword,
         int toolsWaitSeconds)
      {
         string result = null;

         var guestInfo = GetVMGuestInfo(vm);

         // Warn user that function will fail if Tools are old
         if (guestInfo.ToolsStatus == VirtualMachineToolsStatus.toolsOld)
         {
            ExceptionHelper.WriteWarning(
                  "Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools",
                  string.Format(
                     Impl.Resources.Strings.Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools,
                     vm.Name));
         }

         // When the OS is unknown, the script is run as if the guest were Windows.
         OSType? osType = GetVmOsType(guestInfo);

         result = RunScriptFileInGuest(vm, scriptFile, scriptParamList, guestUserName, guestPassword,
                  toolsWaitSeconds, osType ?? OSType.Windows);                 
         return result;
      }

      /// <summary>
      /// <para type="description">Gets the network interface for this virtual machine.</para>
      /// </summary>
      /// <param name="vm">Target virtual machine.</param>
      /// <param name="vixLoginInfo">The host and guest login information.</param> 
      /// <param name="nameFilter">Names of the interfaces of the virtual machine. Wildcasts are supported.</param> 
      /// <returns>Single item or a list of type VMGuestNetworkInterfaceInterop with the containing NICs.</returns>
      public VMGuestNetworkInterfaceInterop[] GetVmGuestNetworkInterface(
         VirtualMachineInterop vm,
         VixLoginInfoInterop vixLoginInfo,
         string[] nameFilter)
      {
         var vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);
         try
         {
            // Waiting for tools is done first so the script run below has a running guest agent.
            WaitToolsInGuest(vmMoRef, vixLoginInfo.ToolsWaitSecs);
         }
         // If ws-management is not supported (ESX 4.0 or 4.1), we just silently ignore the exception and try to
         // get the list of guest NICs
         catch (NllErrorHandling.NotSupported) { }
         catch (NllErrorHandling.ManagedObjectNotFound ex)
         {
            throw ExceptionHelper.CreateServerWrapperException(
                  "Client20_VmHostServiceImpl_GetVmGuestNetworkInterface_VMNotFound",
                  VimException.ErrorCategory.InvalidData,
                  null,
                  ex,
                  typeof(ViError),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId,
                  vm.Name);
         }

         // The script path depends on the guest OS of the VM, which is resolved from a freshly
         // cleared cache.
         string scriptFile = GetScriptPath(vm.Guest.VmUid, "GetVmGuestNetworkInterface");
         var nics = new List<VMGuestNetworkInterfaceInterop>();

         object result = RunScriptFileInGuest(vm, scriptFile, new string[0], vixLoginInfo.HostUser, vixLoginInfo.HostPassword,
            vixLoginInfo.GuestUser, vixLoginInfo.GuestPassword, vixLoginInfo.ToolsWaitSecs);
         //to ensure that the result is list of the group parts and not whole groups need to start using parentheses
         var regex = new StringBuilder();
         // The whole alternation is wrapped in one repeated group, so a single match walks across
         // every "Key=value;" pair on a line. Each named group then holds the capture for its own
         // key.
         regex.Append("(");
         regex.Append("Name=(?<name>.*?);");
         regex.Append("|Description=(?<description>[^;]*);");
         regex.Append("|IPAddress=(?<ipAddress>.*?);");
         regex.Append("|SubnetMask=(?<subnetMask>[\\d\\.]*);");
         // The gateway value may be empty, as in "DefaultGateway=;", which yields an empty capture
         // rather than none.
         regex.Append("|DefaultGateway=(?<defaultGateway>[\\d\\.]*)?;");
         regex.Append("|Mac=(?<mac>[\\da-zA-Z-:]*);");
         regex.Append("|IPPolicy=(?<ipPolicy>[a-zA-Z-]*);");
         regex.Append("|DnsPolicy=(?<dnsPolicy>[a-zA-Z-]*);");
         regex.Append("|DnsServer=(?<dnsServer1>[\\d\\.]*)(,(?<dnsServer2>[\\d\\.]*))?;");
         regex.Append("|WinsPolicy=(?<winsPolicy>[a-zA-Z-]*);");
         regex.Append("|WinsServer=(?<winsServer1>[\\d\\.]*)(,(?<winsServer2>[\\d\\.]*))?;");
         regex.Append("|RouteInterfaceId=(?<routeInterfaceId>[\\da-zA-Z]*);)*");
         //Convert output from guest operation.
         if (result != null)
         {

            using (var reader = new StringReader((string)result))
            {
               string line;
               // Each output line describes one adapter.
               while ((line = reader.ReadLine()) != null)
               {
                  Match match = Regex.Match(line, regex.ToString());
                  string[] dns = null;
                  try
                  {
                     // The first capture of each group is used. Keys missing from the line leave
                     // their group with no captures.
                     if (match.Groups["dnsServer1"].Captures.Count > 0)
                     {
                        var dnsList = new List<string>();
                        dnsList.Add(match.Groups["dnsServer1"].Captures[0].Value);
                        if (match.Groups["dnsServer2"].Captures.Count > 0)
                           dnsList.Add(match.Groups["dnsServer2"].Captures[0].Value);
                        dns = dnsList.ToArray();
                     }
                     string[] wins = null;
                     if (match.Groups["winsServer1"].Captures.Count > 0)
                     {
                        var winsList = new List<string>();
                        winsList.Add(match.Groups["winsServer1"].Captures[0].Value);
                        if (match.Groups["winsServer2"].Captures.Count > 0)
                           winsList.Add(match.Groups["winsServer2"].Captures[0].Value);
                        wins = winsList.ToArray();
                     }
                     // The adapter list is fetched once per parsed line, and the MAC match below
                     // uses that list.
                     var nicAdapters = Sdk.Util10.CommonUtil.CollectStreamToList(_client.VirtualDeviceService.GetVirtualNetworkAdapter(new[] { vm.Uid }, null, null, null));
                     // A line without Name, Description or Mac makes Captures[0] throw
                     // ArgumentOutOfRangeException, which is reported below as unparsable output.
                     // A missing IPPolicy defaults to optional.
                     nics.Add(new VMGuestNetworkInterfaceImpl(match.Groups["defaultGateway"].Captures.Count > 0 ? match.Groups["defaultGateway"].Captures[0].Value : null,
                                                              match.Groups["dnsPolicy"].Captures.Count > 0 ? (DhcpPolicy?)Sdk.Util10.CommonUtil.ConvertEnumNameBased<DhcpPolicy>(match.Groups["dnsPolicy"].Captures[0].Value) : null,
                                                              dns,
                                                              match.Groups["winsPolicy"].Captures.Count > 0 ? (DhcpPolicy?)Sdk.Util10.CommonUtil.ConvertEnumNameBased<DhcpPolicy>(match.Groups["winsPolicy"].Captures[0].Value) : null,
                                                              wins,
                                                              match.Groups["ipAddress"].Captures.Count > 0 ? match.Groups["ipAddress"].Captures[0].Value : null,
                                                              match.Groups["ipPolicy"].Captures.Count > 0 ? Sdk.Util10.CommonUtil.ConvertEnumNameBased<DhcpPolicy>(match.Groups["ipPolicy"].Captures[0].Value) : DhcpPolicy.@optional,
                                                              match.Groups["name"].Captures[0].Value,
                                                              GetNicIdByMac(match.Groups["mac"].Captures[0].Value, nicAdapters),
                                                              match.Groups["subnetMask"].Captures.Count > 0 ? match.Groups["subnetMask"].Captures[0].Value : null,
                                                              match.Groups["description"].Captures[0].Value,
                                                              vm.Id,
                                                              match.Groups["mac"].Captures[0].Value,
                                                              match.Groups["routeInterfaceId"].Captures.Count > 0 ? match.Groups["routeInterfaceId"].Captures[0].Value : null,
                                                              _client)
                              );
                  }
                  catch (ArgumentOutOfRangeException ex)
                  {
                     throw ExceptionHelper.CreateClientSideException(
                           "Client20_VmHostServiceImpl_GetVmGuestNetworkInterface_UnableToParse",
                           VimException.ErrorCategory.InvalidData,
                           null,
                           ex,
                           typeof(ViError),
                           ResourceHelper.ResourceService,
                           _client.ConnectionId);
                  }
               }
            }
         }

         // An empty or null filter returns all adapters. Otherwise names are matched with
         // wildcards through the shared stream filter.
         if (!Sdk.Util10.CommonUtil.IsEmpty(nameFilter))
            nics = new List<VMGuestNetworkInterfaceInterop>(ViCore.Util10Ps.CommonUtil.FilterStream(nics, "Name", nameFilter, true));

         return nics.ToArray();
      }

      /// <summary>
      /// Finds the index of the first virtual network adapter associated to a given mac address.
      /// </summary>      
      /// <exception cref="NllVimException">Thrown when an enexpected error from the VI API occurs.</exception>  
      /// <returns>Id of a virtual network adapter.</returns>
      public string GetNicIdByMac(string mac, List<NetworkAdapterInterop> adapterList)
      {
         // Colons are removed from both sides and dashes only from the guest MAC, so
         // "00-50-56-AA-BB-CC" matches "00:50:56:aa:bb:cc". The first match in list order wins.
         NetworkAdapterInterop matchingNic = adapterList.Find((NetworkAdapterInterop adapter) => (adapter.MacAddress.ToLower().Replace(":", "") == mac.ToLower().Replace(":", "").Replace("-", "")));
         if (matchingNic == null)
         {
            // When no adapter matches, an empty string is returned rather than null.
            return "";
         }
         else
         {
            return matchingNic.Id;
         }
      }

      /// <summary>
      /// This method is used to modify network settings of a virtual machine. In order to execute it, EvteTo Tools must be running.
      /// </summary>
      /// <param name="nic">Object of the network interface connecting a VMGuest to a network.</param>
      /// <param name="ip">The static IP Address.</param>
      /// <param name="subnetMask">Subnet Mask address.</param>
      /// <param name="gateway">Gateway address.</param>
      /// <param name="ipPolicy">Set to optional to inherit ip address, set to enabled to set static ip address.</param>
      /// <param name="dnsPolicy">Set to optional to inherit DNS Servers, set to enabled to set static DNS servers.</param>
      /// <param name="dns">Set the names of the DNS servers to use in a list of strings.</param>
      /// <param name="winsPolicy">Set to optional to inherit WINS setting, set to enabled to use WINS servers.</param>
      /// <param name="wins">Set the names of the WINS servers to use in a list of strings.</param>
      /// <param name="vixLoginInfo">The host and guest login information.</param>      
      /// <returns>Object of type VMGuestNetworkInterfaceInterop.</returns>
      public VMGuestNetworkInterfaceInterop SetVmGuestNetworkInterface(VMGuestNetworkInterfaceInterop nic,
         string ip,
         string subnetMask,
         string gateway,
         DhcpPolicy? ipPolicy,
         DhcpPolicy? dnsPolicy,
         string[] dns,
         DhcpPolicy? winsPolicy,
         string[] wins,
         VixLoginInfoInterop vixLoginInfo )
      {
         VMGuestNetworkInterfaceInterop returnedqNic = null;

         // Errors raised inside the scope are collected as well as passed through. Only critical
         // ones stop the update, as checked by CheckForReportedErrors.
         var errorCallback = new StandardErrorCallback().SetCollectedType(typeof(Exception)).SetPassThroughType(typeof(Exception));

         using (new ErrorCallbackScope(errorCallback))
         {
            // Only the first VM returned for the ID is used.
            VirtualMachineInterop vmInterop = _client.InventoryService.GetVM(new string[] { nic.VMId }, null, null, null, true, null, null)[0];
            var vmGuestNetworkInterfaceInteropArray = GetVmGuestNetworkInterface(vmInterop, vixLoginInfo, null);

            object result = null;
            //As filter is not inplemented at this point of time find the should be nic and call the create server proxy

            if (!CheckForReportedErrors(errorCallback))
            {
               // The caller's adapter is replaced by a fresh one matched on both MAC and IP. If
               // none matches, the passed-in object is used unchanged.
               foreach (VMGuestNetworkInterfaceInterop tempNic in vmGuestNetworkInterfaceInteropArray)
               {
                  var nicImpl = (VMGuestNetworkInterfaceImpl)tempNic;
                  if (((VMGuestNetworkInterfaceImpl)nic).Mac == nicImpl.Mac &&
                        nic.Ip == nicImpl.Ip)
                  {
                     nic = nicImpl;
                     break;
                  }
               }

               // At this point we call the SetVmNic script and return its result to the Powershell

               string scriptFile = GetScriptPathByVmGuest((VMGuestInterop)vmInterop.Guest, "SetVmGuestNetworkInterface");
               // Only DNS falls back to the current adapter value. Null WINS servers are sent as
               // null, and a null policy becomes an empty string from ToString.
               dns = dns ?? nic.Dns;
               // Argument order is fixed: name, IP policy, IP, mask, gateway, DNS policy, two DNS
               // servers, WINS policy and two WINS servers. Only the first two DNS and WINS
               // entries are sent.
               var scriptParamList = new[] { nic.Name,
                                          ipPolicy.ToString().ToLower(), ip ?? nic.Ip, subnetMask ?? nic.SubnetMask, gateway ?? nic.DefaultGateway,
                                          dnsPolicy.ToString().ToLower(),  dns != null && dns.Length > 0 ? dns[0] : null , dns != null && dns.Length > 1 ? dns[1] : null,
                                          winsPolicy.ToString().ToLower(), wins != null && wins.Length > 0 ? wins[0] : null, wins != null && wins.Length > 1 ? wins[1] : null};
               // The result stays null when critical errors were collected earlier, so the script
               // is skipped.
               result = RunScriptFileInGuest(vmInterop, scriptFile, scriptParamList, vixLoginInfo.HostUser, vixLoginInfo.HostPassword,
                                             vixLoginInfo.GuestUser, vixLoginInfo.GuestPassword, vixLoginInfo.ToolsWaitSecs);                                    
            }

            // Build the error message based on the parsed results and other circumstances
            if (result != null && ((string)result).Replace("Ok.", "").Trim() != "")
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
                      "Client20_VmGuestService_SetVmGuestNetworkInterface_Error",
                      VimException.ErrorCategory.InvalidData,
                      null,
                      null,
                      typeof(ViError),
                      ResourceHelper.ResourceService,
                      _client.ConnectionId,
                      result));
            }
            else if (!CheckForReportedErrors(errorCallback))
            {
               //Grab the nic updated
               var vmGuestNetworkInterfaceInteropArrayUpdated = GetVmGuestNetworkInterface(vmInterop, vixLoginInfo, null);

               // The updated adapter is found by name only. If none matches, null is returned.
               foreach (var item in vmGuestNetworkInterfaceInteropArrayUpdated)
               {
                  if (item.Name == nic.Name)
                  {
                     returnedqNic = item;
                     break;
                  }
               }
            }
         }

         return returnedqNic;
      }

      private bool CheckForReportedErrors(StandardErrorCallback errorCallback)
      {
         bool errorsFound = false;
         if (errorCallback.CollectedErrors.Count() > 0)
         {
            // Every collected error is cast to VimException. Any critical one counts as a reported
            // error.
            foreach (VimException.VimException exception in errorCallback.CollectedErrors)
            {
               if (exception.Severity == VimExceptionSeverity.Critical)
               {
                  errorsFound = true;
                  break;
               }
            }
         }
         return errorsFound;
      }


      /// <summary>
      /// Gest script type ( BATCH or BASH) give the guest OS family text.
      /// </summary>
      /// <param name="guestFamily">String representing the guest OS family.</param>
      /// <returns>EvteTo.VimAutomation.ViCore.Types.V1.ScriptType</returns>        
      protected ScriptType GetScriptType(string guestFamily)
      {
         // Zero is a placeholder that is neither Windows nor Linux, so a null or unknown family
         // ends up as Bat.
         OSType osType = 0;

         if (guestFamily != null)
         {
            if (guestFamily.ToLower().Equals("windowsguest"))
            {
               osType = OSType.Windows;
            }
            else if (guestFamily.ToLower().Equals("linuxguest"))
            {
               osType = OSType.Linux;
            }
         }

         // Only a Linux family gives Bash, and everything else gets Bat.
         return osType != OSType.Linux ? ScriptType.Bat : ScriptType.Bash;
      }


    
      protected string GetScriptPath(string vmUid, string scriptName)
      {
         // The cache is cleared so the guest info used to pick the script reflects the current
         // state.
         _client.MoCacheService.ClearCache();
         var vmGuest = _client.VmGuestService.GetVmGuest(vmUid);
         return GetScriptPathByVmGuest(vmGuest, scriptName);
      }
      #endregion

   }
}
