namespace EvteTo.VimAutomation.Sdk.Interop.V1
{
   /// <summary>
   /// A name given to an object-by-name parameter whose object is looked up later, per
   /// connection, by the <c>ObnSelector</c>. A component registers, for each interface that can
   /// be given by name, a wrapper type that implements both the interface and StringWrapper.
   /// </summary>
   public interface StringWrapper
   {
      string String { get; }
   }
}
