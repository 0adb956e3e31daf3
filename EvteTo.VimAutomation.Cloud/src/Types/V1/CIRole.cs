namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A role, the set of rights given to users.
   /// </summary>
   public interface CIRole : CIObject
   {
   }
}
