namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A pool of networks from which the networks of the organization vDCs are made.
   /// </summary>
   public interface NetworkPool : CIObject
   {
   }
}
