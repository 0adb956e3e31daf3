namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A vApp template in a catalog, from which vApps are created.
   /// </summary>
   public interface CIVAppTemplate : CIObject
   {
      /// <summary>
      /// The server's view of the object.
      /// </summary>
      object ExtensionData { get; }
   }
}
