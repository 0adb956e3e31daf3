/*
 * Carries out compute-resource operations over one vSphere connection: adding, moving and removing
 * hosts, moving clusters and resource pools, finding root resource pools, and reading config
 * targets and config options through an environment browser. Each operation checks its interop
 * arguments and resolves the container (a datacenter becomes its host folder, a resource pool
 * becomes its parent cluster). It then wraps the server object by its moref, issues the server
 * call, and converts raw server errors through the client's ErrorService. Server tasks come back
 * as TaskService tasks, often wrapped in ClientSideTaskImpl so the result is the object re-read
 * after the move. The license manager references and the EVC mode keys are fetched on first use
 * and kept for the life of the instance.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using Datacenter = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.Datacenter;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   #region Compute resource service impl

   /// <summary>
   /// Implementation of .NET object model compute resource service
   /// </summary>
   public partial class ComputeResourceServiceImpl : ComputeResourceService
   {
      private const int DRSRULE_MIN_VM_COUNT = 2;

      /// <summary>
      /// Supplies the ViNetClient, ErrorService, TaskService, MoService and ConnectionId used by
      /// every server call in this class.
      /// </summary>
      private readonly VimClient _client;
      /// <summary>
      /// Null until LicenseManagerMoRef is first read successfully, then reused.
      /// </summary>
      private ManagedObjectReference _licenseManagerMoRef;
      /// <summary>
      /// Null until LicenseAssignmentManagerMoRef is first read successfully, then reused.
      /// </summary>
      private ManagedObjectReference _licenseAssignmentManagerMoRef;

      /// <summary>
      /// Cache behind SupportedEvcModes: null means not yet fetched, and an empty array means the
      /// server reported no modes.
      /// </summary>
      private string[] _supportedEvcModes;
      #region Constructors

      /// <summary>
      /// Constructor for the compute resource service
      /// </summary>
      public ComputeResourceServiceImpl(VimClient client)
      {
         _client = client;
      }

      #endregion

      #region Private property

      /// <summary>
      /// The first read queries the server and later reads return the cached array. If the query
      /// throws, the field stays null, so the next read tries again.
      /// </summary>
      private string[] SupportedEvcModes
      {
         get
         {
            if (_supportedEvcModes == null)
            {
               _supportedEvcModes = GetEvcModesSupportedByVc();
            }
            return _supportedEvcModes;
         }
      }

      /// <summary>
      /// Taken from the connection's ServiceContent with no extra server call. When it is absent,
      /// nothing is cached and a server-capability-unavailable exception is thrown, so every later
      /// read checks again.
      /// </summary>
      internal ManagedObjectReference LicenseManagerMoRef
      {
         get
         {
            if (_licenseManagerMoRef == null)
            {
               _licenseManagerMoRef = _client.ConnectivityService.ViNetClient.ServiceContent.LicenseManager;
               if (_licenseManagerMoRef == null)
               {
                  throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewServerCapabilityUnavailableException(
                     "ServiceContent.LicenseManager", _client.ConnectionId, _client.ConnectionId);
               }
            }
            return _licenseManagerMoRef;
         }
      }

      /// <summary>
      /// Reads LicenseManagerMoRef first, so a missing license manager fails before the assignment
      /// manager is looked up. Only a non-null result is cached.
      /// </summary>
      internal ManagedObjectReference LicenseAssignmentManagerMoRef
      {
         get
         {
            if (_licenseAssignmentManagerMoRef == null)
            {
               var licenseManager = new LicenseManager(_client.ConnectivityService.ViNetClient, LicenseManagerMoRef);
               // Only this one property is fetched from the server, which keeps the view update
               // small.
               licenseManager.UpdateViewData(new string[] {"LicenseAssignmentManager"});
               if (licenseManager.LicenseAssignmentManager == null)
               {
                  throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewServerCapabilityUnavailableException(
                     "ServiceContent.LicenseManager.LicenseAssignmentManager", _client.ConnectionId, _client.ConnectionId);
               }
               _licenseAssignmentManagerMoRef = licenseManager.LicenseAssignmentManager;
            }
            return _licenseAssignmentManagerMoRef;
         }
      }

      #endregion

      #region Internal methods

      /// <summary>
      /// Gets VMHost version
      /// </summary>
      /// <param name="hostId">Identifier of the VMHost</param>
      /// <returns>Version of the Host Product</returns>
      public string GetVMHostVersion(string hostId)
      {
         var vimClient = _client.ConnectivityService.ViNetClient;
         // The string host id is turned back into a moref so a HostSystem view can be bound to it.
         var vmhost = new HostSystem(vimClient, InteropHelper.ConvertToMoRef(hostId));
         try
         {
            // Only config.product is loaded, which is the single property the version read below
            // needs.
            vmhost.UpdateViewData(new string[] {"config.product"});
         }
         catch (Exception e)
         {
            // Any failure, server-side or not, is rethrown as a converted error with this message
            // id.
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_ComputeResourceServiceImpl_GetVMHostVersion_VIError", e);
         }
         return vmhost.Config.Product.Version;
      }

      /// <summary>
      /// Queries the host's product version on every call, with no caching, and compares it with
      /// major and the optional minor through ConnectivityServiceImpl.IsApiVersionSupported.
      /// </summary>
      public bool IsVMHostVersionSupported(string hostId, int major, int? minor)
      {
         var hostVersion = GetVMHostVersion(hostId);
         var versionSupported = ConnectivityServiceImpl.IsApiVersionSupported(major, minor, null, hostVersion);
         return versionSupported;
      }

      /// <summary>
      /// Throws a NotSupported client-side exception targeting hostId when the host is older than
      /// major.minor. The message arguments are major and minor, with a null minor reported as 0.
      /// </summary>
      public void TryValidateVMHostVersionSupported(string hostId, int major, int? minor)
      {
         if (!IsVMHostVersionSupported(hostId, major, minor))
         {
            const string messageId = "Client20_ComputeResourceServiceImpl_TryValidateVMHostVersionSupported_OldVersion";
            const ErrorCategory category = ErrorCategory.NotSupported;
            var targetObjectName = hostId;
            var resourceService = ResourceHelper.ResourceService;
            var cnxId = _client != null ? _client.ConnectionId : "";
            throw ExceptionHelper.CreateClientSideException(
               messageId, category, targetObjectName, null, typeof(VimException),
               resourceService, cnxId, new object[]{major, minor ?? 0});
         }
      }
      #endregion

      #region Public methods

      /// <summary>
      /// Checks the arguments in order: location present, then a supported container kind, then a
      /// resource pool under a cluster, then host name, then user name. It then probes the
      /// connection to get a thumbprint and starts either a cluster AddHost task or a standalone
      /// AddStandaloneHost task. The password may be null; it is passed through unchanged.
      /// </summary>
      public TaskInterop AddVmHost(VIContainerInterop location, string hostName, int? port, string userName, string password,
         bool force, bool isRequestedAsync)
      {
         // Checked first, since every later type test and parent lookup dereferences location.
         if (location == null)
         {
            throw new VimException("Client20_VmHostServiceImpl_AddVmHost_LocationRequired",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_LocationRequired,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         // Only a datacenter, folder, cluster or resource pool may receive a host; any other
         // container is rejected before any server call.
         if (!(location is DatacenterInterop) && !(location is FolderInterop) && !(location is ClusterInterop) &&
             !(location is ResourcePoolInterop))
         {
            throw new VimException("Client20_VmHostServiceImpl_AddVmHost_InvalidDestination",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_InvalidDestination,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         // Validate that the provided resource pool is part of a cluster.
         if (location is ResourcePoolInterop)
         {
            // A host can go into a resource pool only through that pool's cluster, so a pool with
            // no cluster ancestor is refused here.
            var cluster = ((InventoryItemImpl)location).GetNearestParentOfType<ClusterInterop>(ClusterImpl.ClassInfo.TypeName);
            if (cluster == null)
            {
               throw new InvalidArgument("Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster",
                  ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster,
                  VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId, null,
                  null, null);
            }
         }

         if (hostName == null)
         {
            throw new VimException("Client20_VmHostServiceImpl_AddVmHost_HostnameRequired",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_AddVmHost_HostnameRequired,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         if (userName == null)
         {
            throw new VimException("Client20_VmHostServiceImpl_AddVmHost_UsernameRequired",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_AddVmHost_UsernameRequired,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         // A datacenter is needed because the connection probe, QueryConnectionInfo, is issued on
         // a datacenter.
         Datacenter folder;
         if (location is Datacenter)
         {
            folder = (Datacenter) location;
         }
         else
         {
            // For a folder, cluster or pool, the nearest enclosing datacenter is used.
            folder = ((InventoryItemImpl) location).GetNearestParentOfType<DatacenterInterop>(DatacenterImpl.ClassInfo.TypeName);
         }

         var connection = _client.ConnectivityService.ViNetClient;
         var managedFolder = new Vim.Datacenter(connection, folder.Id.ConvertToMoRef());

         var shp = port ?? -1; //connect the host on  the default port if no port is specified
         // Returns null when the server accepts the host's certificate. When it does not, this
         // returns the host's thumbprint if force is set and throws otherwise, so with force false
         // an untrusted host stops here.
         var thumbprint = TryValidateVMHostConnectionInfo(hostName, userName, password, force, managedFolder, shp);

         var spec = new HostConnectSpec();
         // Set regardless of the force argument; in this method force only decides, in
         // TryValidateVMHostConnectionInfo, whether an untrusted certificate's thumbprint is
         // accepted.
         spec.Force = true;
         spec.HostName = hostName;
         // A null thumbprint from the probe leaves the spec without a pinned certificate.
         spec.SslThumbprint = thumbprint;
         // The spec gets a port only when the caller gave one, whereas the probe above was sent -1
         // in that case.
         if (port.HasValue)
         {
            spec.Port = port.Value;
         }
         spec.UserName = userName;
         spec.Password = password;

         ManagedObjectReference addHostTask;
         ResourcePoolInterop targetPool = null;
         // A resource pool target is split in two: the pool is kept as the AddHost target pool,
         // and location is replaced by its cluster so that the cluster branch below handles it.
         if (location is ResourcePoolInterop)
         {
            targetPool = (ResourcePoolInterop) location;
            location = ((InventoryItemImpl) location).GetNearestParentOfType<ClusterInterop>(ClusterImpl.ClassInfo.TypeName);
         }

         CmdletTaskInfoProvider taskProvider;
         if (location is ClusterInterop)
         {
            // The provider only labels the task as an add-to-cluster operation and records whether
            // the caller asked for async.
            taskProvider = task => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.ADD_VM_HOST_TO_CLUSTER, isRequestedAsync);
            var cluster = new ClusterComputeResource(connection, location.Id.ConvertToMoRef());
            try
            {
               // The pool moref is passed only for a resource-pool target; for a plain cluster
               // target it is null.
               addHostTask = cluster.AddHost_Task(spec, true, targetPool == null ? null : targetPool.Id.ConvertToMoRef(), null);
            }
            catch (Exception e)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_AddHost_Task_ViError", e);
            }
         }
         else
         {
            // A datacenter cannot hold a host directly, so it is replaced by its "host" child
            // folder. ContainerGetter, limited by moveType to the Folder class, returns it, and
            // the first result is taken.
            if (location is Datacenter)
            {
               var moveType = new Dictionary<Type, ManagedClassInfo>();
               moveType.Add(FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo);

               location = new ContainerGetter<FolderInterop>()
                  .Get(_client, new List<VIObjectInterop>(new VIObjectInterop[] {location}), false, null, new[] {"host"}, moveType)
                  .CollectStreamToList()[0];
            }
            var managedLocation = new Vim.Folder(connection, location.Id.ConvertToMoRef());

            try
            {
               // Standalone add on the folder, with no compute resource spec and no license key
               // passed.
               addHostTask = managedLocation.AddStandaloneHost_Task(spec, null, true, null);
            }
            catch (Exception e)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VmHostServiceImpl_AddStandaloneHost_Task_ViError", e);
            }

            taskProvider = task => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.ADD_VM_HOST_STANDALONE, isRequestedAsync);
         }

         // The task uid is built by appending a Task RDN holding the moref's string id to the
         // connection id, and is then handed to TaskService with the provider chosen above.
         return _client.TaskService.GetTaskById(_client.ConnectionId.AppendRdn("Task", addHostTask.ConvertToStringId()), taskProvider);
      }

      /// <summary>
      /// Checks the destination and sends the host either into a cluster (MoveHostInto) or into a
      /// folder (MoveIntoFolder). Either way the server task is wrapped in a client-side task whose
      /// result is the host re-read by id.
      /// </summary>
      public TaskInterop MoveVMHost(VIContainerInterop destination, VMHostInterop hostToMove, bool isRequestedAsync)
      {
         if (destination == null)
         {
            throw new VimException("Client20_VmHostServiceImpl_MoveVmHost_DestinationRequired",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_DestinationRequired,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         // Both objects must belong to the same client connection, because a move cannot cross
         // servers.
         if (!destination.Client.Equals(hostToMove.Client))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_VmHostServiceImpl_MoveVmHost_SameServerRequired",
               ErrorCategory.ArgumentOutOfRange, null, null, typeof(VimException),
               ResourceHelper.ResourceService, _client.ConnectionId, null);
         }

         if (!(destination is DatacenterInterop) && !(destination is FolderInterop) && !(destination is ClusterInterop) &&
             !(destination is ResourcePoolInterop))
         {
            throw new VimException("Client20_VmHostServiceImpl_MoveVmHost_InvalidDestination",
               ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_InvalidDestination,
               VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId);
         }

         // Validate that the provided resource pool is part of a cluster.
         if (destination is ResourcePoolInterop)
         {
            var cluster = ((InventoryItemImpl)destination).GetNearestParentOfType<ClusterInterop>(ClusterImpl.ClassInfo.TypeName);
            if (cluster == null)
            {
               throw new InvalidArgument("Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster",
                  ErrorCategory.ArgumentOutOfRange, Strings.Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster,
                  VimExceptionSeverity.TerminatingError, null, null, null, _client.ConnectionId, null,
                  null, null);
            }
         }

         // As in AddVmHost, a resource pool destination is kept as the target pool and swapped for
         // its cluster.
         ResourcePoolInterop targetPool = null;
         if (destination is ResourcePoolInterop)
         {
            targetPool = (ResourcePoolInterop) destination;
            destination = ((InventoryItemImpl) destination).GetNearestParentOfType<ClusterInterop>(ClusterImpl.ClassInfo.TypeName);
         }

         TaskInterop task;
         if (destination is ClusterInterop)
         {
            // The host's current cluster, if any, is found so that a move into the same cluster
            // can be skipped.
            var previousParent = ((InventoryItemImpl) hostToMove).GetNearestParentOfType<ClusterInterop>("ClusterComputeResource");
            if (previousParent != null && destination.Id == previousParent.Id)
            {
               // The host is already in that cluster: no server call is made and the caller gets
               // null instead of a task.
               return null;
            }

            CmdletTaskInfoProvider taskProvider =
               task1 => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.MOVE_VM_HOST_TO_CLUSTER, isRequestedAsync);

            var compute = new ClusterComputeResource(_client.ConnectivityService.ViNetClient, destination.Id.ConvertToMoRef());
            try
            {
               // The pool moref is non-null only when the caller named a resource pool inside the
               // cluster.
               ManagedObjectReference addHostTask = compute.MoveHostInto_Task(hostToMove.Id.ConvertToMoRef(),
                  targetPool == null ? null : targetPool.Id.ConvertToMoRef());

               task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(addHostTask, "Task"), taskProvider);
            }
            catch (Exception e)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_MoveVMHost_ViError", e);
            }
            // The returned task finishes with the host fetched again by id, so the caller sees its
            // new parent.
            task = ClientSideTaskImpl.Run(null, task, null,
               (info, arg) => _client.MoService.GetMoById<VMHostInterop>(hostToMove.Id));
         }
         else
         {
            // A datacenter destination is replaced by its "host" folder, the same way as in
            // AddVmHost.
            if (destination is Datacenter)
            {
               var moveType = new Dictionary<Type, ManagedClassInfo>();
               moveType.Add(FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo);

               destination = new ContainerGetter<FolderInterop>()
                  .Get(_client, new List<VIObjectInterop>(new VIObjectInterop[] {destination}), false, null, new[] {"host"}, moveType)
                  .CollectStreamToList()[0];
            }
            var hostMoref = hostToMove.Id.ConvertToMoRef();

            // When the host has a ComputeResource parent, that parent is the object moved into the
            // folder, not the bare host.
            var ccr = ((InventoryItemImpl)hostToMove).GetNearestParentOfType<ComputeResourceImpl>("ComputeResource");
            if (ccr != null)
            {
               hostMoref = ccr.Id.ConvertToMoRef();
            }

            CmdletTaskInfoProvider taskProvider =
               task1 => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.MOVE_VM_HOST_STANDALONE, isRequestedAsync);

            var folder = new Vim.Folder(_client.ConnectivityService.ViNetClient, destination.Id.ConvertToMoRef());
            try
            {
               ManagedObjectReference moveHostTask = folder.MoveIntoFolder_Task(new[] {hostMoref});
               task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moveHostTask, "Task"), taskProvider);
            }
            catch (Exception e)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_MoveVMHost_ViError", e);
            }
            task = ClientSideTaskImpl.Run(null,task,null,
               (info, arg) =>
               {
                  // Cached host objects are dropped first so that the re-read below comes from the
                  // server and reflects the new parent.
                  _client.MoCacheService.InvalidateCacheByType(new Type[] {typeof(VMHostInterop)});

                  return _client.MoService.GetMoById<VMHostInterop>(hostToMove.Id);
               });
         }
         return task;
      }

      /// <summary>
      /// Moves a cluster into a folder. Unlike the host moves, the destination's kind is not
      /// checked here, and the server decides whether it can hold a cluster.
      /// </summary>
      public TaskInterop MoveCluster(ClusterInterop cluster, VIContainerInterop destination, bool isRequestedAsync)
      {
         // Fails fast on a closed connection before any inventory lookup.
         _client.ConnectivityService.TryVerifyIsConnected();

         // Clusters live in the host folder of a datacenter, so a datacenter destination stands
         // for its host folder.
         if (destination is Datacenter)
         {
            var moveType = new Dictionary<Type, ManagedClassInfo>();
            moveType.Add(FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo);

            destination = new ContainerGetter<FolderInterop>()
               .Get(_client, new List<VIObjectInterop>(new VIObjectInterop[] { destination }), false, null, new[] { "host" }, moveType)
               .CollectStreamToList()[0];
         }

         // Bound before the try, so a destination lookup failure is not converted with this
         // method's message id.
         var folder = new Vim.Folder(_client.ConnectivityService.ViNetClient, destination.Id.ConvertToMoRef());
         TaskInterop task;
         try
         {
            ManagedObjectReference moveTask = folder.MoveIntoFolder_Task(new[] { cluster.Id.ConvertToMoRef() });
            task = _client.TaskService.GetTaskById(_client.MoService.MoRefToUid(moveTask, "Task"),
               task1 => new CmdletTaskInfoImpl(CmdletTaskNameListViCore.MOVE_CLUSTER, isRequestedAsync));
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_MoveCluster_ViError", e);
         }

         // Once the move completes, the result is the cluster re-read at its new place.
         return ClientSideTaskImpl.Run(null, task, null,
            (info, arg) => _client.MoService.GetMoById<ClusterInterop>(cluster.Id));
      }

      /// <summary>
      /// Moves a resource pool. The destination may be a resource pool, or a cluster, compute
      /// resource or host, which is mapped to a root pool. The server call runs inside a
      /// client-side task rather than a server task.
      /// </summary>
      public TaskInterop MoveResourcePool(ResourcePoolInterop resourcePool, VIContainerInterop destination, bool isRequestedAsync)
      {
         _client.ConnectivityService.TryVerifyIsConnected();

         // A cluster or a standalone host stands for its root resource pool.
         if (!(destination is ResourcePoolInterop))
         {
            VIObjectInterop computeResource = destination;
            if (destination is VMHostInterop)
            {
               // A host carries no resource pool of its own, so its parent compute resource is
               // used to find one.
               computeResource = ((InventoryItemImpl)destination).GetNearestParentOfType<ComputeResourceImpl>("ComputeResource");
            }
            destination = GetRootResourcePool(computeResource);
         }

         // The target pool view is created up front; the lambda below captures it and the pool to
         // move.
         var targetPool = new Vim.ResourcePool(_client.ConnectivityService.ViNetClient, destination.Id.ConvertToMoRef());

         // The server moves resource pools synchronously, so the move runs inside a client side
         // task, whose result is the resource pool re-read at its new place.
         return ClientSideTaskImpl.Run(
            CmdletTaskNameListViCore.MOVE_RESOURCE_POOL.ToString(),
            null,
            null,
            (info, arg) =>
            {
               try
               {
                  targetPool.MoveIntoResourcePool(new[] { resourcePool.Id.ConvertToMoRef() });
               }
               catch (Exception e)
               {
                  // Only the server call's failure is converted; a failure in the re-read below
                  // propagates as thrown.
                  throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_MoveResourcePool_ViError", e);
               }
               return _client.MoService.GetMoById<ResourcePoolInterop>(resourcePool.Id);
            });
      }

      /// <summary>
      /// Removal and its task come from MoService.Remove; this method only attaches the
      /// REMOVE_CLUSTER label and the async flag.
      /// </summary>
      public TaskInterop RemoveCluster(ClusterInterop cluster, bool isRequestedAsync)
      {
         return _client.MoService.Remove(cluster,
            cmdletTaskInfoProvider: task => new CmdletTaskInfoImpl(
               CmdletTaskNameListViCore.REMOVE_CLUSTER, isRequestedAsync));
      }

      /// <summary>
      /// Same delegation as RemoveCluster, labelled REMOVE_RESOURCE_POOL.
      /// </summary>
      public TaskInterop RemoveResourcePool(ResourcePoolInterop resourcePool, bool isRequestedAsync)
      {
         return _client.MoService.Remove(resourcePool,
            cmdletTaskInfoProvider: task => new CmdletTaskInfoImpl(
               CmdletTaskNameListViCore.REMOVE_RESOURCE_POOL, isRequestedAsync));
      }

      public TaskInterop RemoveVmHost(VMHostInterop host, bool isRequestedAsync)
      {
         // A standalone host sits inside its own compute resource, and it is that parent which
         // has to be removed; a host in a cluster is removed by itself.
         VIObjectInterop toRemove = host;
         // The lookup is by the "ComputeResource" type name; only a found parent replaces the host
         // as the object removed.
         var ccr = ((InventoryItemImpl)host).GetNearestParentOfType<ComputeResourceImpl>("ComputeResource");
         if (ccr != null)
         {
            toRemove = ccr;
         }

         return _client.MoService.Remove(toRemove,
            cmdletTaskInfoProvider: task => new CmdletTaskInfoImpl(
               CmdletTaskNameListViCore.REMOVE_VM_HOST, isRequestedAsync));
      }
      #endregion

      #region Environment browser

      /// <summary>
      /// The root resource pool of the cluster or standalone compute resource computeResource.
      /// </summary>
      public ResourcePoolInterop GetRootResourcePool(VIObjectInterop computeResource)
      {
         // Reads the compute resource's resourcePool property and returns a lazy interop object
         // keyed by the uid MoService gives that moref. Both clusters and standalone compute
         // resources carry this property.
         var view = new Vim.ComputeResource(_client.ConnectivityService.ViNetClient, computeResource.Id.ConvertToMoRef());
         try
         {
            // Only resourcePool is fetched from the server.
            view.UpdateViewData("resourcePool");
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_GetRootResourcePool_ViError", e);
         }
         return MoServiceImpl.CreateSmartLazyMo<ResourcePoolInterop>(_client.MoService.GetUid(view.ResourcePool));
      }

      /// <summary>
      /// Queries the compute resource's environment browser for the config target, optionally
      /// narrowed to one host. Server errors are converted, and a null answer becomes a
      /// ResourceUnavailable exception naming the compute resource.
      /// </summary>
      public ConfigTarget TryGetConfigTarget(VIObjectInterop computeResource, VMHostInterop host)
      {
         ConfigTarget configTarget;
         try
         {
            // The environment browser lookup sits inside the try as well, so its failures are
            // converted with the same message id.
            configTarget = GetEnvironmentBrowser(computeResource.Id.ConvertToMoRef())
               .QueryConfigTarget(host == null ? null : host.Id.ConvertToMoRef());
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_TryGetConfigTarget_ViError", e);
         }
         if (configTarget == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ComputeResourceServiceImpl_TryGetConfigTarget_NotFound",
               ErrorCategory.ResourceUnavailable, computeResource, null, typeof(VimException),
               ResourceHelper.ResourceService, _client.ConnectionId, computeResource.Name);
         }
         return configTarget;
      }

      /// <summary>
      /// Same path as TryGetConfigTarget, but asks for the config option; a null result is returned
      /// as is, not thrown.
      /// </summary>
      public VirtualMachineConfigOption TryGetVirtualMachineConfigOption(VIObjectInterop computeResource, VMHostInterop host)
      {
         try
         {
            // A null key asks for the default config option of the environment.
            return GetEnvironmentBrowser(computeResource.Id.ConvertToMoRef())
               .QueryConfigOption(null, host == null ? null : host.Id.ConvertToMoRef());
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_TryGetVirtualMachineConfigOption_ViError", e);
         }
      }

      /// <summary>
      /// Variant that starts from a host id: the host's parent compute resource supplies the
      /// environment browser, and the query is narrowed to that host. This takes three server round
      /// trips: parent, browser, then target.
      /// </summary>
      public ConfigTarget TryGetViNetHostConfigTarget(string hostId)
      {
         ManagedObjectReference hostMoRef = hostId.ConvertToMoRef();
         ConfigTarget configTarget;
         try
         {
            configTarget = GetEnvironmentBrowser(GetHostComputeResource(hostMoRef)).QueryConfigTarget(hostMoRef);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_TryGetConfigTarget_ViError", e);
         }
         // The failure reports the host id, since no compute resource object is at hand.
         if (configTarget == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ComputeResourceServiceImpl_TryGetConfigTarget_NotFound",
               ErrorCategory.ResourceUnavailable, null, null, typeof(VimException),
               ResourceHelper.ResourceService, _client.ConnectionId, hostId);
         }
         return configTarget;
      }

      /// <summary>
      /// Host-id variant of TryGetVirtualMachineConfigOption, resolving the environment browser
      /// through the host's parent.
      /// </summary>
      public VirtualMachineConfigOption TryGetHostConfigOption(string hostId)
      {
         ManagedObjectReference hostMoRef = hostId.ConvertToMoRef();
         try
         {
            return GetEnvironmentBrowser(GetHostComputeResource(hostMoRef)).QueryConfigOption(null, hostMoRef);
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_TryGetVirtualMachineConfigOption_ViError", e);
         }
      }

      /// <summary>
      /// The compute resource (cluster or standalone) the host belongs to.
      /// </summary>
      private ManagedObjectReference GetHostComputeResource(ManagedObjectReference hostMoRef)
      {
         // No error conversion here; both callers run it inside their own try blocks.
         var hostView = new HostSystem(_client.ConnectivityService.ViNetClient, hostMoRef);
         hostView.UpdateViewData("parent");
         return hostView.Parent;
      }

      /// <summary>
      /// The keys of the EVC modes the server supports, from the capability of its service instance.
      /// </summary>
      private string[] GetEvcModesSupportedByVc()
      {
         // The service instance is reached through its fixed well-known moref, so no lookup is
         // needed first.
         var serviceInstance = new ServiceInstance(_client.ConnectivityService.ViNetClient,
            new ManagedObjectReference { Type = "ServiceInstance", Value = "ServiceInstance" });
         try
         {
            // Only Vim.VimException is converted; any other exception escapes unchanged to the
            // SupportedEvcModes getter.
            serviceInstance.UpdateViewData("capability.supportedEVCMode");
         }
         catch (Vim.VimException e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_GetEvcModesSupportedByVc_ViError", e);
         }
         var modes = serviceInstance.Capability == null ? null : serviceInstance.Capability.SupportedEVCMode;
         // A missing capability or a missing mode list both give an empty array. Otherwise each
         // mode's Key is kept in server order; for example, two reported modes give a two-element
         // key array.
         return modes == null ? new string[0] : Array.ConvertAll(modes, mode => mode.Key);
      }

      /// <summary>
      /// Asks the server whether it can connect the host; returns the SSL thumbprint for the
      /// connect spec: null for a trusted certificate, else the certificate's thumbprint, which
      /// is only accepted with force.
      /// </summary>
      private string TryValidateVMHostConnectionInfo(string hostName, string userName, string password, bool force,
         Vim.Datacenter managedFolder, int port)
      {
         // If the probe succeeds, the result is null. An SSL verify fault with force set returns
         // its thumbprint. An SSL fault without force throws a SecurityError that carries the host
         // name and thumbprint, with the server error as inner exception. Any other server fault
         // is converted and rethrown.
         try
         {
            // The port arrives as -1 when the caller gave none; the probe's own result is not
            // used, only whether it throws.
            managedFolder.QueryConnectionInfo(hostName, port, userName, password, null);
            return null;
         }
         catch (Vim.VimException e)
         {
            // Only a fault of type SSLVerifyFault is handled as a certificate case; every other
            // method fault takes the conversion path.
            var sslFault = e.MethodFault as SSLVerifyFault;
            if (sslFault == null)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_ComputeResourceServiceImpl_TryValidateVMHostConnectionInfo_ViError", e);
            }
            if (!force)
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_ComputeResourceServiceImpl_TryValidateVMHostConnectionInfo_CertificateNotTrusted",
                  ErrorCategory.SecurityError, hostName, e, typeof(ViError),
                  ResourceHelper.ResourceService, _client.ConnectionId, hostName, sslFault.Thumbprint);
            }
            return sslFault.Thumbprint;
         }
      }

      /// <summary>
      /// Loads only the environmentBrowser property of the compute resource and wraps it in a view
      /// on the same connection. Errors are not converted here; every caller does that.
      /// </summary>
      private EnvironmentBrowser GetEnvironmentBrowser(ManagedObjectReference computeResourceMoRef)
      {
         var view = new Vim.ComputeResource(_client.ConnectivityService.ViNetClient, computeResourceMoRef);
         view.UpdateViewData("environmentBrowser");
         return new EnvironmentBrowser(_client.ConnectivityService.ViNetClient, view.EnvironmentBrowser);
      }
      #endregion
   }

   #endregion
}
