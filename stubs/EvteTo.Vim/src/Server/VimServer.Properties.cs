// Stand-in for the VI server (EvteTo.Vim): the property collector and the properties the server
// derives from other objects (containment, back references, the content of the service).
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>Derived properties: name, the type they belong to, and how they are computed.</summary>
      private IEnumerable<(string Type, string Name, Func<MoObject, object> Read)> DerivedProperties()
      {
         yield return ("Folder", "childEntity", o => Refs(_order.Where(c => c.Parent != null && c.Parent.Value == o.Value)));
         yield return ("ComputeResource", "host", o => Refs(_order.Where(c => c.IsA("HostSystem") && c.Parent != null && c.Parent.Value == o.Value)));
         yield return ("ClusterComputeResource", "configuration", o => o.Get<ClusterConfigInfoEx>("configurationEx"));
         yield return ("ComputeResource", "datastore", o => Refs(HostsOf(o).SelectMany(h => Targets(h, "datastore")).Distinct()));
         yield return ("ComputeResource", "network", o => Refs(HostsOf(o).SelectMany(h => Targets(h, "network")).Distinct()));
         yield return ("ComputeResource", "environmentBrowser", o => HostsOf(o).Select(h => EnvironmentBrowserOf(h).Ref).FirstOrDefault());
         yield return ("ResourcePool", "resourcePool", o => Refs(_order.Where(c => c.IsA("ResourcePool") && c.Parent != null && c.Parent.Value == o.Value)));
         yield return ("ResourcePool", "vm", o => Refs(Referring("VirtualMachine", "resourcePool", o)));
         yield return ("HostSystem", "vm", o => Refs(OfType("VirtualMachine").Where(v => v.Get<VirtualMachineRuntimeInfo>("runtime")?.Host?.Value == o.Value)));
         yield return ("Network", "vm", o => Refs(Referring("VirtualMachine", "network", o)));
         yield return ("Network", "host", o => Refs(Referring("HostSystem", "network", o)));
         yield return ("Datastore", "vm", o => Refs(Referring("VirtualMachine", "datastore", o)));
         yield return ("Datastore", "host", o => Refs(Referring("HostSystem", "datastore", o)));
         yield return ("Datastore", "browser", o => DatastoreBrowserOf(o));
         yield return ("Datacenter", "datastore", o => Refs(InFolder(o, "datastoreFolder", "Datastore")));
         yield return ("Datacenter", "network", o => Refs(InFolder(o, "networkFolder", "Network")));
         yield return ("HostNetworkSystem", "networkInfo", o => OwnerHost(o, "networkSystem")?.Get<HostConfigInfo>("config")?.Network);
         yield return ("HostNetworkSystem", "dnsConfig", o => OwnerHost(o, "networkSystem")?.Get<HostConfigInfo>("config")?.Network?.DnsConfig);
         yield return ("HostVirtualNicManager", "info", o => OwnerHost(o, "virtualNicManager")?.Get<HostConfigInfo>("config")?.VirtualNicManagerInfo);
         yield return ("DistributedVirtualSwitch", "portgroup", o => Refs(PortgroupsOf(o)));
         yield return ("DistributedVirtualPortgroup", "key", o => o.Get<DVPortgroupConfigInfo>("config")?.Key ?? o.Value);
         yield return ("ServiceInstance", "content", o => _content);
         yield return ("ServiceInstance", "serverClock", o => DateTime.UtcNow);
         yield return ("SessionManager", "currentSession", o => _callSession);
         yield return ("SessionManager", "sessionList", o => _sessions.Values.ToArray());
         // In vSphere, recentTask lists only tasks the server still counts as recent; this stub
         // returns every Task object it holds, however old.
         yield return ("TaskManager", "recentTask", o => Refs(OfType("Task")));
         yield return ("HostProfileManager", "profile", o => Refs(OfType("HostProfile")));
         yield return ("EventManager", "latestEvent", o => _events.LastOrDefault());
         yield return ("EventHistoryCollector", "latestPage", o => CollectorLatestPage(o));
      }

      private static ManagedObjectReference[] Refs(IEnumerable<MoObject> objects)
      {
         return objects.Select(o => o.Ref).ToArray();
      }

      private IEnumerable<MoObject> Targets(MoObject o, string property)
      {
         var refs = o.Props.TryGetValue(property, out object value) ? value as ManagedObjectReference[] : null;
         return refs == null ? Enumerable.Empty<MoObject>() : refs.Select(TryFind).Where(t => t != null);
      }

      private IEnumerable<MoObject> HostsOf(MoObject computeResource)
      {
         return _order.Where(c => c.IsA("HostSystem") && c.Parent != null && c.Parent.Value == computeResource.Value);
      }

      private IEnumerable<MoObject> InFolder(MoObject datacenter, string folderProperty, string typeName)
      {
         MoObject folder = TryFind(datacenter.Get<ManagedObjectReference>(folderProperty));
         return folder == null ? Enumerable.Empty<MoObject>() : Subtree(folder).Where(o => o.IsA(typeName));
      }

      /// <summary>The host whose config manager names the object under the given property.</summary>
      public MoObject OwnerHost(MoObject manager, string configManagerProperty)
      {
         return OfType("HostSystem").FirstOrDefault(h =>
         {
            var configManager = h.Get<HostConfigManager>("configManager");
            var reference = configManager == null ? null : Reflect.GetPath(configManager, new[] { configManagerProperty }, 0) as ManagedObjectReference;
            return reference != null && reference.Value == manager.Value;
         });
      }

      /// <summary>A property of an object, stored or derived (null when it has none).</summary>
      public object GetProperty(MoObject o, string name)
      {
         foreach (var derived in DerivedProperties())
         {
            if (string.Equals(derived.Name, name, StringComparison.OrdinalIgnoreCase) && o.IsA(derived.Type))
            {
               return derived.Read(o);
            }
         }
         object value;
         return o.Props.TryGetValue(name, out value) ? value : null;
      }

      /// <summary>The value at a dotted path of an object, or null.</summary>
      public object GetPath(MoObject o, string path)
      {
         string[] segments = Reflect.SplitPath(path);
         if (segments.Length == 0)
         {
            return null;
         }
         return Reflect.GetPath(GetProperty(o, segments[0]), segments, 1);
      }

      /// <summary>The names of all properties an object has, stored and derived.</summary>
      private IEnumerable<string> AllPropertyNames(MoObject o)
      {
         return o.Props.Keys.Concat(DerivedProperties().Where(d => o.IsA(d.Type)).Select(d => d.Name))
            .Distinct(StringComparer.OrdinalIgnoreCase);
      }

      #region Property collector

      private object PropertyCollector_RetrieveProperties(MoObject self, PropertyFilterSpec[] specSet)
      {
         var results = new List<ObjectContent>();
         foreach (PropertyFilterSpec spec in specSet ?? new PropertyFilterSpec[0])
         {
            if (spec == null || spec.ObjectSet == null)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "specSet" }, "A filter spec has no object set.");
            }
            var named = new Dictionary<string, TraversalSpec>(StringComparer.Ordinal);
            foreach (ObjectSpec objectSpec in spec.ObjectSet)
            {
               CollectTraversalNames(objectSpec.SelectSet, named);
            }

            var selected = new List<MoObject>();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (ObjectSpec objectSpec in spec.ObjectSet)
            {
               MoObject start = Find(objectSpec.Obj);
               if (objectSpec.Skip != true && seen.Add(start.Value))
               {
                  selected.Add(start);
               }
               Traverse(start, objectSpec.SelectSet, named, selected, seen, new HashSet<string>(StringComparer.Ordinal));
            }

            foreach (MoObject o in selected)
            {
               List<PropertySpec> matching = (spec.PropSet ?? new PropertySpec[0]).Where(p => p != null && o.IsA(p.Type)).ToList();
               if (matching.Count == 0)
               {
                  continue;
               }
               var paths = new List<string>();
               foreach (PropertySpec propertySpec in matching)
               {
                  if (propertySpec.All == true)
                  {
                     paths.AddRange(AllPropertyNames(o));
                  }
                  if (propertySpec.PathSet != null)
                  {
                     paths.AddRange(propertySpec.PathSet.Where(p => !string.IsNullOrEmpty(p)));
                  }
               }
               var properties = new List<DynamicProperty>();
               foreach (string path in paths.Distinct(StringComparer.OrdinalIgnoreCase))
               {
                  // A path that names no property, or whose value is null, is left out of the
                  // result here with no fault. vSphere's RetrieveProperties reports an unknown
                  // property path as an InvalidProperty fault.
                  object value = GetPath(o, path);
                  if (value != null)
                  {
                     properties.Add(new DynamicProperty { Name = path, Val = value });
                  }
               }
               results.Add(new ObjectContent { Obj = o.Ref, PropSet = properties.ToArray() });
            }
         }
         return results.ToArray();
      }

      private static void CollectTraversalNames(SelectionSpec[] selectSet, Dictionary<string, TraversalSpec> named)
      {
         if (selectSet == null)
         {
            return;
         }
         foreach (TraversalSpec traversal in selectSet.OfType<TraversalSpec>())
         {
            if (!string.IsNullOrEmpty(traversal.Name) && !named.ContainsKey(traversal.Name))
            {
               named.Add(traversal.Name, traversal);
               CollectTraversalNames(traversal.SelectSet, named);
            }
         }
      }

      /// <summary>
      /// Follows the selection specs from an object: a traversal spec whose type the object has
      /// reads the references at its path, selects them unless it skips them, and goes on with
      /// its own selection set; a plain selection spec names a traversal spec to apply.
      /// </summary>
      private void Traverse(MoObject o, SelectionSpec[] selectSet, Dictionary<string, TraversalSpec> named, List<MoObject> selected, HashSet<string> seen, HashSet<string> visited)
      {
         if (selectSet == null)
         {
            return;
         }
         foreach (SelectionSpec selection in selectSet)
         {
            TraversalSpec traversal = selection as TraversalSpec;
            if (traversal == null)
            {
               if (selection == null || selection.Name == null || !named.TryGetValue(selection.Name, out traversal))
               {
                  continue;
               }
            }
            if (traversal.Type == null || !o.IsA(traversal.Type) || !visited.Add(o.Value + "|" + (traversal.Name ?? traversal.Path)))
            {
               continue;
            }
            object value = GetPath(o, traversal.Path ?? string.Empty);
            IEnumerable<ManagedObjectReference> targets =
               value is ManagedObjectReference single ? new[] { single }
               : value as ManagedObjectReference[] ?? Enumerable.Empty<ManagedObjectReference>();
            foreach (ManagedObjectReference targetRef in targets)
            {
               MoObject target = TryFind(targetRef);
               if (target == null)
               {
                  continue;
               }
               if (traversal.Skip != true && seen.Add(target.Value))
               {
                  selected.Add(target);
               }
               Traverse(target, traversal.SelectSet, named, selected, seen, visited);
            }
         }
      }

      #endregion
   }
}
