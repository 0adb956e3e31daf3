namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A virtual data center of an organization.
   /// </summary>
   public interface OrgVdc : CIObject
   {
      /// <summary>
      /// The server's view of the object.
      /// </summary>
      object ExtensionData { get; }

      /// <summary>
      /// The organization the object belongs to.
      /// </summary>
      Org Org { get; }

      /// <summary>
      /// The provider vDC whose resources the vDC uses; null when the user cannot see it.
      /// </summary>
      ProviderVdc ProviderVdc { get; }
   }
}
