namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A vApp: a set of VMs with their networks, deployed and leased together.
   /// </summary>
   public interface CIVApp : CIObject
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
