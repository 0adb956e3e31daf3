namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A catalog of an organization, holding vApp templates and media.
   /// </summary>
   public interface Catalog : CIObject
   {
      /// <summary>
      /// The server's view of the object.
      /// </summary>
      object ExtensionData { get; }

      /// <summary>
      /// The organization the object belongs to.
      /// </summary>
      Org Org { get; }
   }
}
