/*
 * Manages IP routes inside a VM's guest OS by running helper scripts in the guest and parsing
 * their text output. GetVmGuestRoute runs the listing script and turns each output line of
 * Key=Value; pairs into a route object. NewVmGuestRoute lists routes before and after running the
 * add script, and returns the one that was not there before, compared with IsEqualRoute.
 * SetVmGuestRoute is a remove followed by a create, and re-creates the old route if the create
 * throws. Script output that signals failure is passed to the error service with the raw output
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.IO;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;
using VMGuestInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest.VMGuestInterop;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using VimObject = EvteTo.Vim.ManagedEntity;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using PersistedFolderFile = EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest.VMGuestFileSystemInterop.PersistedFolderFile;
using EvteTo.Vim;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Linq;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl : VmGuestService
   {
      private static readonly Object _serializerCacheLock = new Object();
      private static readonly Dictionary<String, XmlSerializer> _serializerCache = new Dictionary<String, XmlSerializer>();

      #region Private methods

      /// <summary>
      /// Builds the script path from the assembly's directory. The file named after the guest id is
      /// preferred, and the one named after the guest family is the fallback. For example, with
      /// scriptName RemoveVmGuestRoute, guest id X and a Bat script type, it looks for
      /// Scripts/RemoveVmGuestRoute_X.bat first.
      /// </summary>
      private string GetScriptPathByVmGuest(EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest.VMGuest guest, string scriptName)
      {
         var orfScriptType = GetScriptType(((VMGuestInterop)guest).GuestFamily);
         var path = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
         // Only the Bat script type gets an extension; every other type uses the bare file name.
         var scriptExt = orfScriptType == ScriptType.Bat ? ".bat" : "";
         var scriptPath1 = String.Format("{0}/Scripts/{1}_{2}{3}", path, scriptName, guest.GuestId,scriptExt);
         var scriptPath2 = String.Format("{0}/Scripts/{1}_{2}{3}", path, scriptName, guest.GuestFamily, scriptExt);
         // The fallback path is returned without checking that it exists, so a missing script only
         // surfaces when it is run.
         return File.Exists(scriptPath1) ? scriptPath1 : scriptPath2;
      }
      #endregion

      #region GetVmGuestRoute

      /// <summary>
      /// Gets IP Routes of the VM guest OS.
      /// </summary>
      /// <param name="vm">Virtual Machine</param>
      /// <returns>Retrieved route</returns>
      public VMGuestRouteInterop[] GetVmGuestRoute(VirtualMachineInterop vm, VixLoginInfoInterop vixLoginInfo)
      {
         List<VMGuestRouteInterop> _result = new List<VMGuestRouteInterop>(); ;
         string _scriptPath =
            GetScriptPath(
            vm.Guest.VmUid,
            "GetVmGuestRoute");

         // The listing script takes no arguments. Its result is later cast to String, so any other
         // non-null result type fails with InvalidCastException.
         object _psResult =
            RunScriptFileInGuest(
            vm,
            _scriptPath,
            new string[0],
            vixLoginInfo.HostUser, vixLoginInfo.HostPassword,
            vixLoginInfo.GuestUser, vixLoginInfo.GuestPassword,            
            vixLoginInfo.ToolsWaitSecs);


         StringBuilder sb = new StringBuilder();
         sb.Append(@"(Destination=(?<destination>[\d\.\w]*);");
         sb.Append(@"|Netmask=(?<netmask>[\d\.]*);");
         sb.Append(@"|Gateway=(?<gateway>.*?);");
         sb.Append(@"|Interface=(?<interface>[\w\d\.]*);");
         sb.Append(@"|Persistent=(?<persistent>true|false);)*");

         if (_psResult != null)
         {
            using (StringReader sr = new StringReader((String)_psResult))
            {
               string line;
               while ((line = sr.ReadLine()) != null)
               {
                  // The pattern can match an empty string, so the match starts at the line's first
                  // character and covers only the contiguous tokens from there. A line that begins
                  // with anything else yields an empty match with no captures.
                  var match = Regex.Match(line, sb.ToString());
                  try
                  {
                     // Captures[0] takes the first value when a key repeats. Destination, gateway,
                     // interface and netmask must each be present on every line, and Persistent
                     // alone may be absent, giving null.
                     _result.Add(
                        new VMGuestRouteImpl(
                           match.Groups["destination"].Captures[0].Value,
                           match.Groups["gateway"].Captures[0].Value,
                           match.Groups["interface"].Captures[0].Value,
                           match.Groups["netmask"].Captures[0].Value,
                           vm.Uid,
                           match.Groups["persistent"].Captures.Count <= 0
                           ? (bool?)null
                           : Boolean.Parse(match.Groups["persistent"].Captures[0].Value), _client));

                  }
                  catch (ArgumentOutOfRangeException ex)
                  {
                     // A single unparsable line aborts the whole listing with a thrown exception,
                     // and no partial result is returned.
                     throw ExceptionHelper.CreateClientSideException(
                        "Client20_VmHostServiceImpl_GetVmGuestRoute_UnableToParse",
                        ErrorCategory.InvalidArgument,
                        null,
                        ex,
                        typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError),
                        ResourceHelper.ResourceService,
                        _client.ConnectionId);
                  }

               }
            }
         }

         return _result.ToArray();
      }


      /// <summary>
      /// Creates new IP route on the VM guest OS.
      /// </summary>
      /// <param name="vm">Virtual Machine object</param>
      /// <param name="destination">Destination subnet</param>
      /// <param name="netmask">Netmask subnet</param>
      /// <param name="gateway">Gateway subnet</param>
      /// <param name="interface">Netowrk interface</param>
      /// <returns>Created route</returns>
      public VMGuestRouteInterop NewVmGuestRoute(VirtualMachineInterop vm, string destination, string netmask, string gateway, string @interface, VixLoginInfoInterop vixLoginInfo)
      {
         VMGuestRouteInterop _route = null;
         var routes = GetVmGuestRoute(vm, vixLoginInfo);

         // The script call sits inside this block, so it runs whenever a route listing was
         // obtained, even an empty one.
         if (routes != null)
         {
            foreach (var route in routes)
            {
               // A request counts as a duplicate only if all four fields match exactly, and the
               // stored netmask and interface must also be non-empty. A route whose listed netmask
               // is empty therefore never blocks a new one.
               if ((route.Destination == destination)
                  && !String.IsNullOrEmpty(route.Netmask) && (route.Netmask == netmask)
                  && !String.IsNullOrEmpty(route.Interface) && (route.Interface == @interface)
                  && (route.Gateway == gateway))
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
                     "Client20_VmHostServiceImpl_NewVmGuestRoute_DuplicateRecord",
                     ErrorCategory.InvalidArgument,
                     null,
                     null,
                     typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError),
                     ResourceHelper.ResourceService,
                     _client.ConnectionId
                  ));
                  // The duplicate is reported through the error service, and null is returned
                  // without running the add script.
                  return null;
               }
            }

            string _scriptPath =
               GetScriptPath(
               vm.Guest.VmUid,
               "NewVmGuestRoute");
            // The add script receives its arguments positionally in this order: destination,
            // netmask, gateway, interface.
            string[] _args = new string[4];
            _args[0] = destination;
            _args[1] = netmask;
            _args[2] = gateway;
            _args[3] = @interface;


            object _psResult =
               RunScriptFileInGuest(
                  vm,
                  _scriptPath,
                  _args,
                  vixLoginInfo.HostUser, vixLoginInfo.HostPassword,
                  vixLoginInfo.GuestUser, vixLoginInfo.GuestPassword,
                  vixLoginInfo.ToolsWaitSecs);

            if (_psResult != null)
            {
               // Empty output, or output containing ok in any letter case, counts as success. For
               // example, OK! lower-cases to ok! and passes, while Error reports a failure and
               // leaves the result null.
               if (((String)_psResult != "") && !((String)_psResult).ToLower().Contains("ok"))
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
                  "Client20_VmHostServiceImpl_NewVmGuestRoute_Error",
                  ErrorCategory.InvalidArgument,
                  null,
                  null,
                  typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId,
                  _psResult
                  ));
               }
               else
               {
                  // The routes are listed again after the add, so the returned object carries what
                  // the guest actually stored rather than the requested values.
                  var newRoutes = GetVmGuestRoute(vm, vixLoginInfo);

                  foreach (VMGuestRouteInterop newRouteType in newRoutes)
                  {
                     VMGuestRouteInterop _tempRoute = newRouteType;
                     bool _isNew = false;
                     // _isNew is set when the listed route matches one that existed before the
                     // add, so routes that stay false are the newly added ones.
                     foreach (var bfRoute in routes)
                     {
                        if (IsEqualRoute(_tempRoute, bfRoute))
                        {
                           _isNew = true;
                           break;
                        }
                     }
                     if (!_isNew)
                     {
                        // If several routes appear that were not there before, the last one in
                        // listing order is returned.
                        _route = _tempRoute;
                     }
                  }
               }
            }
         }

         // The result is null when the script returns null, reports a failure, or no unseen route
         // appears afterwards.
         return _route;

      }


      /// <summary>
      /// Changes the IP route on the VM guest OS.
      /// </summary>
      /// <param name="route">Route to be changed</param>
      /// <param name="netmask">New Netmask subnet</param>
      /// <param name="gateway">New Gateway subnet</param>
      /// <returns>Created route</returns>
      public VMGuestRouteInterop SetVmGuestRoute(VMGuestRouteInterop route, string netmask, string gateway, VixLoginInfoInterop vixLoginInfo)
      {
         VMGuestRouteInterop newRoute = null;

         // The old route is removed before the VM is looked up or the new one is created. A
         // failure after this point leaves the guest without the route unless the catch below
         // restores it.
         RemoveVmGuestRoute(route, vixLoginInfo);

         // First throws InvalidOperationException if the inventory returns no VM for the route's
         // VMId.
         var vm = _client.InventoryService.GetVMStream(new string[] { route.VMId }).First();

         try
         {
            // A null netmask or gateway keeps the route's current value. Persistent is not passed
            // on, so the new route gets whatever the add script defaults to.
            newRoute = NewVmGuestRoute(vm, route.Destination, netmask ?? route.Netmask, gateway ?? route.Gateway, route.Interface, vixLoginInfo);
         }
         catch
         {
            // The original values are re-created before the exception is rethrown. NewVmGuestRoute
            // reports its own failures through the error service and returns null, so a null
            // result does not reach this catch.
            NewVmGuestRoute(vm, route.Destination, route.Netmask, route.Gateway, route.Interface, vixLoginInfo);
            throw;
         }

         return newRoute;
      }

      /// <summary>
      /// Deletes IP route on the VM guest OS.
      /// </summary>
      /// <param name="route">Route to be deleted</param>
      public void RemoveVmGuestRoute(VMGuestRouteInterop route, VixLoginInfoInterop vixLoginInfo)
      {
         // The VM is fetched by the route's VMId, so the route object must carry the VM id from
         // which it was listed.
         var vm = _client.InventoryService.GetVMStream(new string[] { route.VMId }).First();

         string _scriptPath =
        GetScriptPathByVmGuest(
        (EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest.VMGuestInterop)vm.Guest,
        "RemoveVmGuestRoute");

         string[] _args = new string[5];
         _args[0] = route.Destination;
         _args[1] = route.Netmask;
         _args[2] = route.Gateway=="*"?"''":route.Gateway;// linux Gateway cannot be null
         _args[3] = route.Interface;
         // Persistent is passed as lower-cased text, for example true or false, to match the form
         // the listing script emits.
         _args[4] = route.Persistent.ToString().ToLower();

         object _psResult =
            RunScriptFileInGuest(
               vm,
               _scriptPath,
               _args,
               vixLoginInfo.HostUser, vixLoginInfo.HostPassword,
               vixLoginInfo.GuestUser, vixLoginInfo.GuestPassword,
               vixLoginInfo.ToolsWaitSecs);

         if (_psResult != null)
         {
            // Success here is stricter than in NewVmGuestRoute. The trimmed output must be exactly
            // OK!, case-sensitive, or the output must be empty. Null output reports nothing.
            if (!((String)_psResult).Trim().Equals("OK!") && ((String)_psResult != ""))
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ExceptionHelper.CreateClientSideException(
               "Client20_VmHostServiceImpl_RemoveVmGuestRoute_Error",
               ErrorCategory.InvalidArgument,
               null,
               null,
               typeof(EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               _psResult
               ));
            }
         }
      }

      /// <summary>
      /// Routes are equal when destination, gateway, interface, netmask and VM id all match.
      /// Persistent is ignored, so two routes differing only in persistence compare equal.
      /// </summary>
      private bool IsEqualRoute(VMGuestRoute a, VMGuestRoute b)
      {
         bool _result = true;

         if (a.Destination != b.Destination ||
            a.Gateway != b.Gateway ||
            a.Interface != b.Interface ||
            a.Netmask != b.Netmask ||
            a.VMId != b.VMId 
            )
         {
            _result = false;
         }
         return _result;
      }

      #endregion
   }
}
