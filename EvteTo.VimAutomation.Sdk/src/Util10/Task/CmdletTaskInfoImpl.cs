using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Sdk.Util10.Task
{
   /// <summary>
   /// Builds the cmdlet information of a task when the task object is created.
   /// </summary>
   public delegate CmdletTaskInfo CmdletTaskInfoProvider(EvteTo.VimAutomation.Sdk.Types.V1.Task task);

   /// <summary>
   /// The cmdlet operation that started a task and whether the cmdlet returns without waiting.
   /// </summary>
   public class CmdletTaskInfoImpl : CmdletTaskInfo
   {
      private readonly CmdletTaskName _name;
      private readonly bool _isRequestedAsync;

      public CmdletTaskInfoImpl(CmdletTaskName name, bool isRequestedAsync)
      {
         _name = name;
         _isRequestedAsync = isRequestedAsync;
      }

      public CmdletTaskName Name
      {
         get { return _name; }
      }

      public bool IsRequestedAsync
      {
         get { return _isRequestedAsync; }
      }
   }

   /// <summary>
   /// Cmdlet information that also converts the result of the task when it succeeds.
   /// </summary>
   public interface ResultConvertingCmdletTaskInfo : CmdletTaskInfo
   {
      bool ConvertsOnSuccess { get; }

      object ConvertResultOnSuccess(TaskInterop task, object taskInfo);
   }

   public class ResultConvertingCmdletTaskInfoImpl : CmdletTaskInfoImpl, ResultConvertingCmdletTaskInfo
   {
      /// <summary>
      /// Returns the result of the succeeded task from the task and its server information.
      /// </summary>
      public delegate object ResultConverter(TaskInterop task, object taskInfo);

      private readonly ResultConverter _converter;

      public ResultConvertingCmdletTaskInfoImpl(CmdletTaskName name, bool isRequestedAsync, ResultConverter converter)
         : base(name, isRequestedAsync)
      {
         _converter = converter;
      }

      /// <summary>
      /// False when no converter was given.
      /// </summary>
      public bool ConvertsOnSuccess
      {
         get { return _converter != null; }
      }

      public object ConvertResultOnSuccess(TaskInterop task, object taskInfo)
      {
         return _converter(task, taskInfo);
      }
   }
}
