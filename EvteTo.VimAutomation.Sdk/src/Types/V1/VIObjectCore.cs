namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// The least an object of the model has: a unique id, which is a distinguished name whose
   /// connection part tells the server the object lives on (see <see cref="DistinguishedName"/>).
   /// </summary>
   public interface VIObjectCore
   {
      string Uid { get; }
   }
}
