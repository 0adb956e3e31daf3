namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A VM of a vApp template.
   /// </summary>
   public interface CIVMTemplate : CIObject
   {
   }
}
