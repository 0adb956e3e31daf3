namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// An object that can be found by name (object-by-name parameters, not-found reports).
   /// </summary>
   public interface NamedObject
   {
      string Name { get; }
   }
}
