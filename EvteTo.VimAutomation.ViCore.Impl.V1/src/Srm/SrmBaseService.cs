
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
   /// <summary>
   /// Base SRM service interop.
   /// </summary>
   internal class SrmBaseService
   {
      /// <summary>
      /// Derived services reach the SRM client through this; it is set only by the constructor.
      /// </summary>
      protected SrmClientImpl Client { get; private set; }

      public SrmBaseService(SrmClientImpl client)
      {
         Client = client;
      }
   }
}
