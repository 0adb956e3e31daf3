namespace EvteTo.VimAutomation.vROps.Types.V1
{
   // The server sends these values as upper-case words, some with underscores (for example
   // DATA_RECEIVING); they are read by name, ignoring case and the underscores.

   public enum OMAlertStatus
   {
      Active,
      Canceled,
      Updated,
      Suspended
   }

   public enum OMAlertControlState
   {
      Open,
      Assigned,
      Suspended,
      Suppressed
   }

   public enum OMImpact
   {
      Health,
      Risk,
      Efficiency
   }

   public enum OMCriticality
   {
      Unknown,
      None,
      Information,
      Warning,
      Immediate,
      Critical,
      Automatic
   }

   /// <summary>
   /// The change Set-OMAlert makes to an alert.
   /// </summary>
   public enum OMAlertChangeStateActionTypeEnum
   {
      SUSPENSION,
      OWNERSHIP_TAKE,
      OWNERSHIP_RELEASE,
      CANCELLATION
   }

   /// <summary>
   /// Unit of the interval between stat samples; sent to the server in upper case.
   /// </summary>
   public enum OMStatIntervalType
   {
      Minutes,
      Hours,
      Seconds,
      Days,
      Weeks,
      Months,
      Years
   }

   /// <summary>
   /// How the samples within one interval are combined; sent to the server in upper case.
   /// </summary>
   public enum OMStatRollupType
   {
      Sum,
      Avg,
      Min,
      Max,
      None,
      Latest,
      Count
   }

   public enum OMResourceHealth
   {
      Green,
      Yellow,
      Orange,
      Red,
      Grey
   }

   public enum OMResourceDataCollectionStatus
   {
      None,
      Error,
      Unknown,
      DoNotDisplay,
      DataReceiving,
      OldDataReceiving,
      NoDataReceiving,
      NoParentMonitoring,
      CollectorDown
   }

   public enum OMResourceState
   {
      None,
      Stopped,
      Starting,
      Started,
      Stopping,
      Updating,
      Failed,
      Maintained,
      MaintainedManual,
      Removing,
      NotExisting,
      Unknown
   }
}
