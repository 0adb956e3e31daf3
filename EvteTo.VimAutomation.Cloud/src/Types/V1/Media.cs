namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A media file (ISO or floppy image) in a catalog.
   /// </summary>
   public interface Media : CIObject
   {
   }
}
