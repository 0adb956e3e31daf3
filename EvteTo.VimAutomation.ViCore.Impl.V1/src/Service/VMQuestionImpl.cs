using EvteTo.VimAutomation.ViCore.Interop.V1.VM;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// A question that a virtual machine waits on an answer for.
   /// </summary>
   public class VMQuestionImpl : VIObjectImpl, VMQuestionInterop
   {
      public VMQuestionImpl(VimClient client, string vmId, EvteTo.Vim.VirtualMachineQuestionInfo question)
         : base(question.Id, question.Text, "VMQuestion", client)
      {
         VMId = vmId;
      }

      public string QuestionId
      {
         get { return _id; }
      }

      public string VMId { get; private set; }

      public string Text
      {
         get { return _name; }
      }
   }
}
