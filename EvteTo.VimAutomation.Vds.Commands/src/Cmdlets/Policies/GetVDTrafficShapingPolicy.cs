/*
 * Reads the traffic-shaping policy for one traffic direction from distributed switches, port
 * groups or ports. The cmdlet adds a mandatory Direction parameter to GetVDPolicyBaseCmdlet and
 * passes it, with each connection's object list, to GetVDTrafficShapingPolicyWorker. The worker's
 * constructor sorts that list by runtime type into three typed arrays. DoWork then queries the
 * policy service for only one of those arrays and writes each returned policy as a separate output
 * item.
 */
using System.Management.Automation;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies {
   [OutputType(typeof(TrafficShapingPolicy))]
   [Cmdlet(VerbsCommon.Get, "VDTrafficShapingPolicy")]
   public class GetVDTrafficShapingPolicy : GetVDPolicyBaseCmdlet {
      #region Cmdlet Parameters

      [Parameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      [ViParameter(Mandatory = true)]
      public TrafficDirection Direction { get; set; }

      #endregion

      #region Override Methods

      public override CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         // Direction is copied into the worker when the worker is created, so every query the
         // worker makes uses that value.
         return new GetVDTrafficShapingPolicyWorker(moList, Direction, connectionId, outputSink);
      }

      #endregion
   }

   public class GetVDTrafficShapingPolicyWorker : VDCmdletWorker
   {
      #region Fields

      /// <summary>
      /// The constructor fills these fields once and DoWork reads them. When no object of a kind is
      /// present, its array is empty rather than null.
      /// </summary>
      private readonly TrafficDirection _direction;
      private readonly VDSwitchInterop[] _switches;
      private readonly VDPortgroupInterop[] _portgroups;
      private readonly VDPortInterop[] _ports;

      #endregion

      #region Constructors
      public GetVDTrafficShapingPolicyWorker(List<VIObjectCoreInterop> moList, TrafficDirection direction, string connectionId, ThreadSafeList outputSink)
         : base(outputSink, connectionId, moList)
      {
         _direction = direction;

         List<VDSwitchInterop> switches = new List<VDSwitchInterop>();
         List<VDPortgroupInterop> portgroups = new List<VDPortgroupInterop>();
         List<VDPortInterop> ports = new List<VDPortInterop>();

         // When moList is empty the loop is skipped and all three arrays end up empty, so DoWork
         // writes nothing.
         if (!CommonUtil.IsEmpty(moList))
         {
            foreach (var viObjectCoreInterop in moList)
            {
               // The checks run in order, so an object that passes an earlier check is never
               // tested against a later one. An object that matches none of the three checks is
               // dropped without any message.
               if (viObjectCoreInterop is DistributedSwitchInterop)
               {
                  switches.Add((VDSwitchInterop)viObjectCoreInterop);
               }
               else if (viObjectCoreInterop is DistributedPortGroupInterop)
               {
                  portgroups.Add((VDPortgroupInterop)viObjectCoreInterop);
               }
               else if (viObjectCoreInterop is VDPortInterop)
               {
                  ports.Add((VDPortInterop)viObjectCoreInterop);
               }
            }
         }

         _switches = switches.ToArray();
         _portgroups = portgroups.ToArray();
         _ports = ports.ToArray();
      }
      #endregion

      #region Override Methods

      protected override List<TaskInterop> DoWork(List<ViCore.Interop.V1.VIObjectCoreInterop> moList)
      {
         // Only the first non-empty array is queried. For example, with 2 switches and 3 ports
         // bound, only the 2 switches are read and the ports produce no output.
         if (CommonUtil.HasValue(_switches))
         {
            foreach (var policy in Client.VDPolicyService.GetVDTrafficShapingPolicyPolicy(_switches, _direction))
            {
               WriteOutput(policy);
            }
         }
         else if (CommonUtil.HasValue(_portgroups))
         {
            foreach (var policy in Client.VDPolicyService.GetVDTrafficShapingPolicyPolicy(_portgroups, _direction))
            {
               WriteOutput(policy);
            }
         }
         else if (CommonUtil.HasValue(_ports))
         {
            foreach (var policy in Client.VDPolicyService.GetVDTrafficShapingPolicyPolicy(_ports, _direction))
            {
               WriteOutput(policy);
            }
         }

         // No task list is returned, because the reads finish inside this method.
         return null;
      }

      #endregion

   }
}
