// Stand-in for the VI server and its client binding (EvteTo.Vim): enumerations.

namespace EvteTo.Vim
{
   /// <summary>Enumeration <c>AutoStartWaitHeartbeatSetting</c>.</summary>
   public enum AutoStartWaitHeartbeatSetting
   {
      yes,
      no,
      systemDefault
   }

   /// <summary>Enumeration <c>ClusterDasFdmAvailabilityState</c>.</summary>
   public enum ClusterDasFdmAvailabilityState
   {
      uninitialized,
      election,
      master,
      connectedToMaster,
      networkPartitionedFromMaster,
      networkIsolated,
      hostDown,
      initializationError,
      uninitializationError,
      fdmUnreachable
   }

   /// <summary>Enumeration <c>DatastoreSummaryMaintenanceModeState</c>.</summary>
   public enum DatastoreSummaryMaintenanceModeState
   {
      normal,
      enteringMaintenance,
      inMaintenance
   }

   /// <summary>Enumeration <c>DistributedVirtualPortgroupPortgroupType</c>.</summary>
   public enum DistributedVirtualPortgroupPortgroupType
   {
      earlyBinding,
      lateBinding,
      ephemeral
   }

   /// <summary>Enumeration <c>DpmBehavior</c>.</summary>
   public enum DpmBehavior
   {
      manual,
      automated
   }

   /// <summary>Enumeration <c>ArrayUpdateOperation</c>.</summary>
   public enum ArrayUpdateOperation
   {
      add,
      remove,
      edit
   }

   /// <summary>Enumeration <c>DrsBehavior</c>.</summary>
   public enum DrsBehavior
   {
      manual,
      partiallyAutomated,
      fullyAutomated
   }

   /// <summary>Enumeration <c>EventFilterSpecRecursionOption</c>.</summary>
   public enum EventFilterSpecRecursionOption
   {
      self,
      children,
      all
   }

   /// <summary>Enumeration <c>FibreChannelPortType</c>.</summary>
   public enum FibreChannelPortType
   {
      fabric,
      loop,
      pointToPoint,
      unknown
   }

   /// <summary>Enumeration <c>GuestFileType</c>.</summary>
   public enum GuestFileType
   {
      file,
      directory,
      symlink
   }

   /// <summary>Enumeration <c>HostConfigChangeMode</c>.</summary>
   public enum HostConfigChangeMode
   {
      modify,
      replace
   }

   /// <summary>Enumeration <c>HostConfigChangeOperation</c>.</summary>
   public enum HostConfigChangeOperation
   {
      add,
      remove,
      edit
   }

   /// <summary>Enumeration <c>HostFirewallRuleDirection</c>.</summary>
   public enum HostFirewallRuleDirection
   {
      inbound,
      outbound
   }

   /// <summary>Enumeration <c>HostSystemConnectionState</c>.</summary>
   public enum HostSystemConnectionState
   {
      connected,
      notResponding,
      disconnected
   }

   /// <summary>Enumeration <c>HostSystemPowerState</c>.</summary>
   public enum HostSystemPowerState
   {
      poweredOn,
      poweredOff,
      standBy,
      unknown
   }

   /// <summary>Enumeration <c>HostVirtualNicManagerNicType</c>.</summary>
   public enum HostVirtualNicManagerNicType
   {
      vmotion,
      faultToleranceLogging,
      vSphereReplication,
      vSphereReplicationNFC,
      management,
      vsan,
      vSphereProvisioning
   }

   /// <summary>Enumeration <c>TaskInfoState</c>.</summary>
   public enum TaskInfoState
   {
      queued,
      running,
      success,
      error
   }

   /// <summary>Enumeration <c>VirtualDeviceConfigSpecFileOperation</c>.</summary>
   public enum VirtualDeviceConfigSpecFileOperation
   {
      create,
      destroy,
      replace
   }

   /// <summary>Enumeration <c>VirtualDeviceConfigSpecOperation</c>.</summary>
   public enum VirtualDeviceConfigSpecOperation
   {
      add,
      remove,
      edit
   }

   /// <summary>Enumeration <c>VirtualDiskAdapterType</c>.</summary>
   public enum VirtualDiskAdapterType
   {
      ide,
      busLogic,
      lsiLogic
   }

   /// <summary>Enumeration <c>VirtualDiskType</c>.</summary>
   public enum VirtualDiskType
   {
      preallocated,
      thin,
      seSparse,
      rdm,
      rdmp,
      raw,
      delta,
      sparse2Gb,
      thick2Gb,
      eagerZeroedThick,
      sparseMonolithic,
      flatMonolithic,
      thick
   }

   /// <summary>Enumeration <c>VirtualMachineConnectionState</c>.</summary>
   public enum VirtualMachineConnectionState
   {
      connected,
      disconnected,
      orphaned,
      inaccessible,
      invalid
   }

   /// <summary>Enumeration <c>VirtualMachinePowerState</c>.</summary>
   public enum VirtualMachinePowerState
   {
      poweredOff,
      poweredOn,
      suspended
   }

   /// <summary>Enumeration <c>VirtualMachineRelocateDiskMoveOptions</c>.</summary>
   public enum VirtualMachineRelocateDiskMoveOptions
   {
      moveAllDiskBackingsAndAllowSharing,
      moveAllDiskBackingsAndDisallowSharing,
      moveChildMostDiskBacking,
      createNewChildDiskBacking,
      moveAllDiskBackingsAndConsolidate
   }

   /// <summary>Enumeration <c>VirtualMachineRelocateTransformation</c>.</summary>
   public enum VirtualMachineRelocateTransformation
   {
      flat,
      sparse
   }

   /// <summary>Enumeration <c>VirtualMachineToolsStatus</c>.</summary>
   public enum VirtualMachineToolsStatus
   {
      toolsNotInstalled,
      toolsNotRunning,
      toolsOld,
      toolsOk
   }

   /// <summary>Enumeration <c>VirtualSCSISharing</c>.</summary>
   public enum VirtualSCSISharing
   {
      noSharing,
      virtualSharing,
      physicalSharing
   }

   /// <summary>Enumeration <c>VirtualMachineGuestOsIdentifier</c>.</summary>
   public enum VirtualMachineGuestOsIdentifier
   {
      dosGuest,
      win31Guest,
      win95Guest,
      win98Guest,
      winMeGuest,
      winNTGuest,
      win2000ProGuest,
      win2000ServGuest,
      win2000AdvServGuest,
      winXPHomeGuest,
      winXPProGuest,
      winXPPro64Guest,
      winNetWebGuest,
      winNetStandardGuest,
      winNetEnterpriseGuest,
      winNetDatacenterGuest,
      winNetBusinessGuest,
      winNetStandard64Guest,
      winNetEnterprise64Guest,
      winLonghornGuest,
      winLonghorn64Guest,
      winNetDatacenter64Guest,
      winVistaGuest,
      winVista64Guest,
      windows7Guest,
      windows7_64Guest,
      windows7Server64Guest,
      windows8Guest,
      windows8_64Guest,
      windows8Server64Guest,
      windows9Guest,
      windows9_64Guest,
      windows9Server64Guest,
      windowsHyperVGuest,
      freebsdGuest,
      freebsd64Guest,
      redhatGuest,
      rhel2Guest,
      rhel3Guest,
      rhel3_64Guest,
      rhel4Guest,
      rhel4_64Guest,
      rhel5Guest,
      rhel5_64Guest,
      rhel6Guest,
      rhel6_64Guest,
      rhel7Guest,
      rhel7_64Guest,
      centosGuest,
      centos64Guest,
      oracleLinuxGuest,
      oracleLinux64Guest,
      suseGuest,
      suse64Guest,
      slesGuest,
      sles64Guest,
      sles10Guest,
      sles10_64Guest,
      sles11Guest,
      sles11_64Guest,
      sles12Guest,
      sles12_64Guest,
      nld9Guest,
      oesGuest,
      sjdsGuest,
      mandrakeGuest,
      mandrivaGuest,
      mandriva64Guest,
      turboLinuxGuest,
      turboLinux64Guest,
      ubuntuGuest,
      ubuntu64Guest,
      debian4Guest,
      debian4_64Guest,
      debian5Guest,
      debian5_64Guest,
      debian6Guest,
      debian6_64Guest,
      debian7Guest,
      debian7_64Guest,
      debian8Guest,
      debian8_64Guest,
      asianux3Guest,
      asianux3_64Guest,
      asianux4Guest,
      asianux4_64Guest,
      opensuseGuest,
      opensuse64Guest,
      fedoraGuest,
      fedora64Guest,
      coreos64Guest,
      other24xLinuxGuest,
      other26xLinuxGuest,
      otherLinuxGuest,
      other3xLinuxGuest,
      genericLinuxGuest,
      other24xLinux64Guest,
      other26xLinux64Guest,
      other3xLinux64Guest,
      otherLinux64Guest,
      solaris6Guest,
      solaris7Guest,
      solaris8Guest,
      solaris9Guest,
      solaris10Guest,
      solaris10_64Guest,
      solaris11_64Guest,
      os2Guest,
      eComStationGuest,
      eComStation2Guest,
      netware4Guest,
      netware5Guest,
      netware6Guest,
      openServer5Guest,
      openServer6Guest,
      unixWare7Guest,
      darwinGuest,
      darwin64Guest,
      darwin10Guest,
      darwin10_64Guest,
      darwin11Guest,
      darwin11_64Guest,
      darwin12_64Guest,
      darwin13_64Guest,
      darwin14_64Guest,
      vmkernelGuest,
      vmkernel5Guest,
      vmkernel6Guest,
      otherGuest,
      otherGuest64
   }
}
