using System;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Types.V1;
using VirtualMachine = EvteTo.VimAutomation.ViCore.Types.V1.Inventory.VirtualMachine;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.VMStartPolicy
{
   /// <summary>
   /// Immutable snapshot of one virtual machine's autostart settings on a host. Every setting is
   /// fixed at construction, and only the VM object is fetched later on demand.
   /// </summary>
   public class VMStartPolicyImpl : VersionedObjectImpl, VMStartPolicyInterop
   {
      #region Private members

      /// <summary>
      /// Id of the VM
      /// </summary>
      private readonly string _vmId;

      /// <summary>
      /// VirtualMachine name
      /// </summary>
      private readonly string _virtualMachineName;          

      /// <summary>
      /// VMHost id
      /// </summary>
      private readonly string _vmHostId;

      /// <summary>
      /// VM UID
      /// </summary>
      private readonly string _uid;

      /// <summary>
      /// VMStartAction at the VMStartPolicy requested
      /// </summary>
      private readonly VmStartAction _startAction;

      /// <summary>
      /// The amount of time, in seconds, to wait between starting this virtual machine and starting the next one
      /// </summary>
      private readonly int _startDelay;
      
      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      private readonly bool _isStartDelayInherited;

      /// <summary>
      /// The virtual machine  start order. A virtual machine with lower start order is started before a virtual machine with a higher start order, if one is started.
      /// </summary>
      private readonly int? _startOrder;

      /// <summary>
      /// VMStopAction on the specified VM
      /// </summary>
      private readonly VmStopAction _stopAction;

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      private readonly bool _isStopActionInherited;

      /// <summary>
      /// The amount of time, in seconds, the autostart manager waits after sending its stop command to the virtual machine before sending the next stop command
      /// </summary>
      private readonly int _stopDelay;

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      private readonly bool _isStopDelayInherited;

      /// <summary>
      /// Specifies whether or not the power-on process waits for heartbeats from this virtual machine before proceeding to the next virtual machine's power-on operation
      /// </summary>
      private readonly bool _waitForHeartbeat;

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      private readonly bool _isWaitForHeartbeatInherited;

      /// <summary>
      /// The id of the connection through which the inventory item is connected to a VI API server.
      /// </summary>
      private readonly string _connectionId;
      
      /// <summary>
      /// Represents the underlying virtual machine
      /// </summary>
      VirtualMachine _vm;

      /// <summary>
      /// The client through which the virtual machine can access its service provider (a VI API server).
      /// Lifecycle depends only on the session, and it's fine to have direct reference to it.
      /// </summary>
      private VIAutomation _client;

      /// <summary>
      /// Returns the underlying extension data
      /// </summary>
      private readonly AutoStartPowerInfo _extensionData;

      #endregion

      #region Public properties

      /// <summary>
      /// The identifier of the underlying virtual machine
      /// </summary>
      [Obsolete("Use VMId instead.")]
      public string VirtualMachineId
      {
         get
         {
            // The obsolete warning is written each time this property is read, so reading it in a
            // loop repeats the warning.
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(Strings.Client20_VMStartPolicyImpl_VirtualMachineId_Obsolete, true);
            return _vmId;
         }
      }

      /// <summary>
      /// The identifier of the underlying virtual machine.
      /// </summary>
      public string VMId
      {
         // VMId and the obsolete VirtualMachineId always return the same stored id.
         get
         {
            return _vmId;
         }
      }

      /// <summary>
      /// Reference to the underlying virtual machine object
      /// </summary>
      public VirtualMachine VM
      {
         // The first read makes a server call through the client captured at construction. The
         // result is kept, so later reads reuse the same object.
         get
         {
            // Lazy initialization of the virtual machine object
            if (_vm == null)
            {
               InitializeVM();
            }

            return _vm;
         }
      }

      /// <summary>
      /// Gets virtual machine name
      /// </summary>
      public string VirtualMachineName
      {
         get
         {
            return _virtualMachineName;
         }
      }

      /// <summary>
      /// Gets VMHost id
      /// </summary>
      public string VmHostId
      {
         get
         {
            return _vmHostId;
         }
      }

      /// <summary>
      /// Gets value for the defined initial power state of the virtual machines on the VMHost
      /// </summary>
      public VmStartAction StartAction
      {
         get
         {
            return _startAction;
         }
      }

      /// <summary>
      /// The amount of time, in seconds, the autostart manager waits before proceeding with next virtual machine operation.
      /// </summary>
      public int StartDelay
      {
         get
         {
            return _startDelay;
         }
      }

      /// <summary>
      /// Gets start order.
      /// </summary>
      public int? StartOrder
      {
         // Null when the policy carries no start order. A lower value starts before a higher one.
         get
         {
            return _startOrder;
         }
      }

      /// <summary>
      /// Gets value for the defined final power state of the virtual machines on the VMHost
      /// </summary>
      public VmStopAction StopAction
      {
         get
         {
            return _stopAction;
         }
      }

      /// <summary>
      /// The amount of time, in seconds, the autostart manager waits before sending the stop command to the next virtual machine.
      /// </summary>
      public int StopDelay
      {
         get
         {
            return _stopDelay;
         }
      }

      /// <summary>
      /// Specifies whether or not the power-on process waits for heartbeats from this virtual machine before proceeding to the next virtual machine's power-on operation.
      /// </summary>
      public bool WaitForHeartbeat
      {
         get
         {
            return _waitForHeartbeat;
         }
      }

      /// <summary>
      /// Gets client instance which is used for the communication with VI API Server
      /// </summary>
      VIAutomation VIObjectCoreInterop.Client
      {
         // This is resolved by connection id on every read, not from the stored client. It
         // therefore reflects the current client registered for that connection, which may differ
         // from _client.
         get
         {
            return ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      public bool IsStartDelayInherited
      {
         get
         {
            return _isStartDelayInherited;
         }
      }

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      public bool IsStopActionInherited
      {
         get
         {
            return _isStopActionInherited;
         }
      }

      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      public bool IsStopDelayInherited
      {
         get
         {
            return _isStopDelayInherited;
         }
      }
      /// <summary>
      /// Specifies whether this properity is inherited from the EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy.AutostartManager
      /// </summary>
      public bool IsWaitForHeartbeatInherited
      {
         get
         {
            return _isWaitForHeartbeatInherited;
         }
      }

      /// <summary>
      /// Built as the host's distinguished name plus a "VMStartPolicy" part keyed by the VM id, so
      /// the value is unique per VM on a given host.
      /// </summary>
      public string Uid
      {
         get
         {
            return _uid;
         }
      }

      /// <summary>
      /// Gets current object's extension data
      /// </summary>
      public object ExtensionData
      {
         // This is the AutoStartPowerInfo passed at construction, returned as is. It is never
         // refreshed from the server.
         get
         {
            return _extensionData;
         }
      }

      /// <summary>
      /// This method is not applicabale in Automation API object model
      /// </summary>
      void ExtensionData.LockUpdates()
      {
      }

      /// <summary>
      /// This method is not applicabale in Automation API object model
      /// </summary>
      void ExtensionData.UnlockUpdates()
      {
      }

      /// <summary>
      /// Only the start action is shown, so two policies that differ only in delays or order print
      /// the same text.
      /// </summary>
      public override string ToString()
      {
         return String.Format("StartAction:{0}", this.StartAction);
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Constructsa vMStartPolicy impl
      /// </summary>
      /// <param name="startDelay"></param>
      /// <param name="isStartDelayInherited"></param>
      /// <param name="virtualMachineId"></param>
      /// <param name="virtualMachineName"></param>
      /// <param name="vmHostId"></param>
      /// <param name="vmHostUid"></param>
      /// <param name="startAction"></param>
      /// <param name="startOrder"></param>
      /// <param name="stopAction"></param>
      /// <param name="isStopActionInherited"></param>
      /// <param name="stopDelay"></param>
      /// <param name="isStopDelayInherited"></param>
      /// <param name="waitForHeartbeat"></param>
      /// <param name="isWaitForHeartbeatInherited"></param>
      /// <param name="client"></param>
      /// <param name="autoStartPowerInfo"></param>
      internal VMStartPolicyImpl(int startDelay, bool isStartDelayInherited, string virtualMachineId, string virtualMachineName, string vmHostId, string vmHostUid, VmStartAction startAction, int? startOrder, VmStopAction stopAction, bool isStopActionInherited,
         int stopDelay, bool isStopDelayInherited, bool waitForHeartbeat, bool isWaitForHeartbeatInherited, VIAutomation client, AutoStartPowerInfo autoStartPowerInfo)
      {
         // The client must not be null, because its ConnectionId is read below. A null client
         // throws before the object is built.
         _client = client;
         _startDelay = startDelay;
         _isStartDelayInherited = isStartDelayInherited;
         _vmId = virtualMachineId;
         _virtualMachineName = virtualMachineName;
         _vmHostId = vmHostId;
         _startAction = startAction;
         _startOrder = startOrder;
         _stopAction = stopAction;
         _isStopActionInherited = isStopActionInherited;
         _stopDelay = stopDelay;
         _isStopDelayInherited = isStopDelayInherited;
         _waitForHeartbeat = waitForHeartbeat;
         _isWaitForHeartbeatInherited = isWaitForHeartbeatInherited;
         // Only the connection id is kept for the interop Client property. The direct _client
         // reference is used for loading the VM.
         _connectionId = client.ConnectionId;
         _extensionData = autoStartPowerInfo;
         // The host uid is used only here to derive _uid and is not stored on its own.
         _uid = DistinguishedName.AppendRdn(vmHostUid, "VMStartPolicy", virtualMachineId);
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Initializes the virtual machine object
      /// </summary>
      private void InitializeVM()
      {
         // Takes the first result without checking the count. If the VM no longer exists on the
         // server, the result may be empty and this index throws.
         _vm = _client.InventoryService.GetVM(new string[] { _vmId }, null, null, null, true, null, null)[0];
      }
      #endregion
   }
}
