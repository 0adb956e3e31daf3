namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A network of the provider that connects the cloud to the outside.
   /// </summary>
   public interface ExternalNetwork : CIObject
   {
   }
}
