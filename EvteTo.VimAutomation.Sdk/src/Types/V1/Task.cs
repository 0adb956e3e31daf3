namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// A task running on a server or on the client.
   /// </summary>
   public interface Task : VIObject
   {
      string Description { get; }

      float PercentComplete { get; }

      TaskState State { get; }
   }
}
