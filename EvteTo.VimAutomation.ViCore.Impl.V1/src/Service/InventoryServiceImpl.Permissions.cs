/*
 * Manages permissions on inventory entities through the server's AuthorizationManager, and adds
 * helpers for roles, privileges, parent lookup and property-collector object specs. NewPermission,
 * SetPermission and RemovePermission each build a fresh AuthorizationManager wrapper. They turn
 * the target entity id into one or more managed object references with
 * TryValidatePermissionEntityId, then call the server once per reference. NewPermission compares
 * permission snapshots taken before and after the write to find the permission it created.
 * SetPermission re-reads the permission through RefreshPermission both before and after its write.
 * The private GetPermission overload turns raw server permissions into PermissionImpl objects,
 * maps role ids to role names, and reports a ComputeResource that has a single host under that
 * host's id.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using ViObject = EvteTo.VimAutomation.Sdk.Types.V1.VIObject;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using DuplicateName = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.DuplicateName;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class InventoryServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.InventoryService
   {
      #region Permission management

      /// <summary>
      /// Creates a permission for one principal and role on an entity and returns that permission
      /// as the server reports it afterwards. The entity type is checked first. Snapshots are taken
      /// around the writes because SetEntityPermissions returns nothing, so the created permission
      /// can only be found by reading the entity again.
      /// </summary>
      public PermissionInterop NewPermission(VIObjectInterop entity,
         VIAccountInterop principal, RoleInterop role, bool propagate)
      {
         /////////////////////////////////////////////////////////////////
         // Validation
         /////////////////////////////////////////////////////////////////
         // Entity type validation
         TryValidatePermissionEntityType(entity);

         /////////////////////////////////////////////////////////////////
         // Vi Sdk Object retrieval
         /////////////////////////////////////////////////////////////////
         AuthorizationManager authorizationManager = GetAuthorizationManager();

         /////////////////////////////////////////////////////////////////
         // VMODL conversion
         /////////////////////////////////////////////////////////////////
         EvteTo.Vim.Permission permission = new EvteTo.Vim.Permission();
         permission.Principal = principal.Name;
         permission.RoleId = role.Id;
         permission.Propagate = propagate;
         // The group flag comes from the runtime type of the principal: group accounts set it, and
         // every other account type is treated as a user.
         permission.Group = principal is VIGroupAccountInterop;

         // Resolved before any write, so an unsupported root resource pool or a folder directly
         // under a datacenter is rejected before the server is changed.
         List<ManagedObjectReference> entityMoRefList =
            TryValidatePermissionEntityId(entity.Id, propagate);

         /////////////////////////////////////////////////////////////////
         // VIM Permission operations
         /////////////////////////////////////////////////////////////////
         List<PermissionInterop> permissionListBefore =
            GetPermission(new List<VIObjectInterop>(new[] { entity }), null);

         // One SetEntityPermissions call is made per resolved reference, for example the root
         // folder and the parent ComputeResource of a standalone ESX host. A failure is converted
         // and thrown at once, and writes already made on earlier references in the list stay in
         // place.
         foreach (ManagedObjectReference entityMoRef in entityMoRefList)
         {
            try
            {
               authorizationManager.SetEntityPermissions(entityMoRef,
                  new EvteTo.Vim.Permission[] { permission });
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_InventoryServiceImpl_NewPermission_VIError", ex);
            }
         }

         // The after-snapshot uses the same entity as the before-snapshot, so
         // FindChangedPermissions compares like with like.
         List<PermissionInterop> permissionListAfter =
            GetPermission(new List<VIObjectInterop>(new[] { entity }), null);
         List<PermissionInterop> changedPermissionList =
            FindChangedPermissions(permissionListBefore, permissionListAfter);
         List<PermissionInterop> principalFilteredPermissionList =
            ApplyPrincipalFilter(changedPermissionList, new[] { principal });

         // If none of the changed permissions belongs to the principal, the after-snapshot is
         // searched for the principal directly, so a write that left the visible permission list
         // unchanged still gives a result.
         if (principalFilteredPermissionList.Count == 0)
         {
            principalFilteredPermissionList = ApplyPrincipalFilter(permissionListAfter,
               new[] { principal });
         }

         // Exactly one match is required. Zero matches, or several (for example one per resolved
         // reference), give an ObjectNotFound error naming the entity id, "group" or "user", and
         // the principal.
         if (principalFilteredPermissionList.Count != 1)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryServiceImpl_NewPermission_PermissionNotFound",
               ErrorCategory.ObjectNotFound,
               permission,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               entity.Id,
               permission.Group ? "group" : "user",
               permission.Principal
               );
         }

         return principalFilteredPermissionList[0];
      }

      /// <summary>
      /// Changes the role and/or propagate flag of an existing permission. A null role or a null
      /// propagate keeps the current value. The permission is looked up again on the server, and
      /// that fresh copy, not the caller's object, supplies the principal, entity and group flag.
      /// </summary>
      public PermissionInterop SetPermission(PermissionInterop permission,
         RoleInterop role, bool? propagate)
      {
         /////////////////////////////////////////////////////////////////
         // Vi Sdk Object retrieval
         /////////////////////////////////////////////////////////////////
         AuthorizationManager authorizationManager = GetAuthorizationManager();

         /////////////////////////////////////////////////////////////////
         // VI Sdk Object refresh
         /////////////////////////////////////////////////////////////////
         PermissionInterop updatedPermission =
            RefreshPermission(authorizationManager, permission);
         // RefreshPermission reads only the permissions set directly on the entity, so a
         // permission that has been removed, or that is only inherited, ends up here as
         // InvalidArgument.
         if (updatedPermission == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryServiceImpl_SetPermission_PermissionNotFound",
               ErrorCategory.InvalidArgument,
               permission,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               permission.EntityId,
               permission.IsGroup ? "group" : "user",
               permission.Principal
               );
         }

         /////////////////////////////////////////////////////////////////
         // VMODL conversion
         /////////////////////////////////////////////////////////////////
         EvteTo.Vim.Permission dataObject = new EvteTo.Vim.Permission();
         dataObject.Principal = updatedPermission.Principal;
         // The cast relies on the refreshed object being a PermissionImpl, which is the only type
         // the private GetPermission overload creates.
         dataObject.RoleId = role == null ? ((PermissionImpl)updatedPermission).RoleId : role.Id;
         dataObject.Propagate = propagate ?? updatedPermission.Propagate;
         dataObject.Group = updatedPermission.IsGroup;

         // Resolution uses the new propagate value rather than the old one, because on an ESX host
         // connection that value decides whether the parent ComputeResource is added to the list.
         List<ManagedObjectReference> entityMoRefList =
            TryValidatePermissionEntityId(updatedPermission.EntityId, dataObject.Propagate);

         /////////////////////////////////////////////////////////////////
         // VIM Permission Operations
         /////////////////////////////////////////////////////////////////
         foreach (ManagedObjectReference entityMoRef in entityMoRefList)
         {
            try
            {
               authorizationManager.SetEntityPermissions(entityMoRef,
                  new EvteTo.Vim.Permission[] { dataObject });
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_InventoryServiceImpl_SetPermission_VIError", ex);
            }
         }

         // The result is read back from the server after the writes. It is null if the permission
         // can no longer be matched by principal and group flag.
         return RefreshPermission(authorizationManager, updatedPermission);
      }

      /// <summary>
      /// Removes the permission by principal name and group flag from every reference that the
      /// entity id resolves to. The permission's own propagate flag drives the resolution, so the
      /// same set of references is targeted as when it was written.
      /// </summary>
      public void RemovePermission(PermissionInterop permission)
      {
         /////////////////////////////////////////////////////////////////
         // Vi Sdk Object retrieval
         /////////////////////////////////////////////////////////////////
         AuthorizationManager authorizationManager = GetAuthorizationManager();

         List<ManagedObjectReference> entityMoRefList =
            TryValidatePermissionEntityId(permission.EntityId, permission.Propagate);

         /////////////////////////////////////////////////////////////////
         // VIM Permission operations
         /////////////////////////////////////////////////////////////////
         foreach (ManagedObjectReference entityMoRef in entityMoRefList)
         {
            try
            {
               authorizationManager.RemoveEntityPermission(entityMoRef,
                  permission.Principal, permission.IsGroup);
            }
            catch (Exception ex)
            {
               // A failure on one reference stops the loop, so references later in the list keep
               // their permission.
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_InventoryServiceImpl_RemovePermission_VIError", ex);
            }
         }
      }

      /// <summary>
      /// Most of entity.Ids of supported inventory items by permission management, are the actual
      /// ManagedObjectReference of the object. However in some cases we have to resolve this identifier.
      /// E.g. The permissions on HostFolders and ResourcePools are stored on their containing entity.
      /// The resolved entity is also validated for supported types.
      /// 
      /// This functionality is a workaround for setting permissions on ResourcePool root Folders of ClusterComputeResources
      /// and ComputeResource. In the actual API we can't create permissions to these entities.
      /// </summary>
      /// <param name="entityId"></param>
      /// <param name="propagate"></param>
      private List<ManagedObjectReference> TryValidatePermissionEntityId(string entityId, bool propagate)
      {
         ManagedObjectReference moRef =
            InteropHelper.ConvertToMoRef(entityId);
         List<ManagedObjectReference> entityMoRefList =
            new List<ManagedObjectReference>();
         // The default result is the entity itself. Entity types other than host, resource pool
         // and folder are returned unchanged without any server call.
         entityMoRefList.Add(moRef);

         if (moRef.Type == VMHostImpl.ClassInfo.TypeName
            || moRef.Type == ResourcePoolImpl.ClassInfo.TypeName
            || moRef.Type == FolderImpl.ClassInfo.TypeName)
         {
            EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
            ManagedEntity managedEntity = new ManagedEntity(vimClient, moRef);
            try
            {
               // Only the parent and name properties are fetched: the parent drives every rule
               // below, and the name is used in the error messages.
               managedEntity.UpdateViewData(new[] { "parent", "name" });
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_InventoryServiceImpl_TryValidatePermissionEntityId_VIError", ex);
            }

            if (moRef.Type == VMHostImpl.ClassInfo.TypeName)
            {
               // On a direct ESX host connection, the host's permission is placed on the root
               // folder from the service content instead of on the host itself.
               if (_client.ConnectivityService.IsEsxSession())
               {
                  entityMoRefList.Clear();
                  entityMoRefList.Add(
                     _client.ConnectivityService.ViNetClient.ServiceContent.RootFolder);

                  // 4.1, 5.0
                  // Propagation to the ResourcePool is not supported in 4.1.
                  // The flag is not set - do not worry about it here - The server ignores it.
                  // Trying to set permission on the ResourcePool for previous versions will lead
                  // to insufficient privileges error
                  //
                  // 4.0
                  // The permission has to be propagated to the ResourcePool since the ResourcePool
                  // is the containing object
                  if ((!propagate || _client.ConnectivityService.IsApiVersion(4, 1)) &&
                     managedEntity.Parent != null &&
                     managedEntity.Parent.Type == ComputeResourceImpl.ClassInfo.TypeName)
                  {
                     entityMoRefList.Add(managedEntity.Parent);
                  }
               }
               else // VirtualCenter
               {
                  // On vCenter, a host whose parent is a ComputeResource (a standalone host) has
                  // its permission stored on that ComputeResource. A host inside a cluster keeps
                  // its own reference.
                  bool parentIsSimpleHost =
                     managedEntity.Parent.Type == ComputeResourceImpl.ClassInfo.TypeName;
                  if (parentIsSimpleHost)
                  {
                     entityMoRefList.Clear();
                     entityMoRefList.Add(managedEntity.Parent);
                  }
               }
            }
            else if (moRef.Type == ResourcePoolImpl.ClassInfo.TypeName)
            {
               // A resource pool whose parent is a ComputeResource or a cluster is that resource's
               // root pool and is rejected with InvalidArgument.
               bool isRootFolder = managedEntity.Parent != null &&
                  (managedEntity.Parent.Type == ComputeResourceImpl.ClassInfo.TypeName ||
                  managedEntity.Parent.Type == ClusterImpl.ClassInfo.TypeName);
               if (isRootFolder)
               {
                  throw ExceptionHelper.CreateClientSideException(
                     "Client20_InventoryServiceImpl_TryGetEntityId_RootResourcePool",
                     ErrorCategory.InvalidArgument,
                     managedEntity,
                     null,
                     typeof(VimException),
                     ResourceHelper.ResourceService,
                     _client.ConnectionId,
                     managedEntity.Name);
               }
            }
            else if (moRef.Type == FolderImpl.ClassInfo.TypeName)
            {
               // Any folder whose parent is a Datacenter is rejected with InvalidArgument,
               // whatever kind of folder it is.
               bool isDatastoreFolder = managedEntity.Parent != null &&
                  managedEntity.Parent.Type == DatacenterImpl.ClassInfo.TypeName;
               if (isDatastoreFolder)
               {
                  throw ExceptionHelper.CreateClientSideException(
                     "Client20_InventoryServiceImpl_TryGetEntityId_DatacenterFolder",
                     ErrorCategory.InvalidArgument,
                     managedEntity,
                     null,
                     typeof(VimException),
                     ResourceHelper.ResourceService,
                     _client.ConnectionId,
                     managedEntity.Name);
               }
            }
         }

         // Holds one reference, or two when a standalone ESX host is targeted together with its
         // parent ComputeResource.
         return entityMoRefList;
      }

      /// <summary>
      /// Builds a new wrapper on each call from the connection's client and the
      /// AuthorizationManager reference in its service content. Nothing is cached.
      /// </summary>
      private AuthorizationManager GetAuthorizationManager()
      {
         EvteTo.Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
         ManagedObjectReference moRef =
            _client.ConnectivityService.ViNetClient.ServiceContent.AuthorizationManager;
         return new AuthorizationManager(vimClient, moRef);
      }

      /// <summary>
      /// Expands the requested privileges into leaf privilege ids. A privilege group contributes
      /// every id in its PrivilegeList, and a leaf privilege contributes its own id. A null or
      /// empty input returns an empty array without contacting the server.
      /// </summary>
      private string[] GetPrivilegeIdList(IList<PrivilegeInterop> privilegeList)
      {
         List<string> list = new List<string>();
         if (privilegeList != null && privilegeList.Count > 0)
         {
            PrivilegeInterop[] privileges = GetPrivilege(true, true, null, null);
            Dictionary<string, List<string>> allPrivileges =
               new Dictionary<string, List<string>>();
            // Builds a map from every known privilege id, group or leaf, to the leaf ids it stands
            // for.
            foreach (PrivilegeInterop privilege in privileges)
            {
               if (!allPrivileges.ContainsKey(privilege.Id))
               {
                  allPrivileges[privilege.Id] = new List<string>();
               }
               if (privilege is PrivilegeGroupInterop)
               {
                  if (((PrivilegeGroupInterop)privilege).PrivilegeList != null)
                  {
                     allPrivileges[privilege.Id].AddRange(((PrivilegeGroupInterop)privilege).PrivilegeList);
                  }
               }
               else
               {
                  allPrivileges[privilege.Id].Add(privilege.Id);
               }
            }

            // Requested ids are not de-duplicated. For example, asking for group G with members
            // [a, b] plus leaf a gives [a, b, a].
            foreach (PrivilegeInterop privilege in privilegeList)
            {
               if (allPrivileges.ContainsKey(privilege.Id))
               {
                  list.AddRange(allPrivileges[privilege.Id]);
               }
               else
               {
                  // An unknown privilege is reported through ProcessError with its name and left
                  // out, and the remaining privileges are still expanded.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(
                     ExceptionHelper.CreateClientSideException(
                     "Client20_InventoryServiceImpl_GetPrivilegeIdList_PrivilegeNotFound",
                     ErrorCategory.InvalidArgument,
                     privilege,
                     null,
                     typeof(ViError),
                     ResourceHelper.ResourceService,
                     _client.ConnectionId,
                     privilege.Name));
               }
            }
         }
         return list.ToArray();
      }

      /// <summary>
      /// Finds a role by a linear scan over all roles and takes the first with that id. If no role
      /// has the id, it throws ObjectNotFound.
      /// </summary>
      private RoleInterop GetRoleById(int roleId)
      {
         RoleInterop[] allRoles = GetRole(null, null);
         RoleInterop foundRole = null;
         foreach (RoleInterop role in allRoles)
         {
            if (role.Id == roleId)
            {
               foundRole = role;
               break;
            }
         }
         if (foundRole == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryServiceImpl_GetRoleById_RoleNotFound",
               ErrorCategory.ObjectNotFound,
               roleId,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               roleId);
         }
         return foundRole;
      }

      /// <summary>
      /// Fails with DuplicateName when another role already uses the name. A null or empty name
      /// skips the check without reading the roles.
      /// </summary>
      private void TryValidateUniqueRoleName(string name, int? roleId)
      {
         if (!String.IsNullOrEmpty(name))
         {
            RoleInterop[] allRoles = GetRole(null, null);
            foreach (RoleInterop role in allRoles)
            {
               // The comparison ignores case through ToLower. The role being renamed (roleId) is
               // excluded, and when roleId is null every role counts. For example, renaming role 5
               // to "Admin" passes if role 5 is "admin", but fails if role 7 is "ADMIN".
               if (role.Name.ToLower() == name.ToLower()
                  && (role.Id != roleId || roleId == null))
               {
                  throw ExceptionHelper.CreateClientSideException(
                     "Client20_InventoryServiceImpl_TryValidateUniqueRoleName_DuplicateName",
                     ErrorCategory.InvalidArgument,
                     name,
                     null,
                     typeof(DuplicateName),
                     ResourceHelper.ResourceService,
                     _client.ConnectionId,
                     name,
                     _client.ServerUri);
               }
            }
         }
      }

      /// <summary>
      /// Reads permissions either for the listed entities or, when the list is null, for all
      /// entities. It then converts each permission to a PermissionImpl with its role name and a
      /// uid.
      /// </summary>
      private List<PermissionInterop> GetPermission(AuthorizationManager authorizationManager,
         IEnumerable<string> entityIdList, bool includeInherited)
      {
         List<EvteTo.Vim.Permission> allPermissions = new List<EvteTo.Vim.Permission>();
         if (entityIdList != null)
         {
            // Each entity is read on its own. A failure is passed to ProcessError and the loop
            // continues, so the result may hold permissions for only some of the entities.
            foreach (string entityId in entityIdList)
            {
               try
               {
                  allPermissions.AddRange(authorizationManager.RetrieveEntityPermissions(
                     InteropHelper.ConvertToMoRef(entityId), includeInherited));
               }
               catch (Exception ex)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(
                     _client.ErrorService.ConvertRawServerException(
                     "Client20_InventoryServiceImpl_GetPermission_VIError", ex));
               }
            }
         }
         else
         {
            try
            {
               allPermissions.AddRange(authorizationManager.RetrieveAllPermissions());
            }
            catch (Exception ex)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  _client.ErrorService.ConvertRawServerException(
                  "Client20_InventoryServiceImpl_GetPermission_VIError", ex));
            }
         }

         List<PermissionInterop> list = new List<PermissionInterop>();
         // Roles are fetched only when there is at least one permission. Every permission's RoleId
         // must appear among them, otherwise the dictionary indexer below throws.
         if (allPermissions.Count > 0)
         {
            RoleInterop[] allRoles = GetRole(null, null);
            Dictionary<int, string> allRoleIdToNameMapping =
               new Dictionary<int, string>();
            foreach (RoleInterop role in allRoles)
            {
               allRoleIdToNameMapping.Add(role.Id, role.Name);
            }

            // The ComputeResource references are collected so their host property can be fetched
            // in a single GetViews call.
            List<ManagedObjectReference> computeResourceMoRefList =
               new List<ManagedObjectReference>();
            foreach (Vim.Permission permission in allPermissions)
            {
               if (permission.Entity.Type.Equals(
                  ComputeResourceImpl.ClassInfo.TypeName))
               {
                  computeResourceMoRefList.Add(permission.Entity);
               }
            }
            List<ViewBase> hostViewList = new List<ViewBase>();
            if (computeResourceMoRefList.Count > 0)
            {
               try
               {
                  // If this call fails, the error goes to ProcessError and hostViewList stays
                  // empty, so every ComputeResource permission keeps its ComputeResource
                  // reference.
                  hostViewList = authorizationManager.Client.GetViews(
                     computeResourceMoRefList.ToArray(), new[] { "host" });
               }
               catch (Exception ex)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(
                     _client.ErrorService.ConvertRawServerException(
                     "Client20_InventoryServiceImpl_GetPermission_VIError", ex));
               }
            }

            string id;
            foreach (Vim.Permission permission in allPermissions)
            {
               ManagedObjectReference moRef = permission.Entity;
               if (moRef.Type.Equals(ComputeResourceImpl.ClassInfo.TypeName))
               {
                  foreach (ComputeResource computeResource in hostViewList)
                  {
                     if (computeResource.MoRef.Value.Equals(moRef.Value))
                     {
                        // Only a ComputeResource with exactly one host is swapped for that host. A
                        // ComputeResource with no hosts, several hosts or a null host list keeps
                        // its own reference.
                        if (computeResource.Host == null ||
                           computeResource.Host.Length != 1)
                        {
                           break;
                        }
                        // The ComputeResource is a SimpleHost
                        // Replace the ComputeResource MoRef with
                        // the corresponding Host MoRef
                        moRef = computeResource.Host[0];
                        break;
                     }
                  }
               }

               // The uid comes from the MoService. If that lookup throws, the uid is built from
               // the reference with the "VIObject" type name.
               try
               {
                  id = _client.MoService.GetUid(moRef);
               }
               catch (Exception)
               {
                  id = _client.MoService.MoRefToUid(moRef, "VIObject");
               }
               // The entity id stored here is the host's id when a swap happened.
               // TryValidatePermissionEntityId maps such a host back to its ComputeResource when
               // the permission is written again on vCenter.
               list.Add(
                  new PermissionImpl(
                  InteropHelper.ConvertToStringId(moRef),
                  id, allRoleIdToNameMapping[permission.RoleId],
                  permission.RoleId, permission.Principal,
                  permission.Propagate, permission.Group, _client, permission));
            }
         }
         return list;
      }

      /// <summary>
      /// Keeps input order and adds a permission once for every principal it matches, so a
      /// permission that matches two listed principals appears twice.
      /// </summary>
      private static List<PermissionInterop> ApplyPrincipalFilter(IEnumerable<PermissionInterop> permissionList,
         IEnumerable<VIAccountInterop> principal)
      {
         List<PermissionInterop> filteredPermissionList = new List<PermissionInterop>();
         foreach (PermissionInterop permission in permissionList)
         {
            foreach (VIAccountInterop principalTemp in principal)
            {
               if (CheckPermissionPrincipal(permission, principalTemp))
               {
                  filteredPermissionList.Add(permission);
               }
            }
         }
         return filteredPermissionList;
      }

      /// <summary>
      /// Re-reads the permissions set directly on the permission's entity, without inherited ones.
      /// It returns the first whose principal matches ignoring case and whose group flag is the
      /// same, or null if none matches.
      /// </summary>
      private PermissionInterop RefreshPermission(AuthorizationManager authorizationManager,
         PermissionInterop permission)
      {
         PermissionInterop updatedPermission = null;  // reference to update and return
         List<PermissionInterop> permissionList =
            GetPermission(authorizationManager, new[] {permission.EntityId}, false);
         foreach (PermissionInterop perm in permissionList)
         {
            if (perm.Principal.Equals(permission.Principal,
               StringComparison.OrdinalIgnoreCase) &&
               perm.IsGroup == permission.IsGroup)
            {
               updatedPermission = perm;
               break;
            }
         }
         return updatedPermission;
      }

      private void TryValidatePermissionEntityType(VIObjectInterop entity)
      {
         // Accepts inventory items, distributed switches, distributed port groups and datastore
         // clusters. Datastores are accepted only when IsApiVersionSupported(4, 0) is true. Any
         // other object fails with InvalidArgument naming its runtime type.
         if (!(entity is InventoryItemInterop) &&
            !(entity is DistributedSwitchInterop) &&
            !(entity is DistributedPortGroupInterop) &&
            !(entity is DatastoreClusterInterop) &&
            (!(entity is DatastoreInterop) || !_client.ConnectivityService.IsApiVersionSupported(4, 0)))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryService_TryValidatePermissionEntityType_InvalidEntityType",
               ErrorCategory.InvalidArgument,
               entity,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               entity.GetType().Name
               );
         }
      }

      #endregion Permission management

      #region HA management

      public EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VMHost[] GetHAPrimaryVMHost(EvteTo.VimAutomation.ViCore.Types.V1.Inventory.Cluster cluster)
      {
          // The cluster must be a ClusterInterop, or the cast throws. The stream of primary hosts
          // is fully collected into an array.
          return CommonUtil.CollectStreamToArray(GetClusterPrimaryHosts((ClusterInterop)cluster));
      }

      #endregion HA management

      #region InventoryItem management
      /// <summary>
      /// Returns the first entry of GetParentHierarchy whose type is typeName or one of
      /// additionalTypeNameList, loaded as T. It returns null when there is no hierarchy or no
      /// entry matches. The source item must be a VIObjectImpl for the cast.
      /// </summary>
      public T GetNearestParentOfType<T>(InventoryItemInterop sourceItem,
         string typeName, params string[] additionalTypeNameList)
         where T : class, InventoryItemInterop
      {
         // For example, typeName "Datacenter" with extras ["Folder"] gives ["Datacenter",
         // "Folder"]. The first parent of either type wins, so the order of this array does not
         // set any priority.
         string[] allTypeList = new string[(additionalTypeNameList.Length + 1)];
         allTypeList[0] = typeName;
         additionalTypeNameList.CopyTo(allTypeList, 1);

         T nearestParent = null;
         List<ManagedObjectReference> parentList =
            GetParentHierarchy((VIObjectImpl)sourceItem);
         if (parentList != null)
         {
            foreach (ManagedObjectReference parent in parentList)
            {
               if (Array.IndexOf(allTypeList, parent.Type) != -1)
               {
                  nearestParent = _client.MoService.GetMoById<T>(
                     InteropHelper.ConvertToStringId(parent));
                  break;
               }
            }
         }
         return nearestParent;
      }

      #endregion

      #region Vi Sdk object retrieval

      /// <summary>
      /// Builds a property-collector ObjectSpec that starts at startObject and includes it in the
      /// results, since Skip is false. The spec holds one TraversalSpec per type, and every one
      /// follows the same traversalPath.
      /// </summary>
      private static ObjectSpec CreateHierarchicalObjectSpec(
         ManagedObjectReference startObject, string[] typesToTraverse,
         string traversalPath, Dictionary<string, string[]> selectionSets)
      {
         ObjectSpec objectSpec = new ObjectSpec();
         objectSpec.Obj = startObject;
         objectSpec.Skip = false;
         objectSpec.SelectSet = new SelectionSpec[typesToTraverse.Length];
         for (int i = 0; i < typesToTraverse.Length; i++)
         {
            string type = typesToTraverse[i];
            TraversalSpec traversalSpec = new TraversalSpec();
            // Specs are named type + "TraversalSpec", which is the same form the SelectionSpec
            // references below use to point at them by name.
            traversalSpec.Name = type + "TraversalSpec";
            traversalSpec.Type = type;
            traversalSpec.Path = traversalPath;
            traversalSpec.Skip = false;
            // selectionSets must not be null. A type with no entry gets a null SelectSet, so the
            // traversal stops after that type.
            if (selectionSets.ContainsKey(typesToTraverse[i]))
            {
               string[] selectionSetNameList = selectionSets[type];
               traversalSpec.SelectSet = new SelectionSpec[selectionSetNameList.Length];
               for (int j = 0; j < selectionSetNameList.Length; j++)
               {
                  SelectionSpec selectTraversalSpec = new SelectionSpec();
                  // Each listed name must match a type in typesToTraverse for its reference to
                  // resolve. For example, types ["Folder", "Datacenter"] with {"Folder":
                  // ["Folder", "Datacenter"]} let FolderTraversalSpec recurse into itself and into
                  // DatacenterTraversalSpec.
                  selectTraversalSpec.Name = selectionSetNameList[j] + "TraversalSpec";
                  traversalSpec.SelectSet[j] = selectTraversalSpec;
               }
            }
            objectSpec.SelectSet[i] = traversalSpec;
         }
         return objectSpec;
      }

      #endregion
   }

}
