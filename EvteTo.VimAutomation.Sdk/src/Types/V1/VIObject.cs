namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// A named object of the model with its server-side id.
   /// </summary>
   public interface VIObject : VIObjectCore, NamedObject
   {
      string Id { get; }
   }
}
