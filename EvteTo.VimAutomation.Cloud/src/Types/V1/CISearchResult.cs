namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// The result of a search on one cloud server connection.
   /// </summary>
   public interface CISearchResult
   {
   }
}
