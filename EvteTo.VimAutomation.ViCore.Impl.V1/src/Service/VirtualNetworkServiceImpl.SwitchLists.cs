/*
 * Builds two lazy sequences of switches for the partial VirtualNetworkServiceImpl. The first reads
 * a host's standard switches and yields those that any given network adapter is attached to, by
 * matching adapter network names against port group keys. The second reads distributed switch,
 * port group and datacenter contents from one property query, links each switch to a datacenter
 * through its port groups, and yields each distributed switch once. Both are iterators, so no
 * server call runs until a caller starts enumerating the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      /// <summary>
      /// Lazy iterator that yields each standard switch with a port group key ending in any
      /// adapter's network name. Once a switch is yielded, the search moves to the next switch.
      /// </summary>
      private IEnumerable<EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.VirtualSwitchInterop> InitVirtualSwitchList(string hostId, IEnumerable<EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.NetworkAdapterInterop> networkAdapterStream)
      {
         // The adapters are copied to a list so they can be scanned again for every port group key
         // of every switch.
         List<EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice.NetworkAdapterInterop> networkAdapterList = networkAdapterStream.CollectStreamToList();
         HostSystem hostSystemView = GetHostSystemProperties(hostId, new string[] { "configManager.networkSystem", "config.network.vswitch" });
         // Stays empty when the host reports no network system, and that empty value is then
         // passed to each switch built below.
         string networkSystemId = "";
         if (hostSystemView.ConfigManager != null && hostSystemView.ConfigManager.NetworkSystem != null)
            networkSystemId = hostSystemView.ConfigManager.NetworkSystem.ToString();
         if (hostSystemView.Config != null && hostSystemView.Config.Network != null && hostSystemView.Config.Network.Vswitch != null)
         {
            foreach (var virtualSwitch in hostSystemView.Config.Network.Vswitch)
            {
               bool breakOuterLoop = false;
               foreach (string pgKey in virtualSwitch.Portgroup)
               {
                  foreach (var nai in networkAdapterList)
                  {
                     // The empty check matters because every string ends with an empty string, so
                     // an adapter with NetworkName "" would otherwise match every port group.
                     // Example: key "pg-Alpha" and adapter network "Alpha" match.
                     if (!string.IsNullOrEmpty(nai.NetworkName) && pgKey.EndsWith(nai.NetworkName))
                     {
                        yield return InitVirtualSwitch(virtualSwitch, networkSystemId, hostId);
                        // The flag carries this break out of the port group loop as well, so the
                        // search moves on to the next switch.
                        breakOuterLoop = true;
                        break;
                     }
                  }
                  if (breakOuterLoop)
                     break;
               }
               if (breakOuterLoop)
                  continue;
            }
         }
      }
      private IEnumerable<EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.DistributedSwitchInterop> InitDistributedSwitchList(ManagedObjectReference containerMoRef)
      {
         // As part of an iterator body, this version check and the query below run only when
         // enumeration starts, not when the method is called.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);
         var viNetClient = _client.ConnectivityService.ViNetClient;
         var propertyStream = _client.QueryService.RetrievePropertiesStream(new PropertyFilterSpec[] { GetDvNetworkFilterSpec(containerMoRef, false) });
         // True when a container is given and it is not a datacenter; a null container gives
         // false.
         bool isContainerDatacenter = (containerMoRef != null && containerMoRef.Type != DatacenterImpl.ClassInfo.TypeName);

         if (propertyStream != null)
         {
            Dictionary<string, string> dvsToDatacenterMap = new Dictionary<string, string>();
            Dictionary<string, DistributedSwitchInterop> dvSwitchList = new Dictionary<string, DistributedSwitchInterop>();
            Dictionary<string, string> datacenterToDvPg = new Dictionary<string, string>();

            // Pre-process Datacenter Content
            if (isContainerDatacenter)
            {
               // The stream is buffered into an array here because it is read twice: once to build
               // the port-group-to-datacenter map up front and again by the loop below.
               propertyStream = propertyStream.CollectStreamToArray();
               datacenterToDvPg = ExtractDatacenterNetworkFromContentList(propertyStream);
            }

            foreach (var content in propertyStream)
            {
               Type viewType = ViewBase.GetViewType(content.Obj.Type);
               if (content.Obj.Type == DatacenterImpl.ClassInfo.TypeName)
               {
                  // Without buffering, datacenter contents fill the map as they arrive, so a port
                  // group only finds its datacenter if that datacenter's content came earlier in
                  // the stream.
                  if (!isContainerDatacenter)
                     ExtractDatacenterNetworkFromContent(datacenterToDvPg, content);
                  continue;
               }

               // Add datacenter for DVPortGroup
               if (content.Obj.Type == DistributedPortGroupImpl.ClassInfo.TypeName)
               {
                  var contentProps = MoGetterHelper.ExtractProperties(content.PropSet);
                  if (contentProps.ContainsKey("config.distributedVirtualSwitch")){
                     var dvs = (ManagedObjectReference)contentProps["config.distributedVirtualSwitch"];

                     if (datacenterToDvPg.ContainsKey(content.Obj.ToString()))
                        dvsToDatacenterMap[dvs.ToString()] = datacenterToDvPg[content.Obj.ToString()];
                  }
                  continue;
               }

               // Anything that is neither a distributed switch nor of a view type derived from
               // DistributedVirtualSwitch is ignored.
               if (content.Obj.Type != DistributedSwitchImpl.ClassInfo.TypeName && !viewType.IsSubclassOf(typeof(DistributedVirtualSwitch)))
                  continue;

               var dvs1 = new DistributedVirtualSwitch(viNetClient, content.Obj);
               try
               {
                  dvs1.SetViewData(content, null);
               }
               catch (Exception ex)
               {
                  // Any failure while loading the view data is rethrown as a converted server
                  // error, which ends the enumeration.
                  throw _client.ErrorService.ConvertRawServerException("Client20_VirtualNetworkService_GetDVS_ViError", ex);
               }

               if (dvSwitchList.ContainsKey(dvs1.Config.Uuid))
                  continue;

               int? dvsMaxMTUSize = null;
               // Only this config type carries a maximum MTU; for any other config the value stays
               // null.
               if (dvs1.Config is EvteToDVSConfigInfo)
                  dvsMaxMTUSize = ((EvteToDVSConfigInfo)dvs1.Config).MaxMtu;

               string dcKey = null;
               if (dvsToDatacenterMap.ContainsKey(dvs1.MoRef.ToString()))
                  dcKey = dvsToDatacenterMap[dvs1.MoRef.ToString()];

               DistributedSwitchImpl ds = new DistributedSwitchImpl(_client, dvs1.MoRef.ToString(), dvs1.Config.Uuid, MoServiceImpl.DecodeViName(dvs1.Config.Name), dvs1.Config.Description, dvsMaxMTUSize, dvs1.Config.NumPorts, dcKey, dvs1);
               // dvSwitchList records what has already been yielded, so a switch key seen before
               // is skipped and each key comes out at most once.
               if (dvSwitchList.ContainsKey(ds.Key))
                  continue;

               dvSwitchList[ds.Key] = ds;

               yield return ds;
            }
         }
      }
   }
}
