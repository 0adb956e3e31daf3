/*
 * Holds the task names of ViCore cmdlets as static readonly CmdletTaskName instances, each built
 * from a string that repeats its field name in PascalCase. Static readonly fields are created
 * once, when the class is first used, and the same instances are then shared by every caller.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Task
{
   /// <summary>
   /// The names of the cmdlet tasks of ViCore. A task started by a cmdlet carries its name, so
   /// that the result of the server task can be converted for that cmdlet.
   /// </summary>
   public static class CmdletTaskNameListViCore
   {
      /// <summary>
      /// Adding a host is split into two names, standalone or into a cluster; moving a host has the
      /// same split further down.
      /// </summary>
      public static readonly CmdletTaskName ADD_VM_HOST_STANDALONE = new CmdletTaskName("AddVmHostStandalone");
      public static readonly CmdletTaskName ADD_VM_HOST_TO_CLUSTER = new CmdletTaskName("AddVmHostToCluster");
      /// <summary>
      /// The name string is spelled "CopyVirtualharddisk", with a lowercase "h"; anything that
      /// matches on this text must use exactly that form.
      /// </summary>
      public static readonly CmdletTaskName COPY_VIRTUALHARDDISK = new CmdletTaskName("CopyVirtualharddisk");
      /// <summary>
      /// Each kind of inventory object gets its own move task name, so the result of a move can be
      /// converted for the right object type.
      /// </summary>
      public static readonly CmdletTaskName MOVE_CLUSTER = new CmdletTaskName("MoveCluster");
      public static readonly CmdletTaskName MOVE_DATACENTER = new CmdletTaskName("MoveDatacenter");
      public static readonly CmdletTaskName MOVE_FOLDER = new CmdletTaskName("MoveFolder");
      public static readonly CmdletTaskName MOVE_RESOURCE_POOL = new CmdletTaskName("MoveResourcePool");
      public static readonly CmdletTaskName MOVE_TEMPLATE = new CmdletTaskName("MoveTemplate");
      public static readonly CmdletTaskName MOVE_VM = new CmdletTaskName("MoveVm");
      /// <summary>
      /// These two names match the two add-host names above, for a host that moves either to
      /// standalone or into a cluster.
      /// </summary>
      public static readonly CmdletTaskName MOVE_VM_HOST_STANDALONE = new CmdletTaskName("MoveVmHostStandalone");
      public static readonly CmdletTaskName MOVE_VM_HOST_TO_CLUSTER = new CmdletTaskName("MoveVmHostToCluster");
      public static readonly CmdletTaskName NEW_SCSI_CONTROLLER = new CmdletTaskName("NewScsiController");
      public static readonly CmdletTaskName NEW_SNAPSHOT = new CmdletTaskName("NewSnapshot");
      public static readonly CmdletTaskName NEW_VM = new CmdletTaskName("NewVm");
      public static readonly CmdletTaskName NEW_VM_CUSTOMIZATION = new CmdletTaskName("NewVmCustomization");
      public static readonly CmdletTaskName REGISTER_VM = new CmdletTaskName("RegisterVm");
      public static readonly CmdletTaskName REMOVE_CLUSTER = new CmdletTaskName("RemoveCluster");
      public static readonly CmdletTaskName REMOVE_DATACENTER = new CmdletTaskName("RemoveDatacenter");
      public static readonly CmdletTaskName REMOVE_FOLDER = new CmdletTaskName("RemoveFolder");
      public static readonly CmdletTaskName REMOVE_RESOURCE_POOL = new CmdletTaskName("RemoveResourcePool");
      /// <summary>
      /// Creating and removing a snapshot have separate names, as do creating and removing each
      /// kind of inventory object.
      /// </summary>
      public static readonly CmdletTaskName REMOVE_SNAPSHOT = new CmdletTaskName("RemoveSnapshot");
      public static readonly CmdletTaskName REMOVE_TEMPLATE = new CmdletTaskName("RemoveTemplate");
      public static readonly CmdletTaskName REMOVE_VM = new CmdletTaskName("RemoveVm");
      public static readonly CmdletTaskName REMOVE_VM_HOST = new CmdletTaskName("RemoveVmHost");
      public static readonly CmdletTaskName SET_CLUSTER_EVCMODE = new CmdletTaskName("SetClusterEvcmode");
      public static readonly CmdletTaskName SET_DATACENTER = new CmdletTaskName("SetDatacenter");
      /// <summary>
      /// Entering and leaving maintenance mode on a datastore are separate task names, even though
      /// one set-datastore operation starts both.
      /// </summary>
      public static readonly CmdletTaskName SET_DATASTORE_ENTER_MAINTENANCE_MODE = new CmdletTaskName("SetDatastoreEnterMaintenanceMode");
      public static readonly CmdletTaskName SET_DATASTORE_EXIT_MAINTENANCE_MODE = new CmdletTaskName("SetDatastoreExitMaintenanceMode");
      public static readonly CmdletTaskName SET_FOLDER = new CmdletTaskName("SetFolder");
      public static readonly CmdletTaskName SET_SCSI_CONTROLLER = new CmdletTaskName("SetScsiController");
      /// <summary>
      /// This is the only name for a general update of a virtual machine, separate from the create,
      /// register, move and remove names.
      /// </summary>
      public static readonly CmdletTaskName UPDATE_VM = new CmdletTaskName("UpdateVm");
   }
}
