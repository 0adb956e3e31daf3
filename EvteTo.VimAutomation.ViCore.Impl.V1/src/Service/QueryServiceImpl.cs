/*
 * Builds property collector filter specs and turns their results into module objects. Inventory
 * queries start at the given containers, or at the root folder when none are given, and follow the
 * traversal steps in s_steps. CollectList and CollectListByObjectFullId send specs through
 * RetrieveProperties and hand the ObjectContent results to CreateObjects. CreateObjects picks a
 * class info for each result, applies the id and name filters, and calls MoService.CreateMo with
 * the object's custom field values. A two-phase path first reads only names with
 * RetrievePartialObjectsForFiltering, then reads full data by id for the names that match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.ComputeResource;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Property queries against the property collector of a client, and the inventory walks that
   /// turn their results into the objects of the module.
   /// </summary>
   public class QueryServiceImpl : QueryService
   {
      /// <summary>
      /// The steps from a container to the objects in it: type, path, and whether the step leads
      /// through a hidden container whose children count as children of the container.
      /// </summary>
      private static readonly string[][] s_steps =
      {
         new[] { "Folder", "childEntity", "" },
         new[] { "Datacenter", "vmFolder", "hidden" },
         new[] { "Datacenter", "hostFolder", "hidden" },
         new[] { "Datacenter", "datastoreFolder", "hidden" },
         new[] { "Datacenter", "networkFolder", "hidden" },
         new[] { "ComputeResource", "host", "" },
         new[] { "ComputeResource", "resourcePool", "hidden" },
         new[] { "ResourcePool", "resourcePool", "" },
         new[] { "ResourcePool", "vm", "" },
         new[] { "HostSystem", "vm", "" },
         new[] { "Datastore", "vm", "" }
      };

      /// <summary>
      /// Supplies the connection, the supported API version, MoService and the error service that
      /// every query uses.
      /// </summary>
      private readonly VimClient _client;

      public QueryServiceImpl(VimClient client)
      {
         _client = client;
      }

      #region Static helpers

      /// <summary>
      /// A filter spec that reads the given properties of the objects of each type found under the
      /// start objects (not the start objects themselves): all levels with recurse, else the
      /// children only.
      /// </summary>
      internal static PropertyFilterSpec CreateInventorySpec(IEnumerable<ManagedObjectReference> startList, bool recurse, Dictionary<string, string[]> properties)
      {
         // Each traversal is named Type.path; those names are how one traversal's SelectSet points
         // back to others.
         SelectionSpec[] selectSet;
         if (recurse)
         {
            // With recurse, every traversal lists all the others by name. The collector can then
            // take any step from any object it reaches and continue down every level.
            SelectionSpec[] all = s_steps.Select(s => new SelectionSpec { Name = s[0] + "." + s[1] }).ToArray();
            selectSet = s_steps.Select(s => (SelectionSpec)new TraversalSpec { Name = s[0] + "." + s[1], Type = s[0], Path = s[1], Skip = false, SelectSet = all }).ToArray();
         }
         else
         {
            // Without recurse, a step into a hidden container goes one step further through it so
            // its contents count as direct children. For example, from a cluster,
            // ComputeResource.resourcePool reaches the root pool, and hidden.resourcePool and
            // hidden.vm reach its child pools and machines. These traversals have their own names
            // and no SelectSet, so they stop there.
            SelectionSpec[] throughHidden = { new TraversalSpec { Name = "hidden.childEntity", Type = "Folder", Path = "childEntity", Skip = false },
               new TraversalSpec { Name = "hidden.resourcePool", Type = "ResourcePool", Path = "resourcePool", Skip = false },
               new TraversalSpec { Name = "hidden.vm", Type = "ResourcePool", Path = "vm", Skip = false } };
            selectSet = s_steps.Select(s => (SelectionSpec)new TraversalSpec { Name = s[0] + "." + s[1], Type = s[0], Path = s[1], Skip = false, SelectSet = s[2] == "hidden" ? throughHidden : null }).ToArray();
         }
         // Start objects get Skip = true, so they are not reported themselves; a caller that wants
         // the start object too sets ObjectSet[0].Skip afterwards. Each dictionary entry becomes
         // one PropertySpec, so only those types and paths are returned.
         return new PropertyFilterSpec
         {
            ObjectSet = startList.Select(o => new ObjectSpec { Obj = o, Skip = true, SelectSet = selectSet }).ToArray(),
            PropSet = properties.Select(p => new PropertySpec { Type = p.Key, All = false, PathSet = p.Value }).ToArray()
         };
      }

      /// <summary>
      /// The custom fields of an object: the name of every definition that applies to the type of
      /// the object, with the value the object has for it (empty when none).
      /// </summary>
      public static Dictionary<string, string> GetItemCustomFields(IEnumerable<CustomFieldDefinition> definitionList, ObjectContent content)
      {
         // A missing customValue property or a null value yields no values, so every applicable
         // field then maps to an empty string.
         DynamicProperty property = (content.PropSet ?? new DynamicProperty[0]).FirstOrDefault(p => p.Name == "customValue");
         var values = property == null ? new CustomFieldValue[0] : (CustomFieldValue[])property.Val ?? new CustomFieldValue[0];
         var result = new Dictionary<string, string>();
         foreach (CustomFieldDefinition definition in definitionList ?? new CustomFieldDefinition[0])
         {
            // A definition with no type applies to every object. Otherwise the object's view type
            // must be the definition's view type or derive from it, so a definition for a base
            // type also applies to objects of its subtypes.
            if (string.IsNullOrEmpty(definition.MoType) || ViewBase.GetViewType(definition.MoType).IsAssignableFrom(ViewBase.GetViewType(content.Obj.Type)))
            {
               // Only string values count; a value of another kind for the key is treated as no
               // value.
               var value = values.OfType<CustomFieldStringValue>().FirstOrDefault(v => v.Key == definition.Key);
               // When two applicable definitions share a name, the later one overwrites the
               // earlier.
               result[definition.Name] = value == null ? string.Empty : value.Value;
            }
         }
         return result;
      }

      /// <summary>
      /// Reads the root resource pool of the compute resource a host belongs to.
      /// </summary>
      public static PropertyFilterSpec SetupSystemResourcePoolRetrievalSpec(string hostId)
      {
         // The host itself is skipped. The single traversal follows its parent, and the property
         // spec reads resourcePool only from a parent of type ComputeResource.
         return new PropertyFilterSpec
         {
            ObjectSet = new[]
            {
               new ObjectSpec
               {
                  Obj = InteropHelper.ConvertToMoRef(hostId), Skip = true,
                  SelectSet = new SelectionSpec[] { new TraversalSpec { Name = "hostToParent", Type = "HostSystem", Path = "parent", Skip = false } }
               }
            },
            PropSet = new[] { new PropertySpec { Type = "ComputeResource", All = false, PathSet = new[] { "resourcePool" } } }
         };
      }

      #endregion

      #region QueryService

      public PropertyFilterSpec CreateDatastoreClusterIdNamePropertyFilterSpec(params VIObjectInterop[] relatedObject)
      {
         // Reads the names of datastore clusters at every level under the related objects, or
         // under the root folder when none are given.
         return CreateInventorySpec(GetStartList(relatedObject), true, new Dictionary<string, string[]> { { "StoragePod", new[] { "name" } } });
      }

      /// <summary>
      /// Reads a virtual machine and the HA and DRS settings of the cluster it runs in.
      /// </summary>
      public PropertyFilterSpec GetVmTSpec(ManagedObjectReference vmMoRef)
      {
         // First() throws when no class info maps VirtualMachine to VirtualMachineInterop.
         ManagedClassInfo vmInfo = MoServiceImpl.GetClassInfoForTypeName("VirtualMachine", typeof(VirtualMachineInterop)).First();
         return new PropertyFilterSpec
         {
            ObjectSet = new[]
            {
               new ObjectSpec
               {
                  // The machine is reported itself. The traversal passes through its resource pool
                  // without reporting it, then on to the pool's owner, which yields properties
                  // only when it is a ClusterComputeResource, the one other type in PropSet.
                  Obj = vmMoRef, Skip = false,
                  SelectSet = new SelectionSpec[]
                  {
                     new TraversalSpec
                     {
                        Name = "vmToPool", Type = "VirtualMachine", Path = "resourcePool", Skip = true,
                        SelectSet = new SelectionSpec[] { new TraversalSpec { Name = "poolToOwner", Type = "ResourcePool", Path = "owner", Skip = false } }
                     }
                  }
               }
            },
            PropSet = new[]
            {
               new PropertySpec { Type = "VirtualMachine", All = false, PathSet = GetPaths(vmInfo) },
               new PropertySpec { Type = "ClusterComputeResource", All = false, PathSet = new[] { "configuration.dasVmConfig", "configuration.drsVmConfig" } }
            }
         };
      }

      public IEnumerable<ObjectContent> RetrieveContent(Dictionary<string, Dictionary<string, ApiVersion>> properties, List<VIObjectInterop> locationList, bool noRecursion, bool includeTemplates)
      {
         ApiVersion serverVersion = _client.ConnectivityService.ApiVersionSupported;
         // A class info is built only to filter each type's property list down to the connected
         // server's API version. When templates are excluded, config.template is added to the
         // machine paths so that IsTemplate can read it.
         var paths = properties.ToDictionary(p => p.Key, p => new ManagedClassInfo(p.Key, null, null, p.Value).GetPropertiesByApiVersion(serverVersion)
            .Concat(p.Key == "VirtualMachine" && !includeTemplates ? new[] { "config.template" } : new string[0]).ToArray());
         // noRecursion false walks all levels; true returns only direct children, reaching through
         // hidden containers.
         IEnumerable<ObjectContent> result = RetrieveProperties(CreateInventorySpec(GetStartList(locationList), !noRecursion, paths)) ?? new ObjectContent[0];
         // Templates are removed on the client after the read, not by the server query.
         return includeTemplates ? result : result.Where(c => !IsTemplate(c));
      }

      /// <summary>
      /// Always recurses and keeps templates.
      /// </summary>
      public IEnumerable<ObjectContent> RetrieveContent(string typeName, Dictionary<string, ApiVersion> properties, List<VIObjectInterop> locationList)
      {
         return RetrieveContent(new Dictionary<string, Dictionary<string, ApiVersion>> { { typeName, properties } }, locationList, false, true);
      }

      public ObjectContent[] RetrieveProperties(params PropertyFilterSpec[] specSet)
      {
         // A property collector wrapper is made for each call from the current connection's
         // service content.
         EvteTo.Vim.VimClient view = _client.ConnectivityService.ViNetClient;
         return new PropertyCollector(view, view.ServiceContent.PropertyCollector).RetrieveProperties(specSet);
      }

      public IEnumerable<ObjectContent> RetrievePropertiesStream(params PropertyFilterSpec[] specSet)
      {
         // Runs the query right away and returns the whole result; only a null result becomes an
         // empty sequence.
         return RetrieveProperties(specSet) ?? new ObjectContent[0];
      }

      #endregion

      #region Object lists

      /// <summary>
      /// The objects of the given kinds under the containers (the whole inventory when there are
      /// none) whose ids and names match the filters (wildcards allowed; null: no filter).
      /// </summary>
      public IEnumerable<VIObjectInterop> CollectList(Dictionary<Type, ManagedClassInfo> typeMapping, IList<VIObjectInterop> containerList, bool recurse, ICollection<string> idList, ICollection<string> nameList)
      {
         bool noContainer = containerList == null || containerList.Count == 0;
         // With no containers the walk starts at the root folder and always recurses, whatever
         // recurse is.
         PropertyFilterSpec spec = CreateInventorySpec(GetStartList(containerList), recurse || noContainer, GetPathsByType(typeMapping));
         // the whole inventory includes its root folder
         spec.ObjectSet[0].Skip = !noContainer;
         ObjectContent[] contents = RetrieveProperties(spec);
         // Id and name filtering happens on the client, after the whole result has been read.
         return CreateObjects(contents, typeMapping, idList, nameList);
      }

      /// <summary>
      /// The objects with the given ids; ids of objects that no longer exist give nothing.
      /// </summary>
      public IEnumerable<VIObjectInterop> CollectListByObjectFullId(IEnumerable<string> idList, Dictionary<Type, ManagedClassInfo> typeMapping)
      {
         var contents = new List<ObjectContent>();
         Dictionary<string, string[]> paths = GetPathsByType(typeMapping);
         // Each id gets its own request, so an id of a deleted object fails alone and the other
         // ids are still read.
         foreach (string id in idList)
         {
            var spec = new PropertyFilterSpec
            {
               ObjectSet = new[] { new ObjectSpec { Obj = InteropHelper.ConvertToMoRef(MoServiceImpl.ToId(id)), Skip = false } },
               PropSet = paths.Select(p => new PropertySpec { Type = p.Key, All = false, PathSet = p.Value }).ToArray()
            };
            try
            {
               contents.AddRange(RetrieveProperties(spec) ?? new ObjectContent[0]);
            }
            catch (VimException ex)
            {
               // ManagedObjectNotFound is swallowed so that vanished objects just drop out. Any
               // other server fault is converted and thrown, which ends the whole call.
               if (!(ex.MethodFault is ManagedObjectNotFound))
               {
                  throw _client.ErrorService.ConvertRawServerException("Client20_QueryServiceImpl_CollectListByObjectFullId_ViError", ex);
               }
            }
         }
         // No id or name filter is applied, because the ids have already chosen the objects.
         return CreateObjects(contents, typeMapping, null, null);
      }

      /// <summary>
      /// The objects of the given kinds with only their names read, for filtering before the full
      /// data is read with <see cref="RetrieveAllDataForPartialObjects"/>.
      /// </summary>
      public IEnumerable<PartialObject> RetrievePartialObjectsForFiltering(Dictionary<Type, ManagedClassInfo> typeMapping, List<VIObjectInterop> containerList, bool recurse)
      {
         // Reads only name and config.template for each server type; config.template lets
         // FindClassInfo tell templates from machines.
         var paths = typeMapping.Values.Select(c => c.TypeName).Distinct().ToDictionary(t => t, t => new[] { "name", "config.template" });
         var result = new List<PartialObject>();
         foreach (ObjectContent content in RetrieveProperties(CreateInventorySpec(GetStartList(containerList), recurse, paths)) ?? new ObjectContent[0])
         {
            // Results with no matching class info are dropped.
            ManagedClassInfo classInfo = FindClassInfo(content, typeMapping);
            if (classInfo != null)
            {
               // The name is decoded, as CreateObjects does, so it can be matched against names as
               // the user typed them.
               result.Add(new PartialObjectImpl { Type = classInfo.Type, MoRef = content.Obj, Name = MoServiceImpl.DecodeViName((string)GetValue(content, "name")) });
            }
         }
         return result;
      }

      public IEnumerable<VIObjectInterop> RetrieveAllDataForPartialObjects(ICollection<PartialObject> partialObjectList, Dictionary<Type, ManagedClassInfo> typeMapping, ICollection<string> nameList)
      {
         var matcher = nameList.CreateMatcher();
         // Only entries of this class's own PartialObjectImpl type are kept. Each one whose name
         // matches is read again in full by its id, so an object deleted between the two phases
         // just drops out.
         return CollectListByObjectFullId(partialObjectList.OfType<PartialObjectImpl>().Where(p => matcher.MatchAny(p.Name))
            .Select(p => InteropHelper.ConvertToStringId(p.MoRef)).ToList(), typeMapping);
      }

      #endregion

      #region Helpers

      /// <summary>
      /// Carries the reference and the decoded name from the filtering phase to the full read; Type
      /// comes from the PartialObject base.
      /// </summary>
      private sealed class PartialObjectImpl : PartialObject
      {
         public ManagedObjectReference MoRef { get; set; }

         public string Name { get; set; }
      }

      private IEnumerable<ManagedObjectReference> GetStartList(IEnumerable<VIObjectInterop> containerList)
      {
         // Null entries are skipped, and an empty or null list falls back to the root folder, so a
         // spec never has an empty start set.
         var result = (containerList ?? new VIObjectInterop[0]).Where(c => c != null).Select(c => InteropHelper.ConvertToMoRef(c.Id)).ToList();
         if (result.Count == 0)
         {
            result.Add(_client.ConnectivityService.ViNetClient.ServiceContent.RootFolder);
         }
         return result;
      }

      private Dictionary<string, string[]> GetPathsByType(Dictionary<Type, ManagedClassInfo> typeMapping)
      {
         // Class infos that share a server type are merged, so each type gets one path list
         // covering every kind mapped to it, for example a machine kind and a template kind that
         // are both on VirtualMachine.
         return typeMapping.Values.GroupBy(c => c.TypeName).ToDictionary(g => g.Key, g => g.SelectMany(GetPaths).Distinct().ToArray());
      }

      private string[] GetPaths(ManagedClassInfo classInfo)
      {
         // name and customValue are always read, because CreateObjects filters by name and builds
         // custom fields from customValue.
         IEnumerable<string> paths = classInfo.GetPropertiesByApiVersion(_client.ConnectivityService.ApiVersionSupported).Concat(new[] { "name", "customValue" });
         if (classInfo.TypeName == "VirtualMachine")
         {
            // Machines also read config.template so that FindClassInfo can separate templates from
            // machines.
            paths = paths.Concat(new[] { "config.template" });
         }
         return paths.Distinct().ToArray();
      }

      /// <summary>
      /// The class info for a result: the one of its exact type, else one of a base type; for a
      /// virtual machine the template kinds take templates only, the others no templates.
      /// </summary>
      private static ManagedClassInfo FindClassInfo(ObjectContent content, Dictionary<Type, ManagedClassInfo> typeMapping)
      {
         // A class info matches when its view type is this result's view type or a base of it; for
         // machines, its template-ness must also agree with the result.
         Type viewType = ViewBase.GetViewType(content.Obj.Type);
         bool isTemplate = IsTemplate(content);
         var candidates = typeMapping.Values.Where(c => ViewBase.GetViewType(c.TypeName).IsAssignableFrom(viewType)
            && (c.TypeName != "VirtualMachine" || typeof(TemplateInterop).IsAssignableFrom(c.Type) == isTemplate)).ToList();
         // An exact server type wins over a base-type match; among base matches the first one in
         // the mapping is taken.
         ManagedClassInfo found = candidates.FirstOrDefault(c => c.TypeName == content.Obj.Type) ?? candidates.FirstOrDefault();
         // a subtype with a kind of its own that needs no more properties (a vApp among pools) is made as that kind
         return found == null || found.TypeName == content.Obj.Type ? found : MoServiceImpl.ClassInfoList.FirstOrDefault(c => c.TypeName == content.Obj.Type
            && found.Type.IsAssignableFrom(c.Type) && c.Properties.Keys.All(found.Properties.ContainsKey)) ?? found;
      }

      private static bool IsTemplate(ObjectContent content)
      {
         // Comparing with true.Equals means a missing or null config.template does not count as a
         // template.
         return content.Obj.Type == "VirtualMachine" && true.Equals(GetValue(content, "config.template"));
      }

      private static object GetValue(ObjectContent content, string name)
      {
         // A null PropSet or an absent property both give null.
         DynamicProperty property = (content.PropSet ?? new DynamicProperty[0]).FirstOrDefault(p => p.Name == name);
         return property == null ? null : property.Val;
      }

      private IEnumerable<VIObjectInterop> CreateObjects(IEnumerable<ObjectContent> contents, Dictionary<Type, ManagedClassInfo> typeMapping, ICollection<string> idList, ICollection<string> nameList)
      {
         // Ids are reduced to their plain form before matching, so a Uid and a plain id filter the
         // same way.
         var idMatcher = idList == null || idList.Count == 0 ? null : idList.Select(MoServiceImpl.ToId).CreateMatcher();
         var nameMatcher = nameList == null || nameList.Count == 0 ? null : nameList.CreateMatcher();
         List<CustomFieldDefinition> definitions = null;
         var result = new List<VIObjectInterop>();
         foreach (ObjectContent content in contents ?? new ObjectContent[0])
         {
            ManagedClassInfo classInfo = FindClassInfo(content, typeMapping);
            var properties = MoGetterHelper.ExtractProperties(content.PropSet);
            object name;
            properties.TryGetValue("name", out name);
            // Results with no kind, or whose id or name fails its matcher, are skipped before any
            // object is made.
            if (classInfo == null || !idMatcher.MatchAny(InteropHelper.ConvertToStringId(content.Obj)) || !nameMatcher.MatchAny((string)name))
            {
               continue;
            }
            // Custom field definitions are read once, for the first kept result, so a call that
            // keeps nothing makes no extra request.
            if (definitions == null)
            {
               definitions = _client.MoService.GetCustomFieldDefinitions().ToList();
            }
            // The object is built by MoService.CreateMo from the kind's type, with the extracted
            // properties and the custom field values.
            result.Add(_client.MoService.CreateMo(content.Obj, properties, GetItemCustomFields(definitions, content), classInfo.Type, null));
         }
         return result;
      }

      #endregion
   }
}
