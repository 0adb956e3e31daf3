/*
 * Resolves inventory objects for the service. It finds an object's ancestors with one
 * property-collector query, fetches objects of a fixed type set or a single generic type through a
 * shared GetInventory overload, streams hosts by id or by tag, filters folders by type, and
 * compares permissions and principals by account name. When the server supports API 4.0,
 * VirtualApp joins both the parent traversal and the type list. The public methods are iterators,
 * so connection checks and queries run only when the caller starts enumerating.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public partial class InventoryServiceImpl : InventoryService
    {
        #region  [ Folder - Datacenter - Service ]

        /// <summary>
        /// Builds a traversal from obj.MoRef that follows "parent" through the listed types, then
        /// reads "parent" from every object reached. The list keeps the first "parent" value of
        /// each returned object, in the server's result order, and is empty when nothing is
        /// returned.
        /// </summary>
        private List<ManagedObjectReference> GetParentHierarchy(VIObjectImpl obj)
        {
            var parentHierarchy = new List<ManagedObjectReference>();

            // Create the parent property path.
            var parentPropertySpec = new PropertySpec();
            parentPropertySpec.All = false;
            parentPropertySpec.PathSet = new[] {"parent"};
            // IMPORTANT: Using "ManagedEntity" as the value of the Type property of the PropertySpec
            // ensures that we will navigate the 'parent' Property 
            // for all the different types of MORefs present in the HierarchyObjectSpec's selectionSet.
            parentPropertySpec.Type = "ManagedEntity";

            // Create the type list.
            string[] types;

            // VirtualApp is traversed only from API 4.0 on, and the selection map below adds its
            // entry under the same check.
            if (_client.ConnectivityService.IsApiVersionSupported(4, 0))
            {
                types = new string[]
                {
                    "ResourcePool",
                    "VirtualApp",
                    "ComputeResource",
                    "Datacenter",
                    "HostSystem",
                    "Folder",
                    "VirtualMachine"
                };
            }
            else
            {
                types = new string[]
                {
                    "ResourcePool",
                    "ComputeResource",
                    "Datacenter",
                    "HostSystem",
                    "Folder",
                    "VirtualMachine"
                };
            }

            // Keyed by the name of each traversed type; each value lists the selection path names
            // that CreateHierarchicalObjectSpec receives for objects of that type. For example,
            // the VirtualMachine paths continue through ResourcePool and HostSystem.
            var selectionPaths = new Dictionary<string, string[]>();
            selectionPaths["ResourcePool"] = new[]
            {"ResourcePool", "ComputeResource"};
            if (_client.ConnectivityService.IsApiVersionSupported(4, 0))
            {
                selectionPaths["VirtualApp"] = new[]
                {"VirtualApp", "ResourcePool", "ComputeResource"};
            }
            selectionPaths["ComputeResource"] = new[]
            {"Folder", "Datacenter"};
            selectionPaths["Datacenter"] = new[] {"Folder"};
            selectionPaths["HostSystem"] = new[] {"ComputeResource"};
            selectionPaths["Folder"] = new[] {"Datacenter", "Folder"};
            selectionPaths["VirtualMachine"] = new[]
            {"ResourcePool", "HostSystem"};

            var obSpec = CreateHierarchicalObjectSpec(obj.MoRef, types, "parent", selectionPaths);

            // Create PropertyFilterSpec using the PropertySpec and ObjectPec created above.
            var pfSpec = new PropertyFilterSpec();
            pfSpec.ObjectSet = new[] {obSpec};
            pfSpec.PropSet = new[] {parentPropertySpec};

            // Retrieve the properties.
            var ocs = _client.QueryService.RetrieveProperties(new[] {pfSpec});
            if (ocs != null)
            {
                foreach (ObjectContent oc in ocs)
                {
                    if (oc.PropSet != null)
                    {
                        foreach (DynamicProperty dp in oc.PropSet)
                        {
                            // The loop stops at the first property named "parent", so each object
                            // adds at most one reference.
                            if (dp.Name == "parent")
                            {
                                // This cast throws InvalidCastException if Val holds anything
                                // other than a ManagedObjectReference.
                                parentHierarchy.Add((ManagedObjectReference) dp.Val);
                                break;
                            }
                        }
                    }
                }
            }

            return parentHierarchy;
        }

        /// <summary>
        /// Because this is an iterator, the connection check below runs on the first MoveNext, not
        /// when the method is called.
        /// </summary>
        public IEnumerable<VIObjectInterop> GetInventory(string[] idList, string[] nameList,
            List<VIContainerInterop> containerList, bool recurse)
        {
            _client.ConnectivityService.TryVerifyIsConnected();

            // Hosts, resource pools, VMs, datacenters, clusters, folders and templates are always
            // queried together in one call to the type-list overload.
            var typeList = new List<Type>();
            typeList.Add(VMHostImpl.ClassInfo.Type);
            typeList.Add(ResourcePoolImpl.ClassInfo.Type);
            typeList.Add(VirtualMachineImpl.ClassInfo.Type);
            typeList.Add(DatacenterImpl.ClassInfo.Type);
            typeList.Add(ClusterImpl.ClassInfo.Type);
            typeList.Add(FolderImpl.ClassInfo.Type);
            typeList.Add(TemplateImpl.ClassInfo.Type);

            if (_client.ConnectivityService.IsApiVersionSupported(4, 0))
            {
                typeList.Add(VAppImpl.ClassInfo.Type);
            }

            foreach (var inventory in GetInventory(typeList, idList, nameList, containerList, recurse))
            {
                yield return inventory;
            }
        }

        #endregion

        #region Public methods

        #region Inventory - Get

        /// <summary>
        /// Queries only typeof(T). The foreach cast throws InvalidCastException if the overload
        /// yields any object that is not a T.
        /// </summary>
        public IEnumerable<T> GetInventory<T>(string[] idList, string[] nameList, List<VIContainerInterop> containerList,
            bool recurse) where T : class, VIObjectInterop
        {
            var inventories = GetInventory(new Type[] {typeof (T)}, idList, nameList, containerList, recurse);

            if (inventories != null)
            {
                foreach (T t in inventories)
                {
                    yield return t;
                }
            }
        }

        #endregion

        #region Virtual Machine Middleware

        /// <summary>
        /// When CommonUtil.IsEmpty reports the id list as empty, nothing is queried and the
        /// sequence is empty.
        /// </summary>
        public IEnumerable<VMHostInterop> GetVMHostStream(IList<string> idList)
        {
            if (!CommonUtil.IsEmpty(idList))
            {
                // Mapping only the host type to its ClassInfo limits collection to host objects.
                var typeList = new Dictionary<Type, ManagedClassInfo>();
                typeList.Add(VMHostImpl.ClassInfo.Type, VMHostImpl.ClassInfo);

                var vmHostList = _client.QueryService.CollectListByObjectFullId(idList, typeList);

                if (vmHostList != null)
                {
                    foreach (VMHostInterop vmHost in vmHostList)
                    {
                        yield return vmHost;
                    }
                }
            }
        }

        /// <summary>
        /// Yields hosts, not VMs. TaggingService returns batches of ids, empty batches are skipped,
        /// and each remaining batch becomes one GetVMHostStream query, so results arrive batch by
        /// batch.
        /// </summary>
        public IEnumerable<VMHostInterop> GetVMByVMHostAndTag(IList<VIObjectInterop> containerList,
            IList<TagInterop> tagList)
        {
            foreach (var vmIdList in TaggingService.GetVMHostIdListByParentAndTag(containerList, tagList))
            {
                if (!CommonUtil.IsEmpty(vmIdList))
                {
                    foreach (var vm in GetVMHostStream(vmIdList))
                    {
                        yield return vm;
                    }
                }
            }
        }

        #endregion

        #region Folder - Management

        /// <summary>
        /// ContainerGetter runs the search over the containers, passed as a list of
        /// VIObjectInterop. The type filter is then applied while the results are streamed.
        /// </summary>
        public IEnumerable<FolderInterop> GetFolder(string[] id, string[] name,
            List<VIContainerInterop> containers, bool recurse, FolderType[] folderTypeFilter)
        {
            _client.ConnectivityService.TryVerifyIsConnected();

            var typeList = new Dictionary<Type, ManagedClassInfo>();
            typeList.Add(FolderImpl.ClassInfo.Type, FolderImpl.ClassInfo);

            var folders =
                new ContainerGetter<FolderInterop>().Get(_client, CommonUtil.UpcastList<VIContainerInterop, VIObjectInterop>(containers),
                    recurse, id, name, typeList);

            // A null filter keeps every folder. A non-null but empty array rejects every folder,
            // because Contains is false for all of them.
            var supportedFolderTypes = new List<FolderType>();
            if (folderTypeFilter != null)
            {
                supportedFolderTypes.AddRange(folderTypeFilter);
            }

            foreach (FolderInterop folder in folders)
            {
                // The null check has to come first: supportedFolderTypes is also empty when the
                // filter is null, and without the check every folder would be dropped.
                if (folderTypeFilter != null && !supportedFolderTypes.Contains(folder.Type))
                    continue;

                yield return folder;
            }
        }

        #endregion

        #endregion


        #region PermissionManagement

        #region AuthorizationManagerImpl

        /// <summary>
        /// Returns the entries of newPermissions that Contains does not find in oldPermissions.
        /// This relies on PermissionInterop equality, and permissions that were only removed are
        /// not reported.
        /// </summary>
        private List<PermissionInterop> FindChangedPermissions(
            List<PermissionInterop> oldPermissions, List<PermissionInterop> newPermissions)
        {
            List<PermissionInterop> changedPermissions = new List<PermissionInterop>();
            foreach (PermissionInterop newPermission in newPermissions)
            {
                if (!oldPermissions.Contains(newPermission))
                {
                    changedPermissions.Add(newPermission);
                }
            }
            return changedPermissions;
        }

        /// <summary>
        /// Matching proceeds in stages. The group or user kind must agree first. Then the full
        /// names are compared case-insensitively. Last, only the account parts are compared after
        /// normalization.
        /// </summary>
        private static bool CheckPermissionPrincipal(PermissionInterop permission,
            VIAccountInterop principal)
        {
            var result = false;
            // A group principal can only match a group permission, and a user principal only a
            // user permission, even if the names are identical.
            var isGroup = principal is VIGroupAccountInterop;
            if (permission.IsGroup != isGroup)
            {
                result = false;
            }
            else if (permission.Principal.Equals(principal.Name, StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            else
            {
                string permissionAccount = ExtractPrincipalAccount(permission.Principal);
                string principalAccount = ExtractPrincipalAccount(principal.Name);

                // Replace non-alphabetical characters with space
                var r = new Regex(@"\W+");
                permissionAccount = r.Replace(permissionAccount, " ");
                principalAccount = r.Replace(principalAccount, " ");

                result = permissionAccount.Equals(principalAccount, StringComparison.OrdinalIgnoreCase);
            }
            return result;
        }

        /// <summary>
        /// Takes the part after a backslash, else the part before an "@", else returns the string
        /// unchanged. The backslash form wins when both separators appear.
        /// </summary>
        private static string ExtractPrincipalAccount(string principal)
        {
            string result = principal;
            if (principal.IndexOf("\\") != -1)
            {
                // Only the second segment is used, so "A\B\C" yields "B".
                result = principal.Split('\\')[1];
            }
            else if (principal.IndexOf("@") != -1)
            {
                result = principal.Split('@')[0];
            }
            return result;
        }

        #endregion

        #endregion
    }
}
