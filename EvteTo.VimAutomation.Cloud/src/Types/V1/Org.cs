namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// An organization of the cloud server.
   /// </summary>
   public interface Org : CIObject
   {
   }
}
