using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using Strings = EvteTo.VimAutomation.Vds.Commands.Resources.Strings;


namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
   /// <summary>
   /// <para type="synopsis">sets blocked policy for ports in port group</para>
   /// <para type="description">The SetVDBlockedPolicy cmdlet sets the blocked policy for all the ports in a port group.</para>
   /// <example>
   ///     <para>-------- EXAMPLE 1 --------</para>
   ///     <para></para>
   ///     <para></para>
   ///     <para>PS C:\> $blocked = Get-VDBlockedPolicy -Policy PG1</para>
   ///     <para></para>
   ///     <para>PS C:\> Set-VDBlockedPolicy -Policy $blocked -BlockedInherited $true</para>
   ///     <para></para>
   ///     <para>Sets the blocked policy associated with port group PG1.</para>
   ///     <para></para>
   /// </example>
   /// </summary>
   [OutputType(typeof(BlockedPolicy))]
   [Cmdlet(VerbsCommon.Set, "VDBlockedPolicy", ConfirmImpact = ConfirmImpact.Medium, DefaultParameterSetName = "Default", SupportsShouldProcess = true)]
   public class SetVDBlockedPolicy : VDCmdletBase
   {
      #region cmdlet parameters

      /// <summary>
      /// Blocked policy of ports. This parameter is mandatory.
      /// </summary>
      [ViParameter(Mandatory = true)]
      [Parameter(ValueFromPipeline = true, Position = 1)]
      [ValidateNotNullOrEmpty]
      public BlockedPolicy[] Policy { get; set; }

      /// <summary>
      /// Set to true to block traffic for all ports in the port group. This parameter can be null.
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool Blocked { get; set; }

      /// <summary>
      /// Set to true to use the blocked policy of the port group hierarchy. This parameter can be null.
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool BlockedInherited { get; set; }
      #endregion

      #region Overrides

      /// <summary>
      /// base class implementation of GetMoListFromCmdletParameter API
      /// </summary>
      /// <param name="moList">the moreObject corresponding to the
      /// blocked policy</param>
      /// <param name="parameterName">name of the parameters associated
      /// with the cmdlet</param>
      /// <param name="isServerParameterObnOnly">true if the cmdlet uses
      /// the server parameter to obtain morObject,otherwise false.</param>
      protected override void GetMoListFromCmdletParameter(
         out IList<VIObjectCoreInterop> moList,
         out string parameterName,
         out bool isServerParameterObnOnly)
      {
         // Policies given on the command line or through the pipeline are turned into the interop
         // form that DoWork casts back to BlockedPolicy, so each element must convert to that
         // type.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy);
         // The name has to match the Policy property exactly, because it is reported against this
         // parameter when the objects cannot be resolved.
         parameterName = "Policy";
         // False means the objects come from Policy itself and the Server parameter is not used to
         // find them.
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Override default implementation. If none of the attributes are
      /// signified,this method would throw an exception.In other cases,
      /// it would return true
      /// </summary>
      /// <returns>returns true only if the proper parameters
      /// are set</returns>
      protected override bool TryValidateParameterListEx_OnProcessRecord()
      {
         // The check uses BoundParameters and not the property values, because a bool property is
         // false both when it was not given and when it was set to $false.
         if (!MyInvocation.BoundParameters.ContainsKey("Blocked") &&
             !MyInvocation.BoundParameters.ContainsKey("BlockedInherited"))
         {
            // If neither switch is given the call would change nothing, so the command stops
            // before anything is sent to the server.
            throw new ParameterBindingException(
               "At least one of Blocked or BlockedInherited must be specified.");
         }
         // Reaching this point means at least one of the two values was given explicitly.
         return true;
      }

      /// <summary>
      /// Perform the actual work required to complete the cmdlet operation.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      /// <returns>
      /// Returns null.
      /// </returns>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         // Each element is cast to BlockedPolicy, so the list must hold only the objects made from
         // Policy; any other type throws InvalidCastException inside the loop.
         foreach (BlockedPolicy p in moList)
         {
            // The message names both parameters, so the confirmation prompt lists what this change
            // would touch.
            string actionMessage = GetConfirmMessage("Blocked",
                   "BlockedInherited");
            // With -WhatIf or a declined confirmation the policy is skipped and no call is made
            // for it.
            if (ShouldProcess("BlockedPolicy", actionMessage))
            {
               try
               {
                  VDPolicyService vdPolicySvc = client.VDPolicyService;
                  // A parameter that was not given is passed as null so the service leaves that
                  // setting alone; for example, -BlockedInherited $true alone sends (null, true)
                  // and does not clear Blocked.
                  var o = vdPolicySvc.SetVDBlockedPolicy(p, MyInvocation.BoundParameters.ContainsKey("Blocked") ? (bool?)Blocked : null,
                     MyInvocation.BoundParameters.ContainsKey("BlockedInherited") ? (bool?)BlockedInherited : null);
                  // A null result is written nowhere, so the pipeline only gets policies that came
                  // back from the service.
                  if (o != null)
                     WriteObject(o);
               }
               catch (VimException.VimException vex)
               {
                  // Server faults take their own error path so that one failed policy does not
                  // stop the rest of the loop.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
               }
               catch (Exception ex)
               {
                  // Other failures become non-terminating errors tied to this connection, and the
                  // loop goes on with the next policy.
                  _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
               }
            }
         }
         // Null means no tasks: the change runs at once and is never returned as a background
         // task.
         return null;
      }
      #endregion
   }


   /// <summary>
   /// <para type="synopsis">sets security policy for ports operation in port group.</para>
   /// <para type="description">The SetVDSecurityPolicy cmdlet sets the security policies for ports present in a port group.</para>
   /// <example>
   ///     <para>-------- EXAMPLE 1 --------</para>
   ///     <para></para>
   ///     <para></para>
   ///     <para>PS C:\> $security = Get-VDSecurityPolicy -Policy PG1</para>
   ///     <para></para>
   ///     <para>PS C:\> Set-VDSecurityPolicy -Policy $security -AllowPromiscuous $true</para>
   ///     <para></para>
   ///     <para>Modifies the security policy associated with port group PG1, setting
   ///           AllowPromiscuous to true</para>
   ///     <para></para>
   /// </example>
   /// </summary>
   [OutputType(typeof(SecurityPolicy))]
   [Cmdlet(VerbsCommon.Set, "VDSecurityPolicy", ConfirmImpact = ConfirmImpact.Medium, DefaultParameterSetName = "Default", SupportsShouldProcess = true)]
   public class SetVDSecurityPolicy : VDCmdletBase
   {
      #region cmdlet parameters

      /// <summary>
      /// Security policy of the port group. This parameter is mandatory.
      /// </summary>
      [ViParameter(Mandatory = true)]
      [Parameter(ValueFromPipeline = true, Position = 0)]
      [ValidateNotNullOrEmpty]
      public SecurityPolicy[] Policy { get; set; }

      /// <summary>
      /// Flag to indicate whether to allow promiscuous mode on the port group.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool AllowPromiscuous { get; set; }

      /// <summary>
      /// Sets to true to use the promiscuous mode policy of the port group hierarchy.
      /// This parameter can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool AllowPromiscuousInherited { get; set; }

      /// <summary>
      /// Flag to indicate whether to allow forged transmits on the port group.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool ForgedTransmits { get; set; }

      /// <summary>
      /// Sets to true to use the forged transmit policy of the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool ForgedTransmitsInherited { get; set; }

      /// <summary>
      /// Sets to true to allow the source MAC address to be changed. This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool MacChanges { get; set; }

      /// <summary>
      /// Sets to true to use the value of MacChanges of the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool MacChangesInherited { get; set; }
      #endregion

      #region Overrides

      /// <summary>
      /// base class implementation of GetMoListFromCmdletParameter API
      /// </summary>
      /// <param name="moList">the moreObject corresponding to the
      /// security policy</param>
      /// <param name="parameterName">name of the parameters associated
      /// with the cmdlet</param>
      /// <param name="isServerParameterObnOnly">true if the cmdlet uses
      /// the server parameter to obtain morObject,otherwise false.</param>
      protected override void GetMoListFromCmdletParameter(
         out IList<VIObjectCoreInterop> moList,
         out string parameterName,
         out bool isServerParameterObnOnly)
      {
         // As in the blocked policy command, the elements must convert back to SecurityPolicy for
         // the cast in DoWork.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy);
         parameterName = "Policy";
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Override default implementation. If none of the attributes are
      /// signified,this method would throw an
      /// exception.In other cases,it would return true
      /// </summary>
      /// <returns>returns true only if the proper parameters
      /// are set</returns>
      protected override bool TryValidateParameterListEx_OnProcessRecord()
      {
         // All six flags are bools, so only BoundParameters can tell an explicit $false from a
         // flag that was left out.
         if (!MyInvocation.BoundParameters.ContainsKey("AllowPromiscuous") &&
             !MyInvocation.BoundParameters.ContainsKey("AllowPromiscuousInherited") &&
            !MyInvocation.BoundParameters.ContainsKey("ForgedTransmits") &&
            !MyInvocation.BoundParameters.ContainsKey("ForgedTransmitsInherited") &&
            !MyInvocation.BoundParameters.ContainsKey("MacChanges") &&
            !MyInvocation.BoundParameters.ContainsKey("MacChangesInherited"))
         {
            // An empty update is rejected here rather than sent to the server as a change that
            // does nothing.
            throw new ParameterBindingException(
               "At least one of AllowPromiscuous, AllowPromiscuousInherited, ForgedTransmits, ForgedTransmitsInherited, MacChanges, or MacChangesInherited must be specified.");
         }
         return true;
      }

      /// <summary>
      /// Perform the actual work required to complete the cmdlet operation.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      /// <returns>
      /// Returns null.
      /// </returns>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         // A cast to SecurityPolicy; any other element type fails here, outside the try block.
         foreach (SecurityPolicy p in moList)
         {
            // All six names are passed so the prompt can show every flag that might change.
            string actionMessage = GetConfirmMessage(
             "AllowPromiscuous",
             "AllowPromiscuousInherited",
             "ForgedTransmits",
             "ForgedTransmitsInherited",
              "MacChanges",
              "MacChangesInherited");

            if (ShouldProcess("SecurityPolicy", actionMessage))
            {
               try
               {
                  VDPolicyService vdPolicySvc = client.VDPolicyService;
                  // Every flag that was not given becomes null so the service keeps its current
                  // value; only the parameters the user named are changed.
                  var o = vdPolicySvc.SetVDSecurityPolicy(p, MyInvocation.BoundParameters.ContainsKey("AllowPromiscuous") ? (bool?)AllowPromiscuous : null,
                     MyInvocation.BoundParameters.ContainsKey("AllowPromiscuousInherited") ? (bool?)AllowPromiscuousInherited : null,
                     MyInvocation.BoundParameters.ContainsKey("ForgedTransmits") ? (bool?)ForgedTransmits : null,
                     MyInvocation.BoundParameters.ContainsKey("ForgedTransmitsInherited") ? (bool?)ForgedTransmitsInherited : null,
                     MyInvocation.BoundParameters.ContainsKey("MacChanges") ? (bool?)MacChanges : null,
                     MyInvocation.BoundParameters.ContainsKey("MacChangesInherited") ? (bool?)MacChangesInherited : null);
                  if (o != null)
                     WriteObject(o);
               }
               catch (VimException.VimException vex)
               {
                  // Server faults are handled one policy at a time, so the remaining policies are
                  // still processed.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
               }
               catch (Exception ex)
               {
                  _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
               }
            }
         }
         // No task list is returned; each change is done synchronously inside the loop.
         return null;
      }
      #endregion
   }


   /// <summary>
   /// <para type="synopsis">sets traffic shaping policy for ports in port group.</para>
   /// <para type="description">The SetVDTrafficShapingPolicy cmdlet sets the traffic shaping policies for ports in a port group.</para>
   /// <example>
   ///     <para>-------- EXAMPLE 1 --------</para>
   ///     <para></para>
   ///     <para></para>
   ///     <para>PS C:\> $traffic = Get-VDTrafficShapingPolicy -Policy PG1</para>
   ///     <para></para>
   ///     <para>PS C:\> Set-VDTrafficShapingPolicy -Policy $traffic -Enabled $true</para>
   ///     <para></para>
   ///     <para>Sets the traffic shaping policy associated with port group PG1.</para>
   ///     <para></para>
   /// </example>
   /// </summary>
   [OutputType(typeof(TrafficShapingPolicy))]
   [Cmdlet(VerbsCommon.Set, "VDTrafficShapingPolicy", ConfirmImpact = ConfirmImpact.Medium, DefaultParameterSetName = "Default", SupportsShouldProcess = true)]
   public class SetVDTrafficShapingPolicy : VDCmdletBase
   {
      #region cmdlet parameters

      /// <summary>
      /// Traffic shaping policy of the port group. This parameter is mandatory.
      /// </summary>
      [Parameter(ValueFromPipeline = true, Position = 0)]
      [ViParameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      public TrafficShapingPolicy[] Policy { get; set; }

      /// <summary>
      /// Flag value which indicates whether the traffic shaping policy is enabled.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool Enabled { get; set; }

      /// <summary>
      /// Sets to true to use the traffic shaping enable policy of the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool EnabledInherited { get; set; }

      /// <summary>
      /// Flag value which indicates the average bandwidth the port group.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public long AverageBandwidth { get; set; }

      /// <summary>
      /// Sets to true to use the value of AverageBandwidth associated with the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool AverageBandwidthInherited { get; set; }

      /// <summary>
      /// Flag which indicates the maximum burst size allowed for the port group.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public long BurstSize { get; set; }

      /// <summary>
      /// Sets to true to use the value of BurstSize of the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool BurstSizeInherited { get; set; }

      /// <summary>
      /// Flag value which indicates the peak bandwidth for the port group.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public long PeakBandwidth { get; set; }

      /// <summary>
      /// Sets to true to use the value of PeakBandwidth of the port group hierarchy.
      /// This parameter is can be null .
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public bool PeakBandwidthInherited { get; set; }
      #endregion

      #region Overrides

      /// <summary>
      /// base class implementation of GetMoListFromCmdletParameter API
      /// </summary>
      /// <param name="moList">the moreObject corresponding to the
      /// traffic shaping policy</param>
      /// <param name="parameterName">name of the parameters associated
      /// with the cmdlet</param>
      /// <param name="isServerParameterObnOnly">true if the cmdlet uses
      /// the server parameter to obtain morObject, otherwise false.</param>
      protected override void GetMoListFromCmdletParameter(
         out IList<VIObjectCoreInterop> moList,
         out string parameterName,
         out bool isServerParameterObnOnly)
      {
         // Elements must convert back to TrafficShapingPolicy for the cast in DoWork.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy);
         parameterName = "Policy";
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Override default implementation. If none of the attributes are
      /// signified,this method would throw an
      /// exception.In other cases,it would return true
      /// </summary>
      /// <returns>returns true only if the proper parameters
      /// are set</returns>
      protected override bool TryValidateParameterListEx_OnProcessRecord()
      {
         // The bandwidth and burst values are longs that default to 0, so leaving one out cannot
         // be told apart from passing 0 except through BoundParameters.
         if (!MyInvocation.BoundParameters.ContainsKey("Enabled") &&
             !MyInvocation.BoundParameters.ContainsKey("EnabledInherited") &&
             !MyInvocation.BoundParameters.ContainsKey("AverageBandwidth") &&
             !MyInvocation.BoundParameters.ContainsKey("AverageBandwidthInherited") &&
             !MyInvocation.BoundParameters.ContainsKey("BurstSize") &&
             !MyInvocation.BoundParameters.ContainsKey("BurstSizeInherited") &&
             !MyInvocation.BoundParameters.ContainsKey("PeakBandwidth") &&
             !MyInvocation.BoundParameters.ContainsKey("PeakBandwidthInherited"))
         {
            // Fails before any server call when none of the eight settings was given.
            throw new ParameterBindingException(
               "At least one of Enabled, EnabledInherited, AverageBandwidth, AverageBandwidthInherited, BurstSize, BurstSizeInherited, PeakBandwidth, or PeakBandwidthInherited must be specified.");
         }
         return true;
      }

      /// <summary>
      /// Perform the actual work required to complete the cmdlet operation.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      /// <returns>
      /// Returns null.
      /// </returns>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         // A cast to TrafficShapingPolicy; any other type throws before the try block.
         foreach (TrafficShapingPolicy p in moList)
         {
            // The order of names differs from the parameter order, but the list only builds the
            // prompt text and does not map to the service arguments.
            string actionMessage = GetConfirmMessage(
             "EnabledInherited", "Enabled",
             "AverageBandwidth",
             "AverageBandwidthInherited", "BurstSize",
             "BurstSizeInherited", "PeakBandwidth",
             "PeakBandwidthInherited");
            if (ShouldProcess("TrafficShapingPolicy", actionMessage))
            {
               try
               {
                  VDPolicyService vdPolicySvc = client.VDPolicyService;
                  // Arguments are positional and must keep the service order: Enabled,
                  // EnabledInherited, then value and Inherited pairs for average, burst and peak.
                  // -AverageBandwidth 0 sends 0, but leaving it out sends null.
                  var o = vdPolicySvc.SetVDTrafficShapingPolicy(p, MyInvocation.BoundParameters.ContainsKey("Enabled") ? (bool?)Enabled : null,
                     MyInvocation.BoundParameters.ContainsKey("EnabledInherited") ? (bool?)EnabledInherited : null,
                     MyInvocation.BoundParameters.ContainsKey("AverageBandwidth") ? (long?)AverageBandwidth : null,
                     MyInvocation.BoundParameters.ContainsKey("AverageBandwidthInherited") ? (bool?)AverageBandwidthInherited : null,
                     MyInvocation.BoundParameters.ContainsKey("BurstSize") ? (long?)BurstSize : null,
                     MyInvocation.BoundParameters.ContainsKey("BurstSizeInherited") ? (bool?)BurstSizeInherited : null,
                     MyInvocation.BoundParameters.ContainsKey("PeakBandwidth") ? (long?)PeakBandwidth : null,
                     MyInvocation.BoundParameters.ContainsKey("PeakBandwidthInherited") ? (bool?)PeakBandwidthInherited : null);
                  if (o != null)
                     WriteObject(o);
               }
               catch (VimException.VimException vex)
               {
                  // A server fault on one policy is reported and the loop moves on to the next.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
               }
               catch (Exception ex)
               {
                  _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
               }
            }
         }
         // Null tells the base class there are no tasks to wait for or to return.
         return null;
      }
      #endregion
   }
}
