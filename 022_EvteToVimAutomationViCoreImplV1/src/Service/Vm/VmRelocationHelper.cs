namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
   /// <summary>
   /// Moves virtual machines on the connection of the client; one helper per move.
   /// </summary>
   internal class VmRelocationHelper
   {
      private readonly VimClient _client;

      public VmRelocationHelper(VimClient client)
      {
         _client = client;
      }
   }
}
