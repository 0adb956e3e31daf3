namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A user of an organization.
   /// </summary>
   public interface CIUser : CIObject
   {
      /// <summary>
      /// The organization the object belongs to.
      /// </summary>
      Org Org { get; }
   }
}
