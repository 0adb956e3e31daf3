namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// The state of a server or client-side task. Success, Error, Done and Failed are final.
   /// </summary>
   public enum TaskState
   {
      Queued,
      Running,
      Success,
      Error,
      Done,
      Failed
   }
}
