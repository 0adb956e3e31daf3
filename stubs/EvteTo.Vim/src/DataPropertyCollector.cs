// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (PropertyCollector).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>DynamicProperty</c>.</summary>
   public class DynamicProperty
   {
      public string Name { get; set; }
      public object Val { get; set; }
   }

   /// <summary>Data object <c>ObjectContent</c>.</summary>
   public class ObjectContent
   {
      public ManagedObjectReference Obj { get; set; }
      /// <summary>
      /// Only the managed object and the properties are carried here; the real ObjectContent also
      /// has MissingSet, which this stub keeps.
      /// </summary>
      public DynamicProperty[] PropSet { get; set; }
      public MissingProperty[] MissingSet { get; set; }
   }

   /// <summary>Data object <c>MissingProperty</c>.</summary>
   public class MissingProperty
   {
      public string Path { get; set; }
      public LocalizedMethodFault Fault { get; set; }
   }

   /// <summary>Data object <c>ObjectSpec</c>.</summary>
   public class ObjectSpec
   {
      public ManagedObjectReference Obj { get; set; }
      public SelectionSpec[] SelectSet { get; set; }
      public bool? Skip { get; set; }
   }

   /// <summary>Data object <c>PropertyFilterSpec</c>.</summary>
   public class PropertyFilterSpec
   {
      public ObjectSpec[] ObjectSet { get; set; }
      public PropertySpec[] PropSet { get; set; }
      public bool? ReportMissingObjectsInResults { get; set; }
   }

   /// <summary>Data object <c>PropertySpec</c>.</summary>
   public class PropertySpec
   {
      public bool? All { get; set; }
      public string[] PathSet { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>SelectionSpec</c>.</summary>
   public class SelectionSpec
   {
      public string Name { get; set; }
   }

   /// <summary>Data object <c>TraversalSpec</c>.</summary>
   public class TraversalSpec : SelectionSpec
   {
      public string Path { get; set; }
      public SelectionSpec[] SelectSet { get; set; }
      public bool? Skip { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>ServiceContent</c>.</summary>
   public class ServiceContent
   {
      /// <summary>
      /// Only some managers are present in this stub; the real ServiceContent also has others, such
      /// as ViewManager and PerfManager, which read as absent here.
      /// </summary>
      public AboutInfo About { get; set; }
      public ManagedObjectReference AuthorizationManager { get; set; }
      public ManagedObjectReference CustomFieldsManager { get; set; }
      public ManagedObjectReference CustomizationSpecManager { get; set; }
      public ManagedObjectReference DvSwitchManager { get; set; }
      public ManagedObjectReference EventManager { get; set; }
      public ManagedObjectReference ExtensionManager { get; set; }
      public ManagedObjectReference LicenseManager { get; set; }
      public ManagedObjectReference PropertyCollector { get; set; }
      public ManagedObjectReference RootFolder { get; set; }
      public ManagedObjectReference SessionManager { get; set; }
      public ManagedObjectReference Setting { get; set; }
      public ManagedObjectReference StorageResourceManager { get; set; }
      public ManagedObjectReference TaskManager { get; set; }
      public ManagedObjectReference HostProfileManager { get; set; }
      public ManagedObjectReference VirtualDiskManager { get; set; }
      public ManagedObjectReference GuestOperationsManager { get; set; }
      public ManagedObjectReference SearchIndex { get; set; }
      public ManagedObjectReference FileManager { get; set; }
   }

   /// <summary>Data object <c>UserSession</c>.</summary>
   public class UserSession
   {
      public string Key { get; set; }
      public string UserName { get; set; }
      public string FullName { get; set; }
      public DateTime LoginTime { get; set; }
      public DateTime LastActiveTime { get; set; }
      public string Locale { get; set; }
   }

   /// <summary>Data object <c>TaskInfo</c>.</summary>
   public class TaskInfo
   {
      public string Key { get; set; }
      public ManagedObjectReference Task { get; set; }
      public string DescriptionId { get; set; }
      public ManagedObjectReference Entity { get; set; }
      public string EntityName { get; set; }
      public TaskInfoState State { get; set; }
      public bool Cancelled { get; set; }
      public bool Cancelable { get; set; }
      public LocalizedMethodFault Error { get; set; }
      public object Result { get; set; }
      public int? Progress { get; set; }
      public DateTime QueueTime { get; set; }
      public DateTime? StartTime { get; set; }
      public DateTime? CompleteTime { get; set; }
      public int EventChainId { get; set; }
      public string Name { get; set; }
   }
}
