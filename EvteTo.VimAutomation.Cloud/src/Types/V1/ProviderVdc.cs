namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A provider vDC, the resources of the provider from which organization vDCs are made.
   /// </summary>
   public interface ProviderVdc : CIObject
   {
   }
}
