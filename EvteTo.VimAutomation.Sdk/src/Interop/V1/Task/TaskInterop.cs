using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Sdk.Interop.V1.Task
{
   /// <summary>
   /// A task as the services return it to the cmdlets, which wait on it through
   /// <see cref="CoreTaskService.WaitForTask"/>.
   /// </summary>
   public interface TaskInterop : EvteTo.VimAutomation.Sdk.Types.V1.Task, VIObjectCoreInterop
   {
   }

   /// <summary>
   /// A task that runs on the client. Errors that do not stop it are collected in
   /// <see cref="NonTerminatingErrorList"/> and reported when it completes.
   /// </summary>
   public interface ClientSideTask : TaskInterop
   {
      IList<Exception> NonTerminatingErrorList { get; }
   }

   /// <summary>
   /// What the cmdlet that started a task wants to know about it when it completes.
   /// </summary>
   public interface CmdletTaskInfo
   {
      CmdletTaskName Name { get; }

      bool IsRequestedAsync { get; }
   }

   /// <summary>
   /// The name of the cmdlet operation that started a task.
   /// </summary>
   public class CmdletTaskName
   {
      private readonly string _name;

      public CmdletTaskName(string name)
      {
         _name = name;
      }

      public string Name
      {
         get { return _name; }
      }

      public override string ToString()
      {
         return _name;
      }
   }

   /// <summary>
   /// Called while a task is waited on: with isCompleted false for progress, and once with
   /// isCompleted true and the converted result (an exception object for a failed task).
   /// </summary>
   public delegate void ProgressCallback(TaskInterop task, object result, bool isCompleted);

   /// <summary>
   /// Called when the work of a client-side task has finished; returns the task's result.
   /// </summary>
   public delegate object TaskCompletedCallback(ClientSideTask task, object result);
}
