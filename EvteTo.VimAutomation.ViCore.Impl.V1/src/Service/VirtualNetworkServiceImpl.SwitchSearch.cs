namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Management.Automation;
   using Impl.V1.Host.Networking;
   using Impl.V1.Inventory;
   using Interop.V1;
   using Interop.V1.Service;
   using Interop.V1.Host.Networking;
   using Interop.V1.Inventory;
   using Sdk.Interop.V1;
   using Sdk.Types.V1;
   using Sdk.Types.V1.ErrorHandling;
   using Sdk.Types.V1.ErrorHandling.VimException;
   using Sdk.Util10;
   using Sdk.Util10.ErrorHandling;
   using Types.V1.ErrorHandling;
   using Vim;
   using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
   using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
   using ManagedObjectNotFound = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.ManagedObjectNotFound;

   /// <summary>
   /// Implements the Virtual Network cmdlets logic.
   /// </summary>
   public partial class VirtualNetworkServiceImpl : VirtualNetworkService
   {
      #region Get-VirtualSwitch

      /// <summary>
      /// Get a virtual switch.
      /// </summary>
      /// 
      /// <param name="host">
      /// The host in which to look for the virtual switch.
      /// </param>
      ///                
      /// <returns>
      /// A virtual switch object that represents the virtual switch.
      /// </returns>
      public IEnumerable<VirtualSwitchInterop>
         GetVirtualSwitch(VMHostInterop host)
      {
         // Only the network-system reference and the vswitch array are fetched, which keeps the
         // property retrieval small.
         var hostSystem = GetHostSystemProperties(host.Id, "configManager.networkSystem", "config.network.vswitch");
         // An empty string stands in for the network-system reference when the host has none, so
         // InitVirtualSwitch always gets a non-null value.
         var hostSystemMoRef =
               hostSystem.ConfigManager != null && hostSystem.ConfigManager.NetworkSystem != null ?
               hostSystem.ConfigManager.NetworkSystem.ToString() :
               String.Empty;

         if (hostSystem.Config != null &&
            hostSystem.Config.Network != null &&
            hostSystem.Config.Network.Vswitch != null)
         {
            foreach (var vSwitch in hostSystem.Config.Network.Vswitch)
            {
               yield return InitVirtualSwitch(vSwitch, hostSystemMoRef, host.Id);
            }
         }
      }

      /// <summary>
      /// Get a virtual switch.
      /// </summary>
      /// 
      /// <param name="datacenter">
      /// The datacenter used as a container.
      /// </param>
      ///                
      /// <returns>
      /// A virtual switch object that represents the virtual switch.
      /// </returns>
      public IEnumerable<VirtualSwitchInterop>
         GetVirtualSwitch(DatacenterInterop datacenter)
      {
         PropertyFilterSpec spec = GetVirtualNetworkFilterSpec(datacenter != null ? datacenter.Id : null);
         IEnumerable<ObjectContent> results = _client.QueryService.RetrievePropertiesStream(new[] { spec });

         if (results != null)
         {
            foreach (var objectContent in results)
            {
               var properties = MoGetterHelper.ExtractProperties(objectContent.PropSet);

               // Hosts without a vswitch property, or with a null array, are skipped below instead
               // of failing.
               var virtualSwitches = properties.ContainsKey("config.network.vswitch") ? 
                  (HostVirtualSwitch[])properties["config.network.vswitch"] : null;

               // Unlike the host overload, this passes null when the property is absent.
               var hostSystemMoRef = properties.ContainsKey("configManager.networkSystem") ?
                  InteropHelper.ConvertToStringId((ManagedObjectReference)properties["configManager.networkSystem"]) : null;

               // The owning host is taken from the returned object itself, so each switch is tied
               // to the host it came from.
               var hostId = objectContent.Obj.ToString();

               if (virtualSwitches == null)
               {
                  continue;
               }

               foreach (var vSwitch in virtualSwitches)
               {
                  yield return InitVirtualSwitch(vSwitch, hostSystemMoRef, hostId);
               }
            }
         }
      }

      /// <summary>
      /// Get a virtual switch.
      /// </summary>
      /// 
      /// <param name="simpleIdList">
      /// The ids of the switches to look for.
      /// </param>
      /// <param name="containerList">
      /// The containers in which to look for the switches.
      /// </param>
      /// <param name="standard">
      /// Whether standard virtual switches are retrieved.
      /// </param>
      /// <param name="distributed">
      /// Whether distributed virtual switches are retrieved.
      /// </param>
      /// 
      /// <returns>
      /// A virtual switch object that represents the virtual switch.
      /// </returns>      
      public IEnumerable<VirtualSwitchBaseInterop>
         GetVirtualSwitch(List<string> simpleIdList, List<VIObjectInterop> containerList, bool standard, bool distributed)
      {
         // A null list becomes a list holding one null entry, so the loop runs once and searches
         // the whole inventory instead of yielding nothing.
         if (containerList == null)
         {
            containerList = new List<VIObjectInterop>();
            containerList.Add(null);
         }

         // The id-list lookup for distributed switches is used only when no container is given;
         // with a container, the search is always scoped to that container.
         bool advancedFilterFeatures = MoServiceImpl.CanRetriveByFullIds(simpleIdList);

         foreach (VIObjectInterop container in containerList)
         {
            var containerMoRef = container != null ? InteropHelper.ConvertToMoRef(container.Id) : null;

            // Invalid containers are reported by the validator and skipped, so the remaining
            // containers are still searched.
            if (container != null && !TryValidateVirtualSwitchContainer(container)) continue;

            IEnumerable<VirtualSwitchBaseInterop> stream = null;

            if (distributed)
            {
               IEnumerable<DistributedSwitchInterop> distributedSwitches =
                  container == null && advancedFilterFeatures ?
                  GetDistributedSwitchById(simpleIdList.ToArray()) : GetDistributedSwitch(containerMoRef);

               // Upcast stream
               stream = CommonUtil.UpcastStream<DistributedSwitchInterop, VirtualSwitchBaseInterop>(distributedSwitches);
            }

            if (standard)
            {
               IEnumerable<VirtualSwitchBaseInterop> standardSwitches = null;

               try
               {
                  // A null container is cast to DatacenterInterop, which is a null reference, so
                  // the datacenter overload searches with no root object.
                  if (container == null || container is DatacenterInterop)
                  {
                     standardSwitches = CommonUtil.UpcastStream<VirtualSwitchInterop, VirtualSwitchBaseInterop>(
                        GetVirtualSwitch((DatacenterInterop)container));
                  }
                  else if (container is VMHostInterop)
                  {
                     standardSwitches = CommonUtil.UpcastStream<VirtualSwitchInterop, VirtualSwitchBaseInterop>(
                        GetVirtualSwitch((VMHostInterop)container));
                  }
                  else if (container is VirtualMachineInterop)
                  {
                     standardSwitches = CommonUtil.UpcastStream<VirtualSwitchInterop, VirtualSwitchBaseInterop>(
                        GetVirtualSwitch((VirtualMachineInterop)container));
                  }
               }
               catch (VimException e)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
               }

               // Distributed switches come before standard ones. When only standard is requested,
               // the stream is the standard stream alone, which may be null.
               stream = stream != null ? stream.Concat(standardSwitches ?? Enumerable.Empty<VirtualSwitchBaseInterop>()) :
                  standardSwitches;
            }

            // When neither flag is set, the stream stays null and ProcessVirtualSwitchStream
            // yields nothing.
            foreach (var networkElement in ProcessVirtualSwitchStream(container, stream))
            {
               yield return networkElement;
            }
         }
      }

      /// <summary>
      /// Validate if the Container is suitable for VirtualSwitch search.
      /// </summary>
      /// <param name="container">
      ///   The Virtual Switch container to be validated.
      /// </param>
      protected internal bool TryValidateVirtualSwitchContainer(VIObjectInterop container)
      {
         // Check for Null container
         if (container == null)
         {
            return false;
         }

         // Check whether the container is write-valid      
         if (!(container is VIContainerInterop || container is VirtualMachineInterop))
         {
            var errorMessage = String.Format(
               Resources.Strings.Client20_VirtualNetworkServiceImpl_GetVirtualSwitch_AllowedTypes, container.ExtensionData.GetType().Name);
            var exception = new ArgumentException(errorMessage);
            var innerException = new ParameterBindingException(errorMessage, exception);
            CoreServiceFactory.CoreService.ErrorService.ProcessError(innerException);

            return false;
         }
         else return true;
      }

      /// <summary>
      /// Retrieves a stream of VirtualSwitchInterop object that is consistent with a specific container.
      /// </summary>
      /// <param name="container">
      /// The container to be used as a filter of the virtual switches.
      /// </param>
      /// <param name="stream">
      /// The stream of virtual switcyes to be filtered.
      /// </param>      
      protected internal IEnumerable<VirtualSwitchBaseInterop>
         ProcessVirtualSwitchStream(VIObjectInterop container, IEnumerable<VirtualSwitchBaseInterop> stream)
      {
         // Now use the stream to recover the service objects. The IEnumerable interface 
         // ensures a stream behavior.

         var streamIterator = stream != null ? stream.GetEnumerator() : null;

         // Separate uids of switches on different hosts
         Dictionary<string, VirtualSwitchBaseInterop> hostUniqueVirtualSwitches = new Dictionary<string, VirtualSwitchBaseInterop>();

         if (null != streamIterator)
         {
            // The loop is written by hand instead of as a foreach so that MoveNext can be wrapped
            // in try/catch; C# does not allow yield return inside a try block that has a catch
            // clause.
            while (true)
            {
               VirtualSwitchBaseInterop virtualSwitchEntry = null;

               try
               {
                  // The terminating scope makes errors raised while the iterator advances surface
                  // here as exceptions, so they can be handled below rather than passed on as
                  // non-terminating errors.
                  using (ErrorCallbackScope.CreateTerminatingScope())
                  {
                     if (streamIterator.MoveNext())
                     {
                        virtualSwitchEntry = streamIterator.Current;
                     }
                  }
               }
               catch (ManagedObjectNotFound ex)
               {
                  if (container != null)
                  {
                     var parentContainerNotFoundException = ExceptionHelper.CreateServerWrapperException(
                         "Client20_VirtualNetworkServiceImpl_GetVirtualSwitch_ContainerNotFound",
                         Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.Fault,
                         targetObject: null,
                         innerException: ex,
                         exceptionType: typeof(VimException),
                         resourceService: ResourceHelper.ResourceService,
                         connectionId: _client.ConnectionId,
                         msgArgs: new object[] { ((VIObject)container).Name });

                     CoreServiceFactory.CoreService.ErrorService.ProcessError(parentContainerNotFoundException);
                  }
                  else
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                  }

                  break;
               }
               catch (VimException e)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
                  break;
               }

               if (null != virtualSwitchEntry)
               {
                  // Switches are keyed by Uid, so a switch reached through both the distributed
                  // and standard queries, or listed more than once, is yielded only the first
                  // time. The dictionary lives only for one call, so duplicates across containers
                  // in the outer loop are not removed.
                  if (hostUniqueVirtualSwitches.ContainsKey(virtualSwitchEntry.Uid))
                     continue; // Supposedly we may have the same virtual switch returned multiple times.
                  hostUniqueVirtualSwitches[virtualSwitchEntry.Uid] = virtualSwitchEntry;

                  yield return virtualSwitchEntry;
               }
               else
               {
                  // No more elements in the stream.
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Get a distributed virtual switch in a container specified.
      /// </summary>
      /// 
      /// <param name="containerMoRef">
      /// The mo ref at which the search is performed.
      /// </param>
      /// 
      /// <returns>
      /// An Distributed virtual switch object that represents the virtual switch.
      /// </returns>  
      public IEnumerable<DistributedSwitchInterop>
         GetDistributedSwitch(ManagedObjectReference containerMoRef)
      {
         // Each switch is yielded once, with the datacenter its port groups belong to.
         return InitDistributedSwitchList(containerMoRef);
      }

      /// <summary>
      /// Get a distributed virtual switch by a specified id.
      /// </summary>
      ///
      /// <returns>
      /// An Distributed virtual switch object that represents the virtual switch.
      /// </returns> 
      public IEnumerable<DistributedSwitchInterop> GetDistributedSwitchById(params string[] idList)
      {
         foreach (string id in idList)
         {
            // Each id yields one result, in the order the ids were given. Nothing is filtered out
            // here, so a missing id is handled by the single-id overload.
            yield return GetDistributedSwitchById(id);
         }
      }

      #endregion
   }
}
