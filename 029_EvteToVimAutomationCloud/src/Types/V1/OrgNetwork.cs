namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A network of an organization.
   /// </summary>
   public interface OrgNetwork : CIObject
   {
      /// <summary>
      /// The organization the network belongs to.
      /// </summary>
      Org Org { get; }
   }
}
