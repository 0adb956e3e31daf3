namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// The status of a vApp, a vApp template or a VM. The values are the status codes the server
   /// reports, so a status read from the server converts by a cast; Other stands for no status.
   /// </summary>
   public enum CIVAppStatus
   {
      FailedCreation = -1,
      Unresolved = 0,
      Resolved = 1,
      Deployed = 2,
      Suspended = 3,
      PoweredOn = 4,
      WaitingForInput = 5,
      Unknown = 6,
      Unrecognized = 7,
      PoweredOff = 8,
      InconsistentState = 9,
      Mixed = 10,
      DescriptorPending = 11,
      CopyingContents = 12,
      DiskContentsPending = 13,
      Quarantined = 14,
      QuarantineExpired = 15,
      Rejected = 16,
      TransferTimeout = 17,
      Undeployed = 18,
      PartiallyDeployed = 19,
      Other = 20
   }

   /// <summary>
   /// How a vApp network reaches its parent network: through a router, directly, or not at all.
   /// </summary>
   public enum CIVAppNetworkConnectionType
   {
      Routed,
      Isolated,
      Direct,
      Unknown
   }

   /// <summary>
   /// How a network adapter of a VM gets its IP address. UNKNOWN stands for a mode the server
   /// reports that none of the others matches.
   /// </summary>
   public enum IPAddressAllocationMode
   {
      NONE,
      MANUAL,
      POOL,
      DHCP,
      UNKNOWN
   }

   /// <summary>
   /// What starting a vApp does to one of its VMs.
   /// </summary>
   public enum CIVMStartAction
   {
      None,
      PowerOn
   }

   /// <summary>
   /// What stopping a vApp does to one of its VMs.
   /// </summary>
   public enum CIVMStopAction
   {
      PowerOff,
      GuestShutdown
   }

   /// <summary>
   /// The status of a provider vDC. The values are the status codes the server reports.
   /// </summary>
   public enum ProviderVdcStatus
   {
      FailedCreation = -1,
      NotReady = 0,
      Ready = 1,
      Unknown = 2,
      Unrecognized = 3
   }

   /// <summary>
   /// The kind of user a connection is logged in with: a user of the system organization
   /// administers the provider side; any other user works inside its organization.
   /// </summary>
   public enum CIUserType
   {
      ProviderAdmin,
      OrgUser
   }

   /// <summary>
   /// The kind of a media file.
   /// </summary>
   public enum MediaType
   {
      Iso,
      Floppy
   }
}
