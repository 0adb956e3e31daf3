/*
 * Builds server property-collector queries that walk up the inventory tree from a host, resource
 * pool or VM to the datacenter, host list or cluster above it, and that turn an entity's chain of
 * parents into a separator-joined inventory path. Each query is assembled the same way: an
 * ObjectSpec names the start object, TraversalSpecs name the references to follow (some refer to
 * themselves by name to recurse), and a PropertySpec picks which object type and properties come
 * back. The rest of the file wraps the authorization manager. It refreshes its roleList,
 * description and privilegeList data before reading them, wraps the results in Role and Privilege
 * objects, filters them by name and id, and creates, updates or removes roles. Server failures
 * from these calls are rethrown through the client's error service under a per-method message key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using SdkPsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class InventoryServiceImpl : InventoryService
    {
        /// <summary>
        /// Returns the datacenter Managed Object for a VmHost.
        /// </summary>
        /// <param name="vmHost">The host to get the datacneter.</param>
        /// <returns>An array containing a single ObjectContent representing
        /// the datacenter's MO server object.</returns>
        internal ObjectContent[] GetDatacenterMoByVmHost(VMHostInterop vmHost)
        {
            // Folder recursive select set.
            var folderRecursionRef = new SelectionSpec {Name = "folderTraversalSpec"};

            // The folder spec recurses by name: its SelectSet holds a SelectionSpec whose Name
            // equals the spec's own Name, so Folder.parent is followed again and again until a
            // non-folder such as a Datacenter is reached; renaming either side breaks the
            // recursion.
            var fTspec = CreateFolderTraversalSpec();
            fTspec.SelectSet = new[] { folderRecursionRef };

            // Select the parent of the ComputeResource object.
            var compResSpec = new TraversalSpec
            {
                Type = "ComputeResource",
                Path = "parent",
                Skip = false,
                SelectSet = new[] { folderRecursionRef },
            };

            // Cluster Computer Resource to parent selection spec, or...
            var clusterResTospec = new TraversalSpec
            {
                Type = "HostSystem",
                Path = "parent",
                Skip = false,
                SelectSet = new[] { compResSpec, folderRecursionRef }
            };

            // Skip is true so the host itself is not reported. From the host, clusterResTospec
            // reaches its ComputeResource parent, compResSpec climbs to the host folder, and the
            // folder recursion reaches the datacenter. fTspec is also listed here so the name
            // referenced by folderRecursionRef is defined within this filter.
            var objSpec = new ObjectSpec()
            {
                Obj = InteropHelper.ConvertToMoRef(vmHost.Id),
                Skip = true,
                SelectSet = new[] { fTspec, clusterResTospec }
            };

            // Only objects of type Datacenter are reported, and only their name, so intermediate
            // folders and compute resources visited on the way up produce no results.
            var pSpec = new PropertySpec
            {
                All = false,
                PathSet = new[] { "name" },
                Type = "Datacenter",
            };

            var spec = new PropertyFilterSpec
            {
                ObjectSet = new[] { objSpec },
                PropSet = new[] { pSpec }
            };

            return _client.QueryService.RetrieveProperties(spec);
        }

        /// <summary>
        /// Retrieves the ESX host of the given cluster resource.
        /// </summary>
        /// <param name="pool">Cluster whose ESX host need to be fetched.</param>
        /// <returns>ObjectContent array containing host details.</returns>
        private ObjectContent[] GetVmHostByResourcePool(ResourcePoolInterop pool)
        {
            //To traverse up to parent ComputeResource entity
            var poolRecursionRef = new SelectionSpec { Name = "poolTraversalSpec" };

            // Self-referencing spec that climbs ResourcePool.parent through any depth of nested
            // pools. It stops at the first parent that is not a ResourcePool, which is the owning
            // ComputeResource.
            var poolRRespec = new TraversalSpec
            {
                Name = "poolTraversalSpec",
                Type = "ResourcePool",
                Path = "parent",
                Skip = false,
                SelectSet = new[] { poolRecursionRef }
            };

            // The pool itself is skipped; results come only from objects reached by the climb.
            var poolObject = new ObjectSpec()
            {
                Obj = InteropHelper.ConvertToMoRef(pool.Id),
                Skip = true,
                SelectSet = new[] { poolRRespec }
            };

            // The ComputeResource at the top of the pool chain is the one object that matches this
            // type, and its "host" property carries the references to its hosts.
            var poolProperty = new PropertySpec
            {
                All = false,
                PathSet = new[] { "host" },
                Type = "ComputeResource"
            };

            var poolPSpec = new PropertyFilterSpec
            {
                ObjectSet = new[] { poolObject },
                PropSet = new[] { poolProperty }
            };

            return _client.QueryService.RetrieveProperties(poolPSpec);
        }

        /// <summary>
        /// Retrieves the cluster of the given VM.
        /// </summary>
        /// <param name="vm">VM whose cluster need to be fetched.</param>
        /// <returns>ObjectContent array containing cluster details.</returns>
        public ObjectContent[] GetClusterByVm(VirtualMachineInterop vm)
        {
            // A single hop with no SelectSet: from the VM follow runtime.host to the HostSystem it
            // is currently registered on.
            var hostRecursionRef = new TraversalSpec
            {
                Type = "VirtualMachine",
                Path = "runtime.host",
                Skip = false,
            };

            var hostObject = new ObjectSpec()
            {
                Obj = InteropHelper.ConvertToMoRef(vm.Id),
                Skip = true,
                SelectSet = new[] { hostRecursionRef }
            };

            // The result is the host's ObjectContent with its "parent" property, not the cluster
            // object itself; callers read the cluster or ComputeResource reference from that
            // property value.
            var hostProperty = new PropertySpec
            {
                All = false,
                PathSet = new[] { "parent" },
                Type = "HostSystem",
            };

            var hostPSpec = new PropertyFilterSpec
            {
                ObjectSet = new[] { hostObject },
                PropSet = new[] { hostProperty }
            };
            return _client.QueryService.RetrieveProperties(hostPSpec);
        }

        /// <summary>
        /// Retrieves the datacenter of the given VM.
        /// </summary>
        /// <param name="vmId">VM whose datacenter need to be fetched.</param>
        /// <returns>ObjectContent array containing datacenter details.</returns>
        internal ObjectContent[] GetDatacenterByVm(string vmId)
        {
            // Folder recursive select set.
            var folderRecursionRef = new SelectionSpec { Name = "folderTraversalSpec" };

            // Same self-recursive folder spec as in the host lookup; here it is defined inside
            // vmParentFTSpec, and the vApp specs reach it through folderRecursionRef by name.
            var fTspec = CreateFolderTraversalSpec();
            fTspec.SelectSet = new[] { folderRecursionRef };

            // Collects the traversal entry points from the VM: the vApp route, when supported, and
            // the plain parent-folder route, which is always added.
            var selectionSpecs = new List<SelectionSpec>();

            // The vApp route is only built when the connected API is version 4.1 or later; on
            // older servers only the VM.parent folder route is queried.
            if (_client.ConnectivityService.IsApiVersionSupported(4, 1))
            {
                // We need to traverse all vApp->ParentVapp->ParentVMFolder
                // (parentFolder property is only reported for the top-level vApp) or
                // vApp->ParentVapp->ParentVapp->ParentVMFolder (nested vApps).
                var vAppToVAppRef = new SelectionSpec { Name = "vappToParentTSpec" };
                // These two by-name references must match the Name values of vmVAppFolderTSpec and
                // vmVAppTSpec below, or the vApp recursion resolves to nothing.
                var vAppToFolderRef = new SelectionSpec { Name = "vappToFolderTSpec" };

                // From a vApp follows parentFolder into the VM folder tree and then recurses up
                // the folders to the datacenter.
                var vmVAppFolderTSpec = new TraversalSpec
                {
                    Name = "vappToFolderTSpec",
                    Type = "VirtualApp",
                    Path = "parentFolder",
                    Skip = false,
                    SelectSet = new[] { folderRecursionRef },
                };

                // Recursion up the folder tree for vApps.
                var vmVAppTSpec = new TraversalSpec
                {
                    Name = "vappToParentTSpec",
                    Type = "VirtualApp",
                    Path = "parent",
                    Skip = false,
                    SelectSet = new[] { vAppToVAppRef, vAppToFolderRef },
                };

                // Entry step from the VM to its parentVApp; listing both vApp specs here defines
                // their names in the filter, so the by-name references inside vmVAppTSpec can find
                // them.
                var vmSpec = new TraversalSpec
                {
                    Type = "VirtualMachine",
                    Path = "parentVApp",
                    Skip = false,
                    SelectSet = new[] { vmVAppTSpec, vmVAppFolderTSpec },
                };

                selectionSpecs.Add(vmSpec);
            }

            // Recursion up the folder tree.
            var vmParentFTSpec = new TraversalSpec
            {
                Type = "VirtualMachine",
                Path = "parent",
                Skip = false,
                SelectSet = new SelectionSpec[] { fTspec },
            };

            // Skip is true so the VM is not reported; its SelectSet is filled once all routes are
            // collected.
            var objSpec = new ObjectSpec()
            {
                Obj = InteropHelper.ConvertToMoRef(vmId),
                Skip = true
            };

            // The folder route is added after the optional vApp route; both hang off the same
            // ObjectSpec, so whichever path reaches a Datacenter yields it.
            selectionSpecs.Add(vmParentFTSpec);
            objSpec.SelectSet = selectionSpecs.ToArray();

            var pSpec = new PropertySpec
            {
                All = false,
                PathSet = new[] { "name" },
                Type = "Datacenter",
            };

            var spec = new PropertyFilterSpec
            {
                ObjectSet = new[] { objSpec },
                PropSet = new[] { pSpec }
            };

            return _client.QueryService.RetrieveProperties(spec);
        }

        /// <summary>
        /// It creates a folder traversal specification.
        /// </summary>
        /// <returns>The folder traversal specification.</returns>
        private static TraversalSpec CreateFolderTraversalSpec()
        {
            // Returned without a SelectSet; callers set it to a SelectionSpec named
            // "folderTraversalSpec" to make it recurse, so this Name must stay in step with
            // theirs.
            return new TraversalSpec()
            {
                Name = "folderTraversalSpec",
                Type = "Folder",
                Path = "parent",
                Skip = false
            };
        }

        /// <summary>
        /// Gets the inventory path of an entity.
        /// </summary>
        /// <param name="item">Inventory item from which the path will be obtained</param>
        /// <returns>The complete inventory path of the item</returns>
        public string GetInventoryPath(InventoryItemInterop item)
        {
            return GetInventoryPath(item.Id);
        }

        /// <summary>
        /// Gets the inventory path of an entity.
        /// </summary>
        /// <param name="inventoryItemId">Id of the inventory item</param>
        /// <returns>The complete inventory path of the item</returns>
        internal string GetInventoryPath(string inventoryItemId)
        {
            // The separator follows the runtime platform: a backslash on Windows and a forward
            // slash on Unix-like systems.
            var dirSeparator = new string(Path.DirectorySeparatorChar, 1);

            // Name and parent are fetched for every managed entity in the chain: the name builds
            // the path, and the parent links each entry to the next one up.
            var propertSpec = new PropertySpec
            {
                PathSet = new[] { "name", "parent" },
                Type = nameof(ManagedEntity),
                All = false
            };

            // Recursive by name like the folder spec, but typed to ManagedEntity, so it climbs
            // every kind of parent (folders, datacenters, compute resources and so on) up to the
            // top.
            var traversalSpec = new TraversalSpec
            {
                Name = "ParentTraversalSpec",
                Path = "parent",
                Type = nameof(ManagedEntity),
                SelectSet = new SelectionSpec []
                {
                    new SelectionSpec
                    {
                        Name = "ParentTraversalSpec"
                    }
                }
            };

            // Skip is false here, unlike the other queries, because the item's own name is the
            // last segment of the path.
            var objectSpec = new ObjectSpec
            {
                Obj = InteropHelper.ConvertToMoRef(inventoryItemId),
                Skip = false,
                SelectSet = new SelectionSpec []
                {
                    traversalSpec
                }
            };

            var propertyFilterSpec = new PropertyFilterSpec
            {
                ObjectSet = new [] {objectSpec},
                PropSet = new [] {propertSpec}
            };

            var result = _client.QueryService.RetrieveProperties(propertyFilterSpec);
            // Keyed by each returned object's id so the walk below can hop from child to parent;
            // Add throws if two entries produce the same id.
            var pathItems = new Dictionary<string,InventoryPathItem>();

            foreach (var entry in result)
            {
                ManagedObjectReference parent = null;
                // If the server omits a property, name stays empty and parent stays null, so that
                // entry ends the walk.
                var name = string.Empty;
                foreach (var item in entry.PropSet)
                {
                    if (item.Name == "name")
                    {
                        name = (string) item.Val;
                    }
                    else if (item.Name == "parent")
                    {
                        parent = (ManagedObjectReference) item.Val;
                    }
                }
                var pathItem = new InventoryPathItem(
                    entry.Obj,
                    name,
                    _client,
                    InteropHelper.ConvertToStringId(parent));

                pathItems.Add(pathItem.Id, pathItem);
            }
            
            // Names are pushed from the item upward, so a stack gives them back root-first. For
            // example, item web01 in folder vm under DC1 under Datacenters pushes web01, vm, DC1,
            // Datacenters and joins to Datacenters\DC1\vm\web01\ on Windows.
            var names = new Stack<string>();
            var id = inventoryItemId;
            // The walk ends at the first item whose ParentId is null or empty. Any parent id
            // missing from pathItems throws KeyNotFoundException.
            do
            {
                names.Push(pathItems[id].Name);  
                id = pathItems[id].ParentId;
            } while (!string.IsNullOrEmpty(id));

            // A trailing separator is always appended after the last name.
            return string.Join(dirSeparator, names.ToArray()) + dirSeparator;
        }

        /// <summary>
        /// Maps each of the given types to its managed class information.
        /// </summary>
        private static Dictionary<Type, ManagedClassInfo> ConvertTypeListToTypeClassInfoMapping(
            IEnumerable<Type> typeList)
        {
            var typeToClassInfo = new Dictionary<Type, ManagedClassInfo>();
            foreach (var type in typeList)
            {
                var classInfo = MoServiceImpl.GetClassInfoForType(type);
                // The key is the Type reported by the class info, not the input type; two inputs
                // that map to the same Type make Add throw.
                typeToClassInfo.Add(classInfo.Type, classInfo);
            }

            return typeToClassInfo;
        }

        #region GetRole

        /// <summary>
        /// Retrieves the roles. If ids and names are null, all roles are returned.
        /// </summary>
        public RoleInterop[] GetRole(string[] name, string[] idFilter)
        {
            var authorizationManager = GetAuthorizationManager();

            try
            {
                // Refreshes the cached roleList on the manager's view before reading RoleList; any
                // failure is converted into a client error with the GetRole message key.
                authorizationManager.UpdateViewData(new[] { "roleList" });
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException(
                    "Client20_InventoryServiceImpl_GetRole_VIError",
                    e);
            }

            var roles = new List<RoleInterop>();
            foreach (var role in authorizationManager.RoleList)
            {
                // Each server role is wrapped in a RoleImpl that keeps the raw role object
                // alongside the copied fields.
                roles.Add(
                    new RoleImpl(
                        role.Name,
                        role.Info.Summary,
                        role.System,
                        role.Privilege,
                        role.RoleId,
                        _client,
                        role));
            }

            // A null name array means no name filter; otherwise only roles whose Name passes
            // FilterStream are kept.
            if (name != null)
            {
                roles = new List<RoleInterop>(
                    CommonUtil.FilterStream(roles, "Name", name, true));
            }

            // The id filter compares role.Id as a string for exact equality. It is applied after
            // the name filter, so both must match; a non-null but empty idFilter removes every
            // role.
            if (idFilter != null)
            {
                roles.RemoveAll(
                    role => !Array.Exists(
                                idFilter,
                                id => role.Id.ToString() == id));
            }

            return roles.ToArray();
        }

        #endregion

        #region GetPrivilege

        /// <summary>
        /// Returns privilege items, groups, or both, as chosen by the two flags, then narrows them
        /// by name and by id.
        /// </summary>
        public PrivilegeInterop[] GetPrivilege(
            bool collectGroups,
            bool collectItems,
            string[] name,
            string[] id)
        {
            var authorizationManager = GetAuthorizationManager();
            try
            {
                // Both the descriptions and the privilege list are refreshed together because
                // every item and group below takes its label and summary from Description.
                authorizationManager.UpdateViewData(
                    new[] { "description", "privilegeList" });
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException(
                    "Client20_InventoryServiceImpl_GetPrivilege_VIError",
                    e);
            }

            // Mapping between privilege key and privilege description.
            // There are some duplicate privilege keys in the Description.PrivilegeList so
            // BuildDictionary gets an exception while adding identical keys.
            // That's why a workaround is to check if the key already exists in the dictionary.
            // In this case the method returns only the first one to avoid the exception 
            // - "An item with the same key has already been added"

            Dictionary<string, ElementDescription> privilegeKeysToDescription =
                new Dictionary<string, ElementDescription>();

            // The first description seen for a key wins; later duplicates are ignored.
            foreach (var desc in authorizationManager.Description.Privilege)
            {
                if (!privilegeKeysToDescription.ContainsKey(desc.Key))
                {
                    privilegeKeysToDescription[desc.Key] = desc;
                }
            }

            var privileges = new List<PrivilegeInterop>();
            var privilegeGroupToListOfChildren = new Dictionary<string, List<string>>();
            foreach (var priv in authorizationManager.PrivilegeList)
            {
                // A privilege whose PrivId has no description entry makes the dictionary lookup
                // throw KeyNotFoundException.
                if (collectItems)
                {
                    privileges.Add(
                        new PrivilegeItemImpl(
                            privilegeKeysToDescription[priv.PrivId].Summary,
                            priv.PrivId,
                            privilegeKeysToDescription[priv.PrivId].Label,
                            priv.OnParent,
                            priv.PrivGroupName,
                            _client,
                            priv));
                }

                // The group-to-children map is built even when items are not collected, since
                // groups still need their child ids.
                if (!privilegeGroupToListOfChildren.ContainsKey(priv.PrivGroupName))
                {
                    privilegeGroupToListOfChildren[priv.PrivGroupName] =
                        new List<string>();
                }
                privilegeGroupToListOfChildren[priv.PrivGroupName].Add(
                    priv.PrivId);
            }

            if (collectGroups)
            {
                foreach (var group in authorizationManager.Description.PrivilegeGroup)
                {
                    // A group with no privileges in PrivilegeList gets null for its children, not
                    // an empty array.
                    privileges.Add(
                        new PrivilegeGroupImpl(
                            group.Summary,
                            group.Key,
                            group.Label,
                            privilegeGroupToListOfChildren.ContainsKey(group.Key)
                                ? privilegeGroupToListOfChildren[group.Key].ToArray()
                                : null,
                            _client,
                            group));
                }
            }

            if (name != null)
            {
                privileges = new List<PrivilegeInterop>(
                    CommonUtil.FilterStream(privileges, "Name", name, true));
            }

            // The id filter is skipped when IsEmpty reports the array as empty, unlike GetRole,
            // where an empty id array removes everything.
            if (!SdkCommonUtil.IsEmpty(id))
            {
                var idMatchers = SdkPsCommonUtil.CreateMatcher(id);
                var filtered = new List<PrivilegeInterop>();
                foreach (var priv in privileges)
                {
                    // An entry is kept when any matcher built from the id patterns matches either
                    // its Id or its Uid.
                    if (SdkPsCommonUtil.MatchAny(idMatchers, priv.Id)
                        || SdkPsCommonUtil.MatchAny(idMatchers, priv.Uid))
                    {
                        filtered.Add(priv);
                    }
                }

                // The filtered results replace the list's contents in place rather than the list
                // being reassigned.
                privileges.Clear();
                privileges.AddRange(filtered);
            }

            return privileges.ToArray();
        }

        public PrivilegeInterop[] GetPrivilege(
            PrivilegeGroupInterop group,
            string[] name,
            string[] id)
        {
            // Only items are requested, with no groups, so each entry can be cast to
            // PrivilegeItemInterop below.
            var allPrivileges = GetPrivilege(false, true, null, null);

            var groupPrivilegeList = new List<PrivilegeInterop>();
            foreach (var currItem in allPrivileges)
            {
                var privilege = (PrivilegeItemInterop)currItem;
                // Includes privileges of the group and of its dotted subgroups: for group id A,
                // parent groups A and A.B match, but AB does not.
                if (privilege.ParentGroupId == group.Id
                    || privilege.ParentGroupId.StartsWith(string.Format("{0}.", @group.Id)))
                {
                    groupPrivilegeList.Add(privilege);
                }
            }


            if (name != null)
            {
                groupPrivilegeList = new List<PrivilegeInterop>(
                    CommonUtil.FilterStream(groupPrivilegeList, "Name", name, true));
            }

            // Here the Id filter goes through FilterStream with false as its last argument, not
            // through the matchers of the flag-based overload.
            if (id != null)
            {
                groupPrivilegeList = new List<PrivilegeInterop>(
                    CommonUtil.FilterStream(groupPrivilegeList, "Id", id, false));
            }

            return groupPrivilegeList.ToArray();
        }

        public PrivilegeInterop[] GetPrivilege(
            RoleInterop role,
            string[] name,
            string[] id)
        {
            // The role is looked up again by Id in a freshly read list, so a role removed on the
            // server is caught even if the caller still holds it.
            var allRoles = GetRole(null, null);

            // Find the corresponding role.
            var currentRole = Array.Find(
                allRoles,
                obj => (obj).Id == role.Id);

            if (currentRole == null)
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_InventortServiceImpl_GetPrivilege_ByRole_RoleDoesNotExist",
                    ErrorCategory.ObjectNotFound,
                    role,
                    null,
                    typeof(VimException),
                    ResourceHelper.ResourceService,
                    _client.ConnectionId,
                    role.Name);
            }

            // Items only, as in the group overload; a privilege is kept when its Id appears in the
            // role's PrivilegeList.
            var allPrivileges = GetPrivilege(false, true, null, null);
            var rolePrivilegeList = new List<PrivilegeInterop>();
            var privileges = new List<string>(currentRole.PrivilegeList);

            foreach (var currItem in allPrivileges)
            {
                var privilege = (PrivilegeItemInterop)currItem;
                if (privileges.Contains(privilege.Id))
                {
                    rolePrivilegeList.Add(privilege);
                }
            }

            if (name != null)
            {
                rolePrivilegeList = new List<PrivilegeInterop>(
                    CommonUtil.FilterStream(rolePrivilegeList, "Name", name, true));
            }

            if (id != null)
            {
                rolePrivilegeList = new List<PrivilegeInterop>(
                    CommonUtil.FilterStream(rolePrivilegeList, "Id", id, false));
            }

            return rolePrivilegeList.ToArray();
        }

        #endregion GetPrivilege

        #region Role operations

        /// <summary>
        /// Creates new role
        /// </summary>
        /// <param name="name">Role name</param>
        /// <param name="privilegeList">Privilege list</param>
        /// <returns>Created role</returns>
        /// <remarks>The method does not check for null values.
        /// The cmdlets are responsible to make sure the parameters are not null.
        /// </remarks>
        public RoleInterop NewRole(string name, IList<PrivilegeInterop> privilegeList)
        {
            // The name check runs before any server call, with no role id to exclude since the
            // role does not exist yet.
            TryValidateUniqueRoleName(name, null);

            var authorizationManager = GetAuthorizationManager();
            var privileges = GetPrivilegeIdList(privilegeList);

            int roleId;
            try
            {
                // The server returns the new role's id, which is then used to read back the stored
                // role.
                roleId = authorizationManager.AddAuthorizationRole(name, privileges);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException(
                    "Client20_InventoryServiceImpl_NewRole_VIError",
                    e);
            }

            // The role is re-read rather than built locally, so the returned object reflects what
            // the server stored.
            return GetRoleById(roleId);
        }

        /// <summary>
        /// Updates a role
        /// </summary>
        /// <param name="role">Role which we want to update.</param>
        /// <param name="name">New role name</param>
        /// <param name="addPrivilege">Array with privileges which should be added to the role.</param>
        /// <param name="removePrivilege">Array with privileges which should be removed from role.</param>
        /// <returns>Updated Role</returns>
        /// <remarks>The method does not check for null values.
        /// The cmdlets are responsible to make sure the parameters are not null.
        /// </remarks>
        public RoleInterop SetRole(
            RoleInterop role,
            string name,
            IList<PrivilegeInterop> addPrivilege,
            IList<PrivilegeInterop> removePrivilege )
        {
            TryValidateUniqueRoleName(name, role.Id);

            var authorizationManager = GetAuthorizationManager();
            // The current privileges are taken from the server's copy of the role, not from the
            // role object the caller passed in.
            var currentRole = GetRoleById(role.Id);

            // Only one list is applied: when addPrivilege is non-null, removePrivilege is ignored
            // even if it is also given.
            string [] privileges = GetPrivilegeIdList(
                addPrivilege ?? removePrivilege);
            var roleList = new List<string>();
            roleList.AddRange(currentRole.PrivilegeList);

            if (addPrivilege != null)
            {
                roleList.AddRange(privileges);
            }
            else if (removePrivilege != null)
            {
                // List.Remove drops only the first occurrence of each id; ids the role does not
                // have are ignored.
                foreach(var id in privileges)
                    roleList.Remove(id);
            }

            try
            {
                // A null name keeps the role's current name; the full privilege list is sent,
                // replacing the old one.
                authorizationManager.UpdateAuthorizationRole(
                    role.Id,
                    name ?? currentRole.Name,
                    roleList.ToArray());
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException(
                    "Client20_InventoryServiceImpl_SetRole_VIError",
                    e);
            }

            return GetRoleById(role.Id);
        }

        /// <summary>
        /// Removes a role
        /// </summary>
        /// <param name="role">The Role which we want to delete</param>
        /// <param name="force">Flag which determine if we should remove all permissions which uses that role</param>
        public void RemoveRole(RoleInterop role, bool force)
        {
            var authorizationManager = GetAuthorizationManager();

            try
            {
                // The server flag is the inverse of force. With force true, false is passed, so
                // the server is not told to fail when the role is still used by permissions.
                authorizationManager.RemoveAuthorizationRole(role.Id, !force);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException(
                    "Client20_InventoryServiceImpl_RemoveRole_VIError",
                    e);
            }
        }

        #endregion Role operations

        #region GetPermission

        public List<PermissionInterop> GetPermission(
            IList<VIObjectInterop> entity,
            IEnumerable<VIAccountInterop> principal)
        {
            var authorizationManager = GetAuthorizationManager();
            // Left null when no entities are given and passed on as null; if every entity fails
            // validation, an empty list is passed instead.
            List<string> entityIds = null;

            // Get the entity ids
            if (entity != null)
            {
                entityIds = new List<string>();
                foreach (var currEntity in entity)
                {
                    // An entity of a type that cannot carry permissions is reported through the
                    // error service and skipped, so the remaining entities are still queried.
                    try
                    {
                        TryValidatePermissionEntityType(currEntity);
                        entityIds.Add(currEntity.Id);
                    }
                    catch (VimException vException)
                    {
                        // Process the error and continue
                        // with the remaining elements
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(
                            vException);
                    }
                }
            }

            var results = GetPermission(authorizationManager, entityIds, true);

            // now let's filter out the permissions
            if (principal != null)
            {
                // The principal filter runs after the server query, over the permissions already
                // returned.
                results = ApplyPrincipalFilter(results, principal);
            }

            return results;
        }

        #endregion GetPermission

    }
}
