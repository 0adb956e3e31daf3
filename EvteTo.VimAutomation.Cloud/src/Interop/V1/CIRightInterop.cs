namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A right that roles are made of.
   /// </summary>
   public interface CIRightInterop : CIObjectInterop
   {
   }
}
