using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
   /// <summary>
   /// The cmdlet information of a move task: the items moved and where they go.
   /// </summary>
   public class MoveTaskInfoImpl : CmdletTaskInfoImpl
   {
      public MoveTaskInfoImpl(CmdletTaskName name, bool isRequestedAsync, VIObjectInterop[] itemList, VIObjectInterop destination)
         : base(name, isRequestedAsync)
      {
         ItemList = itemList;
         Destination = destination;
      }

      public VIObjectInterop[] ItemList { get; private set; }

      public VIObjectInterop Destination { get; private set; }
   }
}
