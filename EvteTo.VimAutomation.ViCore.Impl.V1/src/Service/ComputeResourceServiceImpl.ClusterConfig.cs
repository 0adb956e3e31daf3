/*
 * Applies requested changes to a server-side cluster: its name, EVC mode, HA and DRS settings,
 * swap file placement and vSAN options. The public SetCluster overloads fill in defaults, validate
 * arguments and wrap vSAN options in ClusterConfigUpdate delegates, and UpdateCluster runs
 * ExecuteUpdateClusterOperations as a client-side task. That method refreshes the cluster view and
 * builds a ClusterConfigSpecEx from the current configuration. It then renames the cluster, sets
 * the EVC mode (waiting on the server task) and reconfigures, in that order, and throws if none of
 * these steps succeeded. Static tables convert isolation response and swap file policy between
 * enum values and server names.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Cluster;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using Vsan = EvteTo.VimAutomation.ViCore.Types.V1.Vsan;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class ComputeResourceServiceImpl : ComputeResourceService
   {
      #region Private methods

      /// <summary>
      /// Starts the server EVC task on whichever path the connection supports, then blocks until
      /// that task ends, so callers see the mode applied or failed before they move on. A null
      /// evcMode disables EVC rather than setting a mode.
      /// </summary>
      private void SetClusterEvcMode(string evcMode, Vim.ManagedObjectReference clusterMoRef)
      {
         // The provider ignores its task argument and labels the tracked task with the
         // set-EVC-mode name.
         CmdletTaskInfoProvider taskInfoProvider = task => new CmdletTaskInfoImpl
            (CmdletTaskNameListViCore.SET_CLUSTER_EVCMODE, false);

         try
         {
            // When API version 6 is supported, the cluster's EVC manager object is used; otherwise
            // the internal service proxy route is taken. Both return a plain managed object
            // reference to the started task.
            Vim.ManagedObjectReference taskMoRef = _client.ConnectivityService.IsApiVersionSupported(6)
                                                         ? SetClusterEvcModePost60(evcMode, clusterMoRef)
                                                         : SetClusterEvcModePre60(evcMode, clusterMoRef);
            // The task reference is turned into a "Task" uid so the task service can look up and
            // track the task.
            TaskInterop ecmTask = _client.TaskService.GetTaskById(
                                     _client.MoService.MoRefToUid(taskMoRef, "Task"),
                                     taskInfoProvider);
            // Waits until the task leaves its running state, passing the shared progress callback.
            _client.TaskService.WaitForTaskTerminating(ecmTask,
                                                      ExceptionHelper.
                                                         ErrorReportingProgressCallback);
         }
         catch (Vim.VimException vimException)
         {
            // Only raw server exceptions are converted here; any other exception type leaves this
            // method unchanged.
            throw _client.ErrorService.ConvertRawServerException(
                                    "Client20_ComputeResourceServiceImpl_SetClusterEvcMode_ViError",
                                    vimException);
         }
      }
      /// <summary>
      /// Builds a view on the cluster, asks it for its EVC manager reference, and calls disable or
      /// configure on a view of that manager.
      /// </summary>
      private Vim.ManagedObjectReference SetClusterEvcModePost60(string evcMode, Vim.ManagedObjectReference clusterMoRef)
      {
         // create a view for the cluster
         var computeResource = new Vim.ClusterComputeResource(
            _client.ConnectivityService.ViNetClient, clusterMoRef);
         var evcManagerRef = computeResource.EvcManager();
         var evcManager = new Vim.ClusterEVCManager(
            _client.ConnectivityService.ViNetClient, evcManagerRef);

         // Null disables EVC; any other string is sent as the mode key.
         var taskRef = evcMode == null
                          ? evcManager.DisableEvcMode_Task()
                          : evcManager.ConfigureEvcMode_Task(evcMode);

         return taskRef;
      }
      /// <summary>
      /// Uses the internal service obtained from the connectivity service, whose calls take the
      /// older reference type, so the cluster reference goes through ConvertToMoRef41 and the task
      /// reference comes back through ConvertToMoRef.
      /// </summary>
      private Vim.ManagedObjectReference SetClusterEvcModePre60(string evcMode, Vim.ManagedObjectReference clusterMoRef)
      {
         InternalVimApi_60.InternalVimService serviceProxy;
         InternalVimApi_60.InternalServiceInstanceContent serviceInstanceContent;

         // Get a service object including the cached properties of the service instance.
         _client.ConnectivityService.GetInternalVimService41(out serviceProxy,
                                               out serviceInstanceContent);

         var clusterMoRef41 = InteropHelper.ConvertToMoRef41(clusterMoRef);
         // The transitional EVC manager is looked up per cluster, and its reference is the target
         // of the disable or configure call.
         var evcManagerRef = serviceProxy.TransitionalEVCManager(clusterMoRef41);
         var taskRef = evcMode == null
                          ? serviceProxy.DisableEVC_Task(evcManagerRef)
                          : serviceProxy.ConfigureEVC_Task(evcManagerRef, evcMode);

         return InteropHelper.ConvertToMoRef(taskRef);
      }

      /// <summary>
      /// Leaves vSAN settings untouched (null) and leaves the EVC mode unchanged (evcModeSpecified
      /// false).
      /// </summary>
      public TaskInterop SetCluster(ClusterInterop clusterToUpdate, string name, bool? haEnabled, bool? haAdmissionControlEnabled, int? haFailoverLevel, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, VMSwapfilePolicy? vmSwapfilePolicy, bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, bool isRequestedAsync)
      {
         return SetCluster(clusterToUpdate, name, haEnabled, haAdmissionControlEnabled,
            haFailoverLevel, haRestartPriority, haIsolationResponse, vmSwapfilePolicy,
            drsEnabled, drsAutomationLevel, vsanEnabled: null, diskClaimMode: null,
            evcModeSpecified: false, evcMode: null);
      }

      /// <summary>
      /// Same as the full overload, with EVC left unchanged.
      /// </summary>
      public TaskInterop SetCluster(ClusterInterop clusterToUpdate, string name, bool? haEnabled, bool? haAdmissionControlEnabled, int? haFailoverLevel, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, VMSwapfilePolicy? vmSwapfilePolicy, bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, bool isRequestedAsync, bool? vsanEnabled, Vsan.VsanDiskClaimMode? diskClaimMode)
      {
         return SetCluster(clusterToUpdate, name, haEnabled, haAdmissionControlEnabled,
            haFailoverLevel, haRestartPriority, haIsolationResponse, vmSwapfilePolicy,
            drsEnabled, drsAutomationLevel, vsanEnabled, diskClaimMode,
            evcModeSpecified: false, evcMode: null);
      }

      /// <summary>
      /// All argument checks run here, before any task exists, so an invalid value throws
      /// synchronously and nothing is sent to the server. evcModeSpecified separates "leave EVC
      /// alone" (false) from "disable EVC" (true with a null evcMode).
      /// </summary>
      public TaskInterop SetCluster(ClusterInterop clusterToUpdate, string name, bool? haEnabled, bool? haAdmissionControlEnabled, int? haFailoverLevel, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, VMSwapfilePolicy? vmSwapfilePolicy, bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, bool? vsanEnabled, Vsan.VsanDiskClaimMode? diskClaimMode, bool evcModeSpecified, string evcMode)
      {
         // For example, a failover level of 0 or 5 throws here; 1 through 4 pass.
         if (haFailoverLevel != null)
         {
            TryValidateHaFailoverLevel(haFailoverLevel.Value);
         }

         if (vsanEnabled.HasValue)
         {
            // vSAN options need a minimum API version; the string names the parameter in the error
            // raised when the connection is older.
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 5, "VsanEnabled");
         }

         if (diskClaimMode.HasValue)
         {
            _client.ConnectivityService.TryValidateApiVersionSupported(5, 5, "DiskClaimMode");
         }

         // Any one of the three settings triggers a single version check that names all three.
         if (haRestartPriority != null || haIsolationResponse != null || vmSwapfilePolicy != null)
         {
            _client.ConnectivityService.TryValidateApiVersionSupported(2, 5,
               "HARestartPriority, HAIsolationResponse, VMSwapfilePolicy");
         }

         // The delegates are applied in list order at reconfigure time. vsanEnabled is added
         // first, so its value of Enabled is already present when the disk claim update decides
         // whether to keep it.
         var configUpdates = new List<ClusterConfigUpdate>();

         if (vsanEnabled.HasValue)
         {
            configUpdates.Add(UpdateVsanEnabledConfiguration(vsanEnabled.Value));
         }

         if (diskClaimMode.HasValue)
         {
            configUpdates.Add(UpdateVsanDiskClaimModeConfiguration(diskClaimMode.Value));
         }

         return UpdateCluster(clusterToUpdate, name, haEnabled, haAdmissionControlEnabled,
            haFailoverLevel, haRestartPriority, haIsolationResponse, vmSwapfilePolicy,
            drsEnabled, drsAutomationLevel, evcModeSpecified, evcMode, configUpdates.ToArray());
      }

      /// <summary>
      /// Returns a delegate, so the switch runs only when the delegate is applied inside the
      /// running task. An unknown mode therefore throws there, after any rename or EVC change
      /// already made, and the reconfigure handler does not catch it.
      /// </summary>
      private static ClusterConfigUpdate UpdateVsanDiskClaimModeConfiguration(
         Vsan.VsanDiskClaimMode diskClaimMode)
      {
         return (spec, initialState) =>
         {
            bool? autoClaimStorage;
            // Manual maps to automatic claiming off and Automatic to on. Any other value, such as
            // a cast integer outside the enum, raises InvalidArgument.
            switch (diskClaimMode)
            {
               case Vsan.VsanDiskClaimMode.Manual :
                  autoClaimStorage = false;
                  break;

               case Vsan.VsanDiskClaimMode.Automatic :
                  autoClaimStorage = true;
                  break;

               default :
                  throw new VimException.VimException(
                     "Client20_ComputeResourceServiceImpl_SetCluster_UnknowDiskClaimMode",
                     VimException.ErrorCategory.InvalidArgument,
                     String.Format(Resources.Strings.Client20_ComputeResourceServiceImpl_SetCluster_UnknowDiskClaimMode, diskClaimMode.ToString()),
                     VimException.VimExceptionSeverity.Error,
                     null, null, null, null);
            }

            // Containers are created only when absent, so an Enabled value set by an earlier
            // update in the same list survives.
            spec.VsanConfig = spec.VsanConfig ?? new Vim.VsanClusterConfigInfo();
            spec.VsanConfig.DefaultConfig =
               spec.VsanConfig.DefaultConfig ?? new Vim.VsanClusterConfigInfoHostDefaultInfo();

            spec.VsanConfig.DefaultConfig.AutoClaimStorage = autoClaimStorage;

            bool? initialStateVsanEnabled = null;
            // The current vSAN state is read only when the refreshed view has a configuration of
            // the extended type that carries vSAN info.
            if (initialState != null &&
                initialState.ConfigurationEx != null &&
                initialState.ConfigurationEx as Vim.ClusterConfigInfoEx != null)
            {
               var initialStateVsanConfig = ((Vim.ClusterConfigInfoEx)initialState.ConfigurationEx).VsanConfigInfo;
               if (initialStateVsanConfig != null)
               {
                  initialStateVsanEnabled = initialStateVsanConfig.Enabled;
               }
            }

            // The first non-null value wins. With vsanEnabled false and Manual mode, Enabled is
            // first set to false and stays false. With only Manual mode on a cluster whose vSAN is
            // enabled, Enabled becomes true. With no vSAN info at all, it becomes false.
            spec.VsanConfig.Enabled = spec.VsanConfig.Enabled ?? initialStateVsanEnabled ?? false;
         };
      }

      /// <summary>
      /// Unlike the disk claim update, this overwrites Enabled unconditionally and does not look at
      /// the initial state.
      /// </summary>
      private static ClusterConfigUpdate UpdateVsanEnabledConfiguration(bool vsanEnabled)
      {
         return (spec, initialState) =>
         {
            spec.VsanConfig = spec.VsanConfig ?? new Vim.VsanClusterConfigInfo();
            spec.VsanConfig.Enabled = vsanEnabled;
         };
      }

      private TaskInterop UpdateCluster(ClusterInterop clusterToUpdate, string name, bool? haEnabled, bool? haAdmissionControlEnabled, int? haFailoverLevel, HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse, VMSwapfilePolicy? vmSwapfilePolicy, bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, bool evcModeSpecified, string evcMode, params ClusterConfigUpdate[] configUpdates)
      {
         // Decides whether the reconfigure call is made at all. It is computed before
         // CheckClusterFeatures can switch haEnabled or drsEnabled on, which is enough because
         // those are switched on only when another HA or DRS value is already non-null. Name and
         // EVC mode are left out because they have their own calls.
         bool reconfigureClusterParametersPassed = haEnabled != null ||
                                                   haAdmissionControlEnabled != null ||
                                                   haFailoverLevel != null ||
                                                   haRestartPriority != null ||
                                                   haIsolationResponse != null ||
                                                   vmSwapfilePolicy != null ||
                                                   drsEnabled != null ||
                                                   drsAutomationLevel != null ||
                                                   CommonUtil.HasValue(configUpdates);

         // The work runs as a delegate given to ClientSideTaskImpl.Run with a null parameter. The
         // arguments are captured by the lambda, and the task object returned is what callers
         // receive.
         var clientSideTaskInfo = ClientSideTaskImpl.Run(Resources.Strings.ViCore_ComputeResourceServiceImpl_SetCluster_TaskName, null, (task, param) =>
            ExecuteUpdateClusterOperations(clusterToUpdate, name, evcModeSpecified, evcMode, configUpdates,
               reconfigureClusterParametersPassed, haEnabled, haAdmissionControlEnabled, haFailoverLevel, haRestartPriority,
               haIsolationResponse, vmSwapfilePolicy, drsEnabled, drsAutomationLevel));

         return clientSideTaskInfo;
      }

      /// <summary>
      /// Runs inside the client-side task created in UpdateCluster. Failures of the rename, EVC and
      /// reconfigure steps are reported but do not stop later steps. Failures before those steps
      /// (validation, refreshing the view, building the spec) and exceptions from the config update
      /// delegates abort the whole operation. Returns a ClusterImpl only when at least one step
      /// succeeded.
      /// </summary>
      private object ExecuteUpdateClusterOperations(ClusterInterop clusterToUpdate, string name,
         bool evcModeSpecified, string evcMode, ClusterConfigUpdate[] configUpdates, bool reconfigureClusterParametersPassed,
         bool? haEnabled, bool? haAdmissionControlEnabled, int? haFailoverLevel, HARestartPriority? haRestartPriority,
         HAIsolationResponse? haIsolationResponse, VMSwapfilePolicy? vmSwapfilePolicy, bool? drsEnabled,
         DrsAutomationLevel? drsAutomationLevel)
      {
         // the update procedure allows changing any of the cluster settings with one call, but it
         // cannot break the complete update into separate logical operations
         // a simple way to track which operations succeeded on the server is to set this flag
         // after any successful modification of cluster parameters
         // this will tell us whether the call should produce a successful output even if
         // some of the operations fail
         bool clusterModified = false;

         // create a view for the cluster
         var cluster = new Vim.ClusterComputeResource(_client.ConnectivityService.ViNetClient,
            InteropHelper.ConvertToMoRef(clusterToUpdate.Id));

         #region Checks post-473

         // A null evcMode means disable and is not checked against the supported list.
         if (evcModeSpecified && evcMode != null)
            TryValidateEvcMode(evcMode);

         // Check HA features - If some of the HA features is being set - enable HA
         // Check DRS features - If some of the DRS features is being set - enable DRS
         CheckClusterFeatures(ref haEnabled, haAdmissionControlEnabled, haFailoverLevel,
            haRestartPriority, haIsolationResponse, ref drsEnabled, drsAutomationLevel, _client);

         #endregion

         #region Update ConfigSpec
         // update VIM.ClusterComputeResource Managed Object
         try
         {
            // Refreshes the view so that ConfigurationEx holds the current server state, which
            // both the spec and the config update delegates read. A failure here is thrown before
            // any change is made.
            cluster.UpdateViewData();
         }
         catch (Vim.VimException viEx)
         {
            throw _client.ErrorService.ConvertRawServerException(
                                     "Client20_ComputeResourceServiceImpl_UpdateCluster_RefreshInfo_ViError",
                                     viEx);
         }

         // Starts from the current configuration so that settings the caller did not pass are sent
         // back as they are.
         var clusterConfigSpecEx = InitClusterConfigSpec(cluster);

         #region Set required fields in ClusterConfigSpecEx

         #region DasConfig
         // its mandatory to set object but values may be null
         UpdateClusterDasConfigInfo(ref clusterConfigSpecEx, haEnabled, haAdmissionControlEnabled,
            haFailoverLevel, haRestartPriority, haIsolationResponse);
         #endregion

         #region DrsConfig
         // its mandatory to set object but values may be null
         UpdateClusterDrsConfigInfo(ref clusterConfigSpecEx, drsEnabled, drsAutomationLevel);
         #endregion

         #region VmSwapPlacement
         // Without a value, the placement copied from the current configuration is kept.
         if (vmSwapfilePolicy.HasValue)
            clusterConfigSpecEx.VmSwapPlacement = VMSwapfilePolicyToApiType(vmSwapfilePolicy.Value);
         #endregion

         #endregion
         #endregion

         #region Set requested parameters
         // Set name if needed
         if (!string.IsNullOrEmpty(name))
         {
            try
            {
               // RenameCluster already converts any failure into the SDK exception type caught
               // below.
               RenameCluster(clusterToUpdate, name);

               // this must be set after ANY successful call
               clusterModified = true;
            }
            catch (VimException.VimException vimException)
            {
               // A failed rename leaves clusterModified unchanged, and the update continues with
               // EVC and reconfigure.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }
         }

         // Set EVCMode if needed
         if (evcModeSpecified)
         {
            try
            {
               // Runs the whole EVC task and waits for it before reconfigure starts, so the two
               // server changes never overlap.
               SetClusterEvcMode(evcMode, InteropHelper.ConvertToMoRef(clusterToUpdate.Id));

               // this must be set after ANY successful call
               clusterModified = true;
            }
            catch (VimException.VimException vimException)
            {
               // When the inner exception is an InvalidOperationException whose own inner message
               // mentions EVCModeIllegalByVendor, the error is replaced by an EVC admission error
               // that names the cluster and carries the requested mode.
               if (vimException.InnerException is InvalidOperationException &&
                   vimException.InnerException.InnerException.Message.Contains("EVCModeIllegalByVendor"))
               {
                  vimException =
                     new EVCAdmissionFailedCPUModelForMode(
                        "Client20_ComputeResourceServiceImpl_ExecuteUpdateClusterOperations_EVCModeNotSupported",
                        VimException.ErrorCategory.InvalidOperation,
                        String.Format(Resources.Strings.Client20_ComputeResourceServiceImpl_ExecuteUpdateClusterOperations_EVCModeNotSupported, clusterToUpdate.Name),
                        VimException.VimExceptionSeverity.Error,
                        null, null, null, _client.ConnectionId, null, null, null, null, null,
                        evcMode);
               }
               // As with a failed rename, this does not end the operation.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }
         }


         // perform the method call
         if (reconfigureClusterParametersPassed)
         {
            // apply plugins on the configSpec describing the cluster state before our changes
            foreach (var update in configUpdates)
            {
               // Each delegate edits the spec in place and reads the refreshed cluster view as the
               // initial state; an exception thrown by a delegate is not caught here.
               update(clusterConfigSpecEx, cluster);
            }

            // Any exception type is caught, converted and processed, so a reconfigure failure
            // after a successful rename or EVC change still returns a result.
            try
            {
               // Passes true as the modify flag of the vSphere call, which applies the spec as
               // changes to the current configuration.
               cluster.ReconfigureComputeResource(clusterConfigSpecEx, true);

               // this must be set after ANY successful call
               clusterModified = true;
            }
            catch (Exception vimException)
            {
               // process this exception by the ErrorHandling and then check its severity
               CoreServiceFactory.CoreService.ErrorService.ProcessError(_client.ErrorService.ConvertRawServerException(
                                       "Client20_ComputeResourceServiceImpl_UpdateCluster_ViError",
                                       vimException));
            }
         }
         #endregion

         #region Finalization

         // If the rename succeeds and reconfigure fails, a ClusterImpl is returned. If the rename
         // fails and nothing else was requested, UpdateFailed is thrown.
         ClusterImpl returnValue = null;
         // output the result (do not create ClusterImpl if nothing was changed)
         if (clusterModified)
         {
            // Built from the uid only; it does not carry the settings just applied.
            returnValue = new ClusterImpl(clusterToUpdate.Uid);
         }
            // until here, nothing was actually done
            // no need for any revert code, the method HAS to exit with exception here
            // errors from RenameCluster and SetClusterEVCMode calls have been processed already and
            // converted to warnings if possible
         else
         {
            throw new VimException.VimException(
                                       "Client20_ComputeResourceServiceImpl_UpdateCluster_UpdateFailed",
                                       VimException.ErrorCategory.OperationStopped,
                                       String.Format(Resources.Strings.Client20_ComputeResourceServiceImpl_UpdateCluster_UpdateFailed, clusterToUpdate.Name),
                                       VimException.VimExceptionSeverity.Error,
                                       null, null, null, null);
         }

         return returnValue;

         #endregion

      }

      /// <summary>
      /// Casts ConfigurationEx to ClusterConfigInfoEx, so a view whose configuration has another
      /// type throws InvalidCastException here, inside the task.
      /// </summary>
      private static Vim.ClusterConfigSpecEx InitClusterConfigSpec(Vim.ClusterComputeResource computeResource)
      {
         var clusterConfigSpecEx = new Vim.ClusterConfigSpecEx();

         // this fields will be overriden, it seems that we need only to enable
         // some settings and disable other (the feature itself should be disabled if user explicitly specify it)
         clusterConfigSpecEx.DasConfig = ((Vim.ClusterConfigInfoEx)computeResource.ConfigurationEx).DasConfig;
         clusterConfigSpecEx.DrsConfig = ((Vim.ClusterConfigInfoEx)computeResource.ConfigurationEx).DrsConfig;

         //the mandatory fields are not modified by our method call
         clusterConfigSpecEx.DefaultHardwareVersionKey = computeResource.ConfigurationEx.DefaultHardwareVersionKey;
         // The power management config is taken from the DpmConfigInfo property of the current
         // configuration.
         clusterConfigSpecEx.DpmConfig = ((Vim.ClusterConfigInfoEx)computeResource.ConfigurationEx).DpmConfigInfo;
         clusterConfigSpecEx.SpbmEnabled = computeResource.ConfigurationEx.SpbmEnabled;
         clusterConfigSpecEx.VmSwapPlacement = computeResource.ConfigurationEx.VmSwapPlacement;
         return clusterConfigSpecEx;
      }

      /// <summary>
      /// Renames through a fresh view of the cluster and converts any failure, not only server
      /// exceptions, into the SDK exception type that the caller catches.
      /// </summary>
      private void RenameCluster(ClusterInterop clusterToUpdate, string name)
      {
         var cluster = new Vim.ClusterComputeResource(_client.ConnectivityService.ViNetClient,
                                                   InteropHelper.ConvertToMoRef(clusterToUpdate.Id));
         try
         {
            cluster.Rename(name);
         }
         catch (Exception vimException)
         {
            throw _client.ErrorService.ConvertRawServerException(
                                    "Client20_ComputeResourceServiceImpl_UpdateCluster_ViError",
                                    vimException);
         }
      }

      #region Cluster Update helper methods

      /// <summary>
      /// Checks HA and DRS groups. If some of the features of a group is being set - enable it
      /// </summary>
      private static void CheckClusterFeatures(ref bool? haEnabled, bool? haAdmissionControlEnabled,
         int? haFailoverLevell, HARestartPriority? haRestartPriority,
         HAIsolationResponse? haIsolationResponse, ref bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, VIAutomation client)
      {
         // HA is checked before DRS, so when both are inconsistent the HA error is the one thrown.
         CheckClusterHaFeatures(ref haEnabled, haAdmissionControlEnabled, haFailoverLevell,
            haRestartPriority, haIsolationResponse, client);
         CheckClusterDrsFeatures(ref drsEnabled, drsAutomationLevel, client);
      }

      /// <summary>
      /// Treats any HA detail as implying HA on. With haFailoverLevel 2 and haEnabled null,
      /// haEnabled is set to true; with haEnabled false, it throws InvalidArgument. If only
      /// haEnabled is given, nothing changes.
      /// </summary>
      private static void CheckClusterHaFeatures(ref bool? haEnabled, bool? haAdmissionControlEnabled,
         int? haFailoverLevel, HARestartPriority? haRestartPriority,
         HAIsolationResponse? haIsolationResponse, VIAutomation client)
      {
         if (haAdmissionControlEnabled != null || haFailoverLevel != null ||
             haRestartPriority != null || haIsolationResponse != null)
         {
            // Comparing a bool? with false is true only for an explicit false, so null falls
            // through to enabling.
            if (haEnabled == false)
            {
               throw new InvalidArgument("Client20_VmHostServiceImpl_CheckClusterHaFeatures_InvalidHaState", VimException.ErrorCategory.InvalidArgument, Resources.Strings.Client20_VmHostServiceImpl_CheckClusterHaFeatures_InvalidHaState, VimException.VimExceptionSeverity.Error, null, null, null, client.ConnectionId, null, null, null);
            }
            else
            {
               haEnabled = true;
            }
         }
      }

      /// <summary>
      /// Same rule for DRS, where only the automation level implies DRS on.
      /// </summary>
      private static void CheckClusterDrsFeatures(ref bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel, VIAutomation client)
      {
         if (drsAutomationLevel != null)
         {
            if (drsEnabled == false)
            {
               throw new InvalidArgument("Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidDrsState", VimException.ErrorCategory.InvalidArgument, Resources.Strings.Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidDrsState, VimException.VimExceptionSeverity.Error, null, null, null, client.ConnectionId, null, null, null);
            }
            else
            {
               drsEnabled = true;
            }
         }
      }

      /// <summary>
      /// Same pattern for vSAN: a disk claim mode with an explicit vsanEnabled false throws, and
      /// otherwise vsanEnabled becomes true. Its error carries no connection id.
      /// </summary>
      private static void CheckClusterVsanFeatures(ref bool? vsanEnabled, Vsan.VsanDiskClaimMode? diskClaimMode)
      {
         if (diskClaimMode.HasValue)
         {
            if (vsanEnabled == false)
            {
               throw new InvalidArgument(
                  "Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidVsanState",
                  VimException.ErrorCategory.InvalidArgument,
                  Resources.Strings.Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidVsanState,
                  VimException.VimExceptionSeverity.Error,
                  null, null, null, null, null, null, null);
            }
            else
            {
               vsanEnabled = true;
            }
         }
      }

      /// <summary>
      /// Writes only the HA values that were passed and leaves the rest of the copied DasConfig as
      /// it was. The ref parameter lets a null spec be replaced with a new one.
      /// </summary>
      private void UpdateClusterDasConfigInfo(ref Vim.ClusterConfigSpecEx spec, bool? haEnabled,
         bool? haAdmissionControlEnabled, int? haFailoverLevel,
         HARestartPriority? haRestartPriority, HAIsolationResponse? haIsolationResponse)
      {
         if (spec == null)
         {
            spec = new Vim.ClusterConfigSpecEx();
         }

         if (spec.DasConfig == null)
         {
            spec.DasConfig = new Vim.ClusterDasConfigInfo();
         }
         // DefaultVmSettings must exist before restart priority and isolation response can be
         // stored on it.
         if (spec.DasConfig.DefaultVmSettings == null)
         {
            spec.DasConfig.DefaultVmSettings = new Vim.ClusterDasVmSettings();
         }

         if (haEnabled != null)
         {
            spec.DasConfig.Enabled = haEnabled.Value;
         }

         if (haAdmissionControlEnabled != null)
         {
            spec.DasConfig.AdmissionControlEnabled = haAdmissionControlEnabled.Value;
         }

         if (haFailoverLevel != null)
         {

            // With API version 4 support, the level goes into a failover-level admission control
            // policy, reusing the current policy only if it is of that type. The older
            // FailoverLevel field is then cleared so both do not reach the server. Otherwise only
            // the older field is set.
            if (_client.ConnectivityService.IsApiVersionSupported(4))
            {
               Vim.ClusterFailoverLevelAdmissionControlPolicy aacPolicy = null;
               if (spec.DasConfig.AdmissionControlPolicy != null)
                  aacPolicy = spec.DasConfig.AdmissionControlPolicy as Vim.ClusterFailoverLevelAdmissionControlPolicy;
               aacPolicy = aacPolicy ?? new Vim.ClusterFailoverLevelAdmissionControlPolicy();
               aacPolicy.FailoverLevel = haFailoverLevel.Value;
               spec.DasConfig.AdmissionControlPolicy = aacPolicy;
               spec.DasConfig.FailoverLevel = null;
            }
            else
            {
               spec.DasConfig.FailoverLevel = haFailoverLevel.Value;
            }
         }

         if (haRestartPriority != null)
         {

            // The Enum.GetName is taking the serialized name (for example) 'High' == 'high'
            // we need both lowercased.
            string haRestartPriorityString = haRestartPriority.Value.ToString();
            // Only the first character is lowered, so 'High' becomes 'high' and the rest of the
            // name keeps its case.
            spec.DasConfig.DefaultVmSettings.RestartPriority = haRestartPriorityString[0].ToString().ToLower()
                                                               + haRestartPriorityString.Substring(1);
         }

         if (haIsolationResponse != null)
         {
            spec.DasConfig.DefaultVmSettings.IsolationResponse = HAIsolationResponseToApiType(haIsolationResponse.Value);
         }
      }

      /// <summary>
      /// Writes only the DRS values that were passed. The behavior is mapped by enum member name
      /// through ConvertEnumNameBased, not by numeric value.
      /// </summary>
      private static void UpdateClusterDrsConfigInfo(ref Vim.ClusterConfigSpecEx spec, bool? drsEnabled, DrsAutomationLevel? drsAutomationLevel)
      {
         if (spec == null)
         {
            spec = new Vim.ClusterConfigSpecEx();
         }

         if (spec.DrsConfig == null)
         {
            spec.DrsConfig = new Vim.ClusterDrsConfigInfo();
         }

         if (drsEnabled != null)
         {
            spec.DrsConfig.Enabled = drsEnabled.Value;
         }

         if (drsAutomationLevel != null)
         {
            spec.DrsConfig.DefaultVmBehavior = CommonUtil.ConvertEnumNameBased<Vim.DrsBehavior>(drsAutomationLevel.Value);
         }

      }

      #endregion

      #region Conversions and checks

      /// <summary>
      /// Positions in these arrays are the enum values: index 1 of the first array is the server
      /// name for HAIsolationResponse value 1, and so on, so arrays and enums must keep the same
      /// order.
      /// </summary>
      private static readonly string[] s_isolationResponseApiNames = { "powerOff", "none", "shutdown", "clusterIsolationResponse" };
      private static readonly string[] s_swapfilePolicyApiNames = { "hostLocal", "vmDirectory", "inherit" };

      /// <summary>
      /// The HA isolation response for its server name; null for a name the server did not set.
      /// </summary>
      internal static HAIsolationResponse? HAIsolationResponseFromApiType(string value)
      {
         int index = Array.IndexOf(s_isolationResponseApiNames, value);
         // A name not in the table, including null, gives -1 and so returns null.
         return index < 0 ? (HAIsolationResponse?)null : (HAIsolationResponse)index;
      }

      internal static string HAIsolationResponseToApiType(HAIsolationResponse value)
      {
         // A value outside 0 to 3 throws IndexOutOfRangeException from the array access.
         return s_isolationResponseApiNames[(int)value];
      }

      /// <summary>
      /// The swap file policy for its server name; null for a name the server did not set.
      /// </summary>
      internal static VMSwapfilePolicy? VMSwapfilePolicyFromApiType(string value)
      {
         int index = Array.IndexOf(s_swapfilePolicyApiNames, value);
         return index < 0 ? (VMSwapfilePolicy?)null : (VMSwapfilePolicy)index;
      }

      internal static string VMSwapfilePolicyToApiType(VMSwapfilePolicy value)
      {
         // A value outside 0 to 2 throws IndexOutOfRangeException.
         return s_swapfilePolicyApiNames[(int)value];
      }

      /// <summary>
      /// The EVC mode must be one the server supports.
      /// </summary>
      private void TryValidateEvcMode(string evcMode)
      {
         // The lookup is an exact, case-sensitive string match against SupportedEvcModes. The
         // error lists all supported modes, joined with commas.
         if (Array.IndexOf(SupportedEvcModes, evcMode) < 0)
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
               "Client20_ComputeResourceServiceImpl_TryValidateEvcMode_NotSupported", VimException.ErrorCategory.InvalidArgument,
               evcMode, null, typeof(InvalidArgument), Sdk.Util10.ErrorHandling.ResourceHelper.ResourceService, _client.ConnectionId,
               evcMode, string.Join(", ", SupportedEvcModes));
         }
      }

      /// <summary>
      /// HA tolerates the failure of 1 to 4 hosts.
      /// </summary>
      private void TryValidateHaFailoverLevel(int haFailoverLevel)
      {
         // Both bounds are inclusive.
         if (haFailoverLevel < 1 || haFailoverLevel > 4)
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
               "Client20_ComputeResourceServiceImpl_TryValidateHaFailoverLevel_OutOfRange", VimException.ErrorCategory.InvalidArgument,
               haFailoverLevel, null, typeof(InvalidArgument), Sdk.Util10.ErrorHandling.ResourceHelper.ResourceService, _client.ConnectionId,
               new object[] { haFailoverLevel });
         }
      }

      #endregion

      #endregion
   }
}
