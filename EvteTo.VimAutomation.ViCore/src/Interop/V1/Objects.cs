using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1.VM.Guest;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.AnnotationManagement
{
   /// <summary>
   /// A custom attribute (custom field definition) of a server.
   /// </summary>
   public interface CustomAttributeInterop : VIObjectCoreInterop, VersionedObjectInterop
   {
      int Key { get; }
   }

   /// <summary>
   /// The value of a custom attribute on an object.
   /// </summary>
   public interface AnnotationInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.PermissionManagement
{
   /// <summary>
   /// A role given to a user or group on an object.
   /// </summary>
   public interface PermissionInterop
   {
      string EntityId { get; }

      bool IsGroup { get; }

      string Principal { get; }

      bool Propagate { get; }
   }

   public interface PrivilegeInterop : VIObjectCore
   {
      string Id { get; }

      string Name { get; }
   }

   public interface PrivilegeItemInterop : PrivilegeInterop
   {
      string ParentGroupId { get; }
   }

   public interface PrivilegeGroupInterop : PrivilegeInterop
   {
      /// <summary>
      /// The ids of the privileges of the group.
      /// </summary>
      string[] PrivilegeList { get; }
   }

   public interface RoleInterop : VIObjectCore, NamedObject
   {
      int Id { get; }

      /// <summary>
      /// The ids of the privileges of the role.
      /// </summary>
      string[] PrivilegeList { get; }
   }

   /// <summary>
   /// A user or group account of a server or host.
   /// </summary>
   public interface VIAccountInterop
   {
      string Name { get; }
   }

   public interface VIGroupAccountInterop : VIAccountInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement
{
   public interface NasDatastoreInterop : DatastoreInterop
   {
   }

   public interface VmfsDatastoreInterop : DatastoreInterop
   {
   }

   public interface DatastoreItemInterop : DatastoreItem, VIObjectCoreInterop, VersionedObjectInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice
{
   public interface HardDiskInterop : VirtualDeviceInterop, HardDisk
   {
      long CapacityKB { get; }

      /// <summary>
      /// The datastore path of the disk file.
      /// </summary>
      string Filename { get; }

      int Key { get; }
   }

   public interface ScsiControllerInterop : VirtualDeviceInterop
   {
      int Key { get; }

      VIObjectInterop Parent { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.VM
{
   public interface SnapshotInterop : VIObjectInterop, Snapshot
   {
      new string Name { get; }

      new object ExtensionData { get; }
   }

   public interface VMQuestionInterop : VIObjectCoreInterop, VMQuestion
   {
      string QuestionId { get; }
   }

   /// <summary>
   /// One of the answers a virtual machine question accepts.
   /// </summary>
   public interface VMQuestionOptionInterop
   {
      int OptionId { get; }
   }

   /// <summary>
   /// An object whose console can be opened remotely: it gives the parameters of the connection.
   /// </summary>
   public interface RemoteConsoleVMInterop : RemoteConsoleVM
   {
      string Name { get; }

      RemoteConsoleVMParams GetConnectionParameters();
   }

   /// <summary>
   /// What a remote console connects with: the host, the id of the machine on it and a ticket
   /// that authenticates the connection.
   /// </summary>
   public class RemoteConsoleVMParams
   {
      public RemoteConsoleVMParams(string host, string vmId, string ticket, bool connectionNeedsTunneling)
      {
         Host = host;
         VMId = vmId;
         Ticket = ticket;
         ConnectionNeedsTunneling = connectionNeedsTunneling;
      }

      public string Host { get; private set; }

      public string VMId { get; private set; }

      public string Ticket { get; private set; }

      /// <summary>
      /// True when the console connection goes through a proxy of the server rather than to the
      /// host directly.
      /// </summary>
      public bool ConnectionNeedsTunneling { get; private set; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest
{
   public interface VMGuestInterop : VMGuest
   {
   }

   public interface VMGuestRouteInterop : VMGuestRoute
   {
      bool Persistent { get; }
   }

   /// <summary>
   /// A network interface of the guest operating system of a virtual machine.
   /// </summary>
   public interface VMGuestNetworkInterfaceInterop
   {
      string Name { get; }

      string VMId { get; }

      string Ip { get; }

      string SubnetMask { get; }

      string DefaultGateway { get; }

      string[] Dns { get; }
   }

   /// <summary>
   /// The credentials of a guest operating system and of its host.
   /// </summary>
   public interface VixLoginInfoInterop
   {
      string GuestUser { get; }

      System.Security.SecureString GuestPassword { get; }

      string HostUser { get; }

      System.Security.SecureString HostPassword { get; }

      /// <summary>
      /// How long to wait for the tools of the guest to start, in seconds.
      /// </summary>
      int ToolsWaitSecs { get; }
   }

   /// <summary>
   /// The file system of a guest operating system.
   /// </summary>
   public interface VMGuestFileSystemInterop
   {
      /// <summary>
      /// A file of a guest folder that is kept while the folder is walked.
      /// </summary>
      public class PersistedFolderFile
      {
      }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Tagging
{
   /// <summary>
   /// A tag attached to an object.
   /// </summary>
   public interface TagAssignmentInterop : VIObjectCoreInterop
   {
      VIObjectCore Entity { get; }

      Types.V1.Tagging.Tag Tag { get; }
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Cluster
{
   public interface DrsRuleInterop : Types.V1.Cluster.ResourceSchedulingRule, VIObjectCoreInterop, VersionedObjectInterop
   {
   }

   public interface DrsVMAntiAffinityRuleInterop : DrsRuleInterop
   {
   }

   public interface DrsVMHostAffinityRuleInterop : DrsRuleInterop
   {
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Srm
{
   /// <summary>
   /// The client of a connection to a site recovery server.
   /// </summary>
   public interface SrmClientInterop
   {
      SrmConnectivityService ConnectivityService { get; }
   }

   public interface SrmServerInterop : Types.V1.Srm.SrmServer, EvteTo.VimAutomation.Sdk.Interop.V1.VIObjectInterop, Types.V1.ExtensionData
   {
      SrmClientInterop GetClient();

      /// <summary>
      /// Marks the connection as used by one more caller.
      /// </summary>
      void BeginConnectionUse();

      /// <summary>
      /// Marks the connection as used by one caller less; with force, as used by none.
      /// </summary>
      void EndConnectionUse(bool force);

      /// <summary>
      /// True while a caller uses the connection.
      /// </summary>
      bool IsInUse { get; }
   }

   /// <summary>
   /// The session of a client with a site recovery server.
   /// </summary>
   public interface SrmConnectivityService
   {
   }
}
