namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A datastore of a provider vDC.
   /// </summary>
   public interface CIDatastoreInterop : CIObjectInterop
   {
   }
}
