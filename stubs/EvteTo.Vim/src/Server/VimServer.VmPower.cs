// Stand-in for the VI server (EvteTo.Vim): powering virtual machines on and off, suspending and
// resetting them, and the question a machine registered from its files asks when it is first
// powered on.
using System;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private object VirtualMachine_PowerOnVM_Task(MoObject self, ManagedObjectReference host)
      {
         return PowerTask(self, "VirtualMachine.powerOn", VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.suspended);
      }

      private object VirtualMachine_PowerOffVM_Task(MoObject self)
      {
         return PowerTask(self, "VirtualMachine.powerOff", VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.suspended);
      }

      private object VirtualMachine_SuspendVM_Task(MoObject self)
      {
         return PowerTask(self, "VirtualMachine.suspend", VirtualMachinePowerState.suspended, VirtualMachinePowerState.poweredOn);
      }

      private object VirtualMachine_ResetVM_Task(MoObject self)
      {
         return PowerTask(self, "VirtualMachine.reset", VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.poweredOn);
      }

      /// <summary>
      /// Puts a machine that is in one of the states from into the state to. A power-on of a
      /// machine with a question to ask first stays running until the question is answered.
      /// </summary>
      private ManagedObjectReference PowerTask(MoObject vm, string descriptionId, VirtualMachinePowerState to, params VirtualMachinePowerState[] from)
      {
         var runtime = vm.Get<VirtualMachineRuntimeInfo>("runtime");
         var question = to == VirtualMachinePowerState.poweredOn ? vm.Get<VirtualMachineQuestionInfo>("powerOnQuestion") : null;
         ManagedObjectReference task = RunTask(vm, descriptionId, () =>
         {
            if (vm.Get<VirtualMachineConfigInfo>("config")?.Template == true || !from.Contains(runtime.PowerState))
            {
               throw Fault(new InvalidState(), "The operation is not allowed in the current power state (" + runtime.PowerState + ") of " + vm.Name + ".");
            }
            if (question == null)
            {
               runtime.PowerState = to;
               runtime.BootTime = to == VirtualMachinePowerState.poweredOn ? DateTime.UtcNow : runtime.BootTime;
               LogEvent(vm.Name + " is " + to);
            }
            return null;
         });
         var info = Find(task).Get<TaskInfo>("info");
         if (question != null && info.State == TaskInfoState.success)
         {
            info.State = TaskInfoState.running;
            info.Progress = 0;
            info.CompleteTime = null;
            runtime.Question = question;
            vm.Props.Remove("powerOnQuestion");
            vm.Props["pendingPowerOn"] = task;
         }
         return task;
      }

      /// <summary>The question of a machine whose files were registered: moved or copied.</summary>
      private VirtualMachineQuestionInfo MovedOrCopiedQuestion(string vmName)
      {
         return new VirtualMachineQuestionInfo
         {
            Id = "_vmx" + _nextId++,
            Text = "This virtual machine " + vmName + " might have been moved or copied. Did you move it or copy it?",
            Choice = new ChoiceOption
            {
               ChoiceInfo = new[] { "Cancel", "I Moved It", "I Copied It" }.Select((label, i) => new ElementDescription { Key = i.ToString(), Label = label, Summary = label }).ToArray(),
               DefaultIndex = 2
            }
         };
      }

      /// <summary>
      /// Ends the power-on that waited for the answer: the first choice cancels it, another
      /// powers the machine on (a copy with a new identity).
      /// </summary>
      private void EndPendingPowerOn(MoObject vm, string answerChoice)
      {
         MoObject task = TryFind(vm.Get<ManagedObjectReference>("pendingPowerOn"));
         if (task == null)
         {
            return;
         }
         vm.Props.Remove("pendingPowerOn");
         var info = task.Get<TaskInfo>("info");
         if (answerChoice == "0")
         {
            info.State = TaskInfoState.error;
            info.Cancelled = true;
            info.Error = new LocalizedMethodFault { Fault = new InvalidState(), LocalizedMessage = "The power-on of " + vm.Name + " was canceled." };
         }
         else
         {
            if (answerChoice == "2")
            {
               vm.Get<VirtualMachineConfigInfo>("config").Uuid = Guid.NewGuid().ToString();
            }
            var runtime = vm.Get<VirtualMachineRuntimeInfo>("runtime");
            runtime.PowerState = VirtualMachinePowerState.poweredOn;
            runtime.BootTime = DateTime.UtcNow;
            info.State = TaskInfoState.success;
            LogEvent(vm.Name + " is " + runtime.PowerState);
         }
         info.Progress = 100;
         info.CompleteTime = DateTime.UtcNow;
      }
   }
}
