/*
 * Applies per-VM HA and DRS overrides to a cluster. It reads the cluster's current extended
 * configuration and finds any existing per-VM entries by the VM's reference value. It then builds
 * a ClusterConfigSpecEx with at most one HA entry and one DRS entry and sends it as a
 * reconfiguration task, waiting for the task to finish. Cmdlet enum values become server strings
 * by lowering their first letter, and server faults are converted through the client's error
 * service.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using Vim = EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
   /// <summary>
   /// Sets the HA (restart priority, isolation response) and DRS (automation level) settings of
   /// one virtual machine in its cluster, through a reconfiguration of the cluster that adds or
   /// edits the entry of the virtual machine.
   /// </summary>
   internal class VmDasDrsHelper
   {
      /// <summary>
      /// Supplies the vim connection through its connectivity service and converts server faults
      /// through its error service.
      /// </summary>
      private readonly VimClient _client;

      public VmDasDrsHelper(VimClient client)
      {
         _client = client;
      }

      /// <summary>
      /// Settings that are null stay as they are. A virtual machine outside a cluster has no such
      /// settings, so nothing is done. With allowInheritedSettings, asking for the cluster's
      /// value for a virtual machine that has no entry of its own changes nothing.
      /// </summary>
      public void ConfigureVmDasAndDrs(string vmId, string clusterId, HARestartPriority? haRestartPriority,
         HAIsolationResponse? haIsolationResponse, DrsAutomationLevel? drsAutomationLevel, bool allowInheritedSettings)
      {
         // Returns before any server call when there is no cluster or when all three settings are
         // null, so a VM outside a cluster is left alone.
         if (string.IsNullOrEmpty(clusterId) ||
             (haRestartPriority == null && haIsolationResponse == null && drsAutomationLevel == null))
         {
            return;
         }

         try
         {
            Vim.VimClient vimClient = _client.ConnectivityService.ViNetClient;
            Vim.ManagedObjectReference vmRef = InteropHelper.ConvertToMoRef(vmId);
            var cluster = new Vim.ClusterComputeResource(vimClient, InteropHelper.ConvertToMoRef(clusterId));
            // Only configurationEx is loaded, because the existing per-VM entries decide between
            // the add and edit operations below.
            cluster.UpdateViewData("configurationEx");
            // If configurationEx is not a ClusterConfigInfoEx, config is null and both branches
            // treat the VM as having no entry, so they add one.
            var config = cluster.ConfigurationEx as Vim.ClusterConfigInfoEx;

            var spec = new Vim.ClusterConfigSpecEx();
            bool changed = false;

            if (haRestartPriority != null || haIsolationResponse != null)
            {
               // Entries are matched by the reference value alone; entries with a null key are
               // skipped.
               Vim.ClusterDasVmConfigInfo existing = config == null || config.DasVmConfig == null ? null
                  : config.DasVmConfig.FirstOrDefault(c => c.Key != null && c.Key.Value == vmRef.Value);
               // True when every HA setting given is either null or the cluster-default value. For
               // example, ClusterRestartPriority with a null isolation response gives true, and
               // DoNothing gives false.
               bool inherits = (haRestartPriority == null || haRestartPriority == HARestartPriority.ClusterRestartPriority) &&
                               (haIsolationResponse == null || haIsolationResponse == HAIsolationResponse.ClusterIsolationResponse);
               // An existing entry is always edited, even when it inherits. A new entry is skipped
               // only when inherited settings are allowed and the request only asks for cluster
               // defaults.
               if (existing != null || !(allowInheritedSettings && inherits))
               {
                  // Reusing the existing DasSettings keeps the HA values that were not asked for,
                  // so an edit changes only the fields given.
                  Vim.ClusterDasVmSettings settings = existing != null && existing.DasSettings != null
                     ? existing.DasSettings : new Vim.ClusterDasVmSettings();
                  if (haRestartPriority != null)
                  {
                     // For example, ClusterRestartPriority is sent as "clusterRestartPriority".
                     settings.RestartPriority = ToServerName(haRestartPriority.Value.ToString());
                  }
                  if (haIsolationResponse != null)
                  {
                     // DoNothing is the one case that does not go through ToServerName: the server
                     // expects "none", not "doNothing".
                     settings.IsolationResponse = haIsolationResponse == HAIsolationResponse.DoNothing
                        ? "none" : ToServerName(haIsolationResponse.Value.ToString());
                  }
                  spec.DasVmConfigSpec = new[]
                  {
                     new Vim.ClusterDasVmConfigSpec
                     {
                        Operation = existing != null ? Vim.ArrayUpdateOperation.edit : Vim.ArrayUpdateOperation.add,
                        Info = new Vim.ClusterDasVmConfigInfo { Key = vmRef, DasSettings = settings }
                     }
                  };
                  changed = true;
               }
            }

            if (drsAutomationLevel != null)
            {
               Vim.ClusterDrsVmConfigInfo existing = config == null || config.DrsVmConfig == null ? null
                  : config.DrsVmConfig.FirstOrDefault(c => c.Key != null && c.Key.Value == vmRef.Value);
               // The DRS entry is rebuilt from scratch with the key, Enabled and Behavior only;
               // nothing of an existing entry is read except its presence.
               var info = new Vim.ClusterDrsVmConfigInfo { Key = vmRef };
               // Disabled is expressed as Enabled false with no behavior set.
               if (drsAutomationLevel == DrsAutomationLevel.Disabled)
               {
                  info.Enabled = false;
               }
               else
               {
                  info.Enabled = true;
                  // The level's name with its first letter lowered must be a member name of
                  // DrsBehavior; otherwise Enum.Parse throws an ArgumentException, which the catch
                  // below does not convert.
                  info.Behavior = (Vim.DrsBehavior)Enum.Parse(typeof(Vim.DrsBehavior), ToServerName(drsAutomationLevel.Value.ToString()));
               }
               spec.DrsVmConfigSpec = new[]
               {
                  new Vim.ClusterDrsVmConfigSpec
                  {
                     Operation = existing != null ? Vim.ArrayUpdateOperation.edit : Vim.ArrayUpdateOperation.add,
                     Info = info
                  }
               };
               changed = true;
            }

            // The reconfiguration is sent only when at least one entry spec was built; an HA
            // request that only inherits, for a VM without an entry, makes no server call.
            if (changed)
            {
               // With modify set to true, the server applies the spec as a change to the current
               // configuration rather than replacing it. The call blocks until the task ends.
               vimClient.WaitForTask(cluster.ReconfigureComputeResource_Task(spec, true));
            }
         }
         catch (Vim.VimException ex)
         {
            // Only vim faults are converted here; any other exception passes through unchanged.
            throw _client.ErrorService.ConvertRawServerException("Client20_VmDasDrsHelper_ConfigureVmDasAndDrs_ViError", ex);
         }
      }

      /// <summary>
      /// The server spells the values in camel case ("PowerOff" is "powerOff").
      /// </summary>
      private static string ToServerName(string name)
      {
         // Uses the invariant culture, so the result does not depend on the current culture. The
         // name must not be empty; enum names never are.
         return char.ToLowerInvariant(name[0]) + name.Substring(1);
      }
   }
}
