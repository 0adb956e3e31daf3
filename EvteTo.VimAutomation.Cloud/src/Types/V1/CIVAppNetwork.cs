namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A network of a vApp.
   /// </summary>
   public interface CIVAppNetwork : CIObject
   {
      /// <summary>
      /// The vApp the network belongs to.
      /// </summary>
      CIVApp VApp { get; }
   }
}
