namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Ovf.Import
{
   /// <summary>
   /// Asked between the steps of an import; returns true when the caller wants the import stopped.
   /// </summary>
   public delegate bool CheckStoppingDelegate();
}
