using System;
using System.Collections;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Types.V1
{
   /// <summary>
   /// Where a virtual machine keeps its swap file.
   /// </summary>
   public enum VMSwapfilePolicy
   {
      InHostDatastore,
      WithVM,
      Inherit
   }

   /// <summary>
   /// An advanced setting of a server object: a name and a value.
   /// </summary>
   public interface AdvancedOption
   {
   }

   /// <summary>
   /// A host name or address with a port, e.g. of a syslog server.
   /// </summary>
   public class NamedIPEndPoint
   {
      public NamedIPEndPoint(string host, int? port)
      {
         Host = host;
         Port = port;
      }

      public string Host { get; private set; }

      /// <summary>
      /// The port; null when the default port of the service is meant.
      /// </summary>
      public int? Port { get; private set; }

      public override string ToString()
      {
         return Port.HasValue ? string.Format("{0}:{1}", Host, Port.Value) : Host;
      }
   }

   /// <summary>
   /// A client-side object that can go out of date: it carries the version of its Id it was made
   /// with (see <see cref="Interop.V1.Service.ObjectVersionService"/>).
   /// </summary>
   public interface Versionable
   {
      string Id { get; }

      int Version { get; set; }
   }

   /// <summary>
   /// An entity of the inventory.
   /// </summary>
   public interface VIEntity : VIObject
   {
   }

   /// <summary>
   /// An IPv6 address of a network adapter with its prefix length.
   /// </summary>
   public interface IPv6Address
   {
   }

   /// <summary>
   /// Asks the user for credentials for a server.
   /// </summary>
   public delegate void CredentialPromptCallback(string server, ref string user, out System.Security.SecureString password);

   /// <summary>
   /// Called when a connection to a server is made.
   /// </summary>
   public delegate void ServerConnectedCallback(VIServer server);

   /// <summary>
   /// Called with each page of data a server sends.
   /// </summary>
   public delegate void EventDataAvailableCallback(IEnumerable data);

   /// <summary>
   /// How an object refers to the objects it is related to: by the object or by its id.
   /// </summary>
   public enum ViObjectPropertyReference
   {
      Get,
      Id
   }

   /// <summary>
   /// A dictionary that cannot be changed through itself; it reflects the dictionary it wraps.
   /// </summary>
   public class ReadOnlyDictionary<TKey, TValue> : System.Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>
   {
      public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
         : base(dictionary)
      {
      }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Cluster
{
   /// <summary>
   /// The DRS mode of a cluster.
   /// </summary>
   public enum DrsMode
   {
   }

   /// <summary>
   /// A change to apply to the configuration spec of a cluster, given the cluster view before
   /// the change.
   /// </summary>
   public delegate void ClusterConfigUpdate(EvteTo.Vim.ClusterConfigSpecEx spec, EvteTo.Vim.ClusterComputeResource initialState);
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.ComputeResource
{
   /// <summary>
   /// An object of which only some properties were read from the server.
   /// </summary>
   public class PartialObject
   {
      /// <summary>
      /// The type of the module object the partial object stands for.
      /// </summary>
      public Type Type { get; set; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement
{
   /// <summary>
   /// How much of a datastore an object uses.
   /// </summary>
   public interface DatastoreUser
   {
      string DatastoreId { get; }

      string[] DatastoreIdList { get; }
   }

   /// <summary>
   /// The storage of a host.
   /// </summary>
   public interface VMHostStorageInfo : VIObjectCore
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking
{
   /// <summary>
   /// The kinds of virtual network adapters.
   /// </summary>
   public enum VirtualNetworkAdapterType
   {
      e1000,
      Vmxnet3
   }

   /// <summary>
   /// The filter of a distributed port group query.
   /// </summary>
   public class DistributedPortgroupQuerySpec
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.Inventory
{
   public interface VApp : ResourcePool
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice
{
   /// <summary>
   /// How the space of a virtual disk is allocated.
   /// </summary>
   public enum VirtualDiskStorageFormat
   {
      Thin,
      Thick,
      EagerZeroedThick,
      Thick2GB,
      Thin2GB,
      thin = Thin,
      thick = Thick,
      thick2GB = Thick2GB
   }

   public interface FlatHardDisk : HardDisk
   {
      VirtualDiskStorageFormat StorageFormat { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest
{
   /// <summary>
   /// A route of the guest operating system of a virtual machine.
   /// </summary>
   public interface VMGuestRoute : VIObjectCore
   {
      string Destination { get; }

      string Gateway { get; }

      string Interface { get; }

      string Netmask { get; }

      string VMId { get; }
   }
}
