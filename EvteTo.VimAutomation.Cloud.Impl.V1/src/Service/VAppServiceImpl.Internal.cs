/*
 * Runs vApp operations against the cloud API: importing VMs, cloning, composing, instantiating
 * from templates, changing name, owner, leases and start order, power actions, and adding a VM
 * from a template. Most methods build a Views parameter object and send it through a Views
 * wrapper, which is a Vdc, a VApp or the server found for a VM. They then turn the server task
 * into a TaskInterop with Client.TaskService.GetTaskById. When a create call's response carries no
 * task with the expected operation name, a ClientSideTaskImpl is returned instead, and its
 * callback reads the new vApp back by Id. Several wrapper tasks run a completion callback that
 * re-reads the changed vApp, start rule or VM, so that object is the task's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using Views = EvteTo.VimAutomation.Cloud.Views;
using CommonUtil = EvteTo.VimAutomation.Cloud.Util10.CommonUtil;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    internal partial class VAppServiceImpl : BaseServiceImpl, VAppService
    {
        /// <summary>
        /// Imports an existing virtual machine into the given org VDC as a new vApp. Null checks
        /// and the system-administrator check run before any request is built, so a non-admin
        /// caller fails without contacting the import endpoint.
        /// </summary>
        public TaskInterop ImportVmAsVApp(
            VirtualMachineInterop vm,
            string computerName,
            string description,
            string name,
            string vmName,
            bool noCopy,
            OrgVdcInterop organizationVdc,
            bool runAsync)
        {
            if (vm == null)
            {
                throw new ArgumentNullException("vm");
            }

            if (organizationVdc == null)
            {
                throw new ArgumentNullException("organizationVdc");
            }

            // The same text is passed to AssertUserIsSysAdmin and later used as both the name and
            // the description of the client-side task. It is formatted with name as the caller
            // passed it, before the null fallback below.
            string taskDescription = string.Format(
                Strings.CloudImpl_VAppServiceImpl_ImportVmAsVApp, vm.Name, name);

            Client.ConnectivityService.AssertUserIsSysAdmin(taskDescription);

            // Only null falls back to the VM's own name; an empty string is sent as given.
            // ImportVmIntoVApp differs: it also replaces an empty vmName.
            name = name ?? vm.Name;
            vmName = vmName ?? vm.Name;

            // The import request goes to the server object that GetVimServerByVIObjectInterop
            // resolves for this VM, not to the target VDC. The VDC is named only by its Href
            // inside the parameters.
            var vSphereServer = Client.ExtensionService.GetVimServerByVIObjectInterop(vm);

            var vdcLink = new Views.Reference
            {
                Href = organizationVdc.Href
            };

            // noCopy is sent as SourceMove, and the VM is identified by the managed-object
            // reference that ExtensionServiceImpl.GetMoRef derives from it.
            var importParams = new Views.ImportVmAsVAppParams
            {
                VmMoRef = ExtensionServiceImpl.GetMoRef(vm),
                ComputerName = computerName,
                Name = name,
                SourceMove = noCopy,
                Vdc = vdcLink,
                VmName = vmName,
                Description = description
            };

            // The response is the newly created vApp record, whose Tasks list may hold the running
            // import.
            var initialVApp = vSphereServer.ImportVmAsVApp(importParams);

            Views.Task task = null;
            // The running import is found by its OperationName "importSingletonVapp". If Tasks is
            // null, empty or has no task with that name, task stays null and the fallback below is
            // used.
            if (initialVApp.Tasks != null && !SdkCommonUtil.IsEmpty(initialVApp.Tasks.Task))
            {
                task = Array.Find(initialVApp.Tasks.Task, element =>
                                                            element.OperationName == "importSingletonVapp");
            }

            // With a server task, the caller tracks that task. Otherwise a client-side task is
            // started whose result is the enumerable returned by GetCloudVAppByIds for
            // initialVApp.Id, so the new vApp is read back only when that task runs.
            return
                task == null
                    ? ClientSideTaskImpl.Run(taskDescription, taskDescription,
                                             delegate(ClientSideTask actualTask, object taskResult)
                                             {
                                                 return Client.VAppService.GetCloudVAppByIds(
                                                     new[] {initialVApp.Id});
                                             })
                    : Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Adds the VM to an existing vApp. It uses the same system-administrator check and the
        /// same server lookup as ImportVmAsVApp.
        /// </summary>
        public TaskInterop ImportVmIntoVApp(
            VirtualMachineInterop vm,
            string vmName,
            CIVAppInterop vApp,
            string computerName,
            bool noCopy,
            bool runAsync)
        {
            if (vm == null)
            {
                throw new ArgumentNullException("vm");
            }
            if (vApp == null)
            {
                throw new ArgumentNullException("vApp");
            }

            string taskDescription =
                string.Format(Strings.CloudImpl_VAppServiceImpl_ImportVmIntoVApp, vm.Name, vApp.Name);

            Client.ConnectivityService.AssertUserIsSysAdmin(taskDescription);

            var vSphereServer = Client.ExtensionService.GetVimServerByVIObjectInterop(vm);

            var vAppLink = new Views.Reference
            {
                Href = vApp.Href
            };

            // A null or empty vmName is replaced by the VM's own name. For example, a VM named
            // "db01" with vmName "" is imported as "db01".
            var importParams = new Views.ImportVmIntoExistingVAppParams
            {
                VmMoRef = ExtensionServiceImpl.GetMoRef(vm),
                ComputerName = computerName,
                VApp = vAppLink,
                VmName = string.IsNullOrEmpty(vmName) ? vm.Name : vmName,
                SourceMove = noCopy,
            };

            // This call returns a task directly, not a vApp. If it returns null, the fallback
            // client-side task only re-reads the target vApp by its existing Id.
            var task = vSphereServer.ImportVmIntoExistingVApp_Task(importParams);

            return
                task == null
                    ? ClientSideTaskImpl.Run(taskDescription, taskDescription,
                                             delegate(ClientSideTask actualTask, object taskResult)
                                             {
                                                 return
                                                     Client.VAppService.GetCloudVAppByIds(
                                                         new[] {vApp.Id});
                                             })
                    : Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Public clone entry point. It always keeps the source vApp (deleteSource false). The name
        /// is checked before vApp, so a null or empty name throws even when vApp is also null.
        /// </summary>
        public TaskInterop CloneVApp(
            CIVAppInterop vApp,
            OrgVdc orgVdc,
            string name,
            string description,
            TimeSpan? runtimeLease,
            TimeSpan? storageLease)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (vApp == null)
            {
                throw new ArgumentNullException("vApp");
            }

            // The operation name names the clone first and the source second. It is used only if
            // the server response carries no copy task.
            string operationName =
                string.Format(Strings.CloudImpl_VAppServiceImpl_CloneVApp, name, vApp.Name);
            return CloneVApp(vApp, orgVdc, name, description, runtimeLease, storageLease, false, operationName);
        }

        /// <summary>
        /// Builds CloneVAppParams from the arguments and sends them to a VDC. deleteSource becomes
        /// IsSourceDelete, and operationName labels the fallback client-side task.
        /// </summary>
        private TaskInterop CloneVApp(
            CIVAppInterop vApp,
            OrgVdc orgVdc,
            string name,
            string description,
            TimeSpan? runtimeLease,
            TimeSpan? storageLease,
            bool deleteSource,
            string operationName)
        {
            // InstantiationParams starts empty. It is replaced below only when at least one
            // section, currently only the lease section, is added.
            var cloneParams = new Views.CloneVAppParams
                                  {
                                      InstantiationParams =
                                          new Views.InstantiationParams(),
                                      IsSourceDelete = deleteSource,
                                      Source = new Views.Reference(vApp.Href),
                                  };

            // A null or empty name or description is left unset in the request rather than sent as
            // an empty value.
            if (!string.IsNullOrEmpty(name))
            {
                cloneParams.Name = name;
            }

            if (!string.IsNullOrEmpty(description))
            {
                cloneParams.Description = description;
            }

            var instantiationParamsSection =
                new List<Views.OvfEnvelopeSection>();

            // One lease is enough to add the lease section. The missing lease is still passed to
            // CreateLeaseSettingsSection as null and converted there.
            if (runtimeLease != null || storageLease != null)
            {
                var leaseSettingsSection = CreateLeaseSettingsSection(runtimeLease, storageLease);
                instantiationParamsSection.Add(leaseSettingsSection);
            }

            if (instantiationParamsSection.Count > 0)
            {
                cloneParams.InstantiationParams = new Views.InstantiationParams
                                                      {
                                                          Section = instantiationParamsSection.ToArray()
                                                      };
            }

            Views.Vdc viewVdcWrapper = null;
            // Without an explicit VDC, the clone goes to the source vApp's own VDC. That VDC is
            // found in the vApp view's links as the one with rel "up" and the VDC media type, and
            // a new Vdc wrapper is built from its Href.
            if (orgVdc == null)
            {
                var vAppView = (Views.VApp)vApp.ExtensionData;
                var vdcLink = LinkUtil.GetLink(vAppView.Link, relationId: "up",
                                               type: "application/vnd.evteto.vcloud.vdc+xml");
                viewVdcWrapper = new Views.Vdc(vdcLink.Href,
                                               Client.ConnectivityService.ViewClient);
            }
            else
            {
                // An explicit OrgVdc must carry a Views.Vdc as ExtensionData; any other type makes
                // this cast throw InvalidCastException.
                viewVdcWrapper = (Views.Vdc)(orgVdc.ExtensionData);
            }


            var initialVApp = viewVdcWrapper.CloneVApp(cloneParams);

            Views.Task task = null;
            if (initialVApp.Tasks != null && !SdkCommonUtil.IsEmpty(initialVApp.Tasks.Task))
            {
                // The copy is tracked by the task named "vdcCopyVapp". Other tasks on the new vApp
                // are ignored.
                task = Array.Find(initialVApp.Tasks.Task, element => element.OperationName == "vdcCopyVapp");
            }

            return
                task == null
                ? ClientSideTaskImpl.Run(operationName, operationName,
                                         delegate(ClientSideTask actualTask, object taskResult)
                                             {
                                                 return
                                                     Client.VAppService.GetCloudVAppByIds(
                                                         new[] {initialVApp.Id});
                                             })
            : Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Builds the OVF lease section used by clone, compose and instantiate. Both lease fields
        /// are always set, each converted from its TimeSpan? by GetIntegralLeaseSecs, so a request
        /// with only a runtime lease still carries a storage value computed from null. Info gets an
        /// empty OvfMsg.
        /// </summary>
        private Views.LeaseSettingsSection CreateLeaseSettingsSection(TimeSpan? runtimeLease,
                                                                      TimeSpan? storageLease)
        {
            var leaseSettingsSection = new Views.LeaseSettingsSection();
            leaseSettingsSection.Info = new Views.OvfMsg();
            leaseSettingsSection.DeploymentLeaseInSeconds = CommonUtil.GetIntegralLeaseSecs(runtimeLease);
            leaseSettingsSection.StorageLeaseInSeconds = CommonUtil.GetIntegralLeaseSecs(storageLease);
            return leaseSettingsSection;
        }

        /// <summary>
        /// Changes name and description in one server task; the owner change happens later, in the
        /// task's completion callback. The returned wrapper task's result is the re-read vApp, or
        /// null when the re-read fails with an error other than lack of access.
        /// </summary>
        public TaskInterop ModifyVApp(CIVAppInterop vApp, string name, string description, CIUserInterop owner)
        {
            if (vApp == null)
            {
                throw new ArgumentNullException("vApp");
            }
            bool shouldRestoreCompatibility = false;

            // On servers that support API 5.5, the view client is forced to 5.1 compatibility for
            // the fetch and the update only. The finally block reverts it even if either call
            // throws.
            if (Client.ConnectivityService.IsApiVersionSupported(5, 5))
            {
                Views.CloudClient.ApiVersionRestrictionInternal.ForceCompatibility("5.1");
                shouldRestoreCompatibility = true;
            }

            Views.VApp vAppView;
            string operationName;
            Views.Task task;
            // Compatibility is reverted after the update call, also when the fetch or the update
            // throws.
            try
            {
                // A fresh view is fetched by Href, so the update is built on current server data
                // rather than on the vApp's cached ExtensionData.
                vAppView = Client.ConnectivityService.ViewClient.GetView<Views.VApp>(vApp.Href);

                // An empty name is ignored, but an empty description is applied. So "" clears the
                // description, while null leaves it unchanged.
                if (!string.IsNullOrEmpty(name))
                {
                    vAppView.Name = name;
                }

                if (description != null)
                {
                    vAppView.Description = description;
                }

                // The operation name uses vApp.Name from the interop object, which is the name
                // before this rename.
                operationName = string.Format(
                    Strings.CloudImpl_VAppServiceImpl_ModifyVApp, vApp.Name);

                task = vAppView.UpdateServerData_Task();
            }
            finally
            {
                if (shouldRestoreCompatibility)
                {
                    Views.CloudClient.ApiVersionRestrictionInternal.RevertCompatibility();
                }
            }

            // The wrapper follows the server task. Its callback runs only after that task
            // completes, so the owner update is sent after the name and description change and
            // outside the compatibility window.
            var errorWrapperTask = ClientSideTaskImpl.Run(operationName, Client.TaskService.GetTaskById(task.Id),
                                                          taskCompletedCallback:
                                                              delegate
                                                                  {
                                                                      if (owner != null)
                                                                      {
                                                                          // The owner is changed on the same vAppView fetched
                                                                          // above, through its Owner sub-object, as a separate
                                                                          // synchronous update.
                                                                          vAppView.Owner.User = new Views.Reference(owner.Href);
                                                                          vAppView.Owner.UpdateServerData();
                                                                      }

                                                                      CIVAppInterop result;
                                                                      // The re-read runs inside an ErrorCallbackScope
                                                                      // built on HandleNoViewRightsError. That handler
                                                                      // throws a dedicated no-access CIException for
                                                                      // access violations. Any VimException caught here is
                                                                      // passed to ErrorService and the result becomes
                                                                      // null, so the modify task itself does not fail.
                                                                      using (
                                                                          var scope =
                                                                              new ErrorCallbackScope(
                                                                              new CustomErrorCallback(
                                                                                  HandleNoViewRightsError)))
                                                                      {
                                                                          try
                                                                          {
                                                                              result =
                                                                                  GetCloudVAppById(vApp.Id);
                                                                          }
                                                                          catch (VimException.VimException ex)
                                                                          {
                                                                              CoreServiceFactory.CoreService.ErrorService.
                                                                                  ProcessError(ex);

                                                                              result = null;
                                                                          }
                                                                      }

                                                                      return result;
                                                                  });

            return errorWrapperTask;
        }

        public TaskInterop DiscardSuspendedState(CIVAppInterop vApp)
        {
            if (vApp == null)
            {
                throw new ArgumentNullException("VApp");
            }

            // The cast needs ExtensionData to be a Views.VApp. The server task for discarding the
            // suspended state is returned as is.
            return DiscardSuspendedStateAsync((Views.VApp)vApp.ExtensionData);
        }

        /// <summary>
        /// Changes leases synchronously and returns the re-read vApp. Unlike
        /// CreateLeaseSettingsSection, a null lease here keeps the current server value. For
        /// example, runtimeLease of 2 hours with storageLease null changes only
        /// DeploymentLeaseInSeconds.
        /// </summary>
        public CIVAppInterop ModifyLease(CIVAppInterop vApp, TimeSpan? runtimeLease, TimeSpan? storageLease)
        {
            if (vApp == null)
            {
                throw new ArgumentNullException("VApp");
            }

            // A new view built from Href is used, so the current lease section is read from the
            // server instead of from cached ExtensionData.
            var vAppView = new Views.VApp(vApp.Href, Client.ConnectivityService.ViewClient);

            var leaseSettings = vAppView.GetLeaseSettingsSection();

            if (runtimeLease.HasValue)
            {
                leaseSettings.DeploymentLeaseInSeconds = CommonUtil.GetIntegralLeaseSecs(runtimeLease);
            }
            if (storageLease.HasValue)
            {
                leaseSettings.StorageLeaseInSeconds = CommonUtil.GetIntegralLeaseSecs(storageLease);
            }

            leaseSettings.UpdateServerData();
            return GetCloudVAppById(vApp.Id);
        }

        /// <summary>
        /// Gets CloudVApp according to specified id.
        /// </summary>
        /// <param name="id">ID of the CloudVApp to retrieve.</param>
        /// <returns>The retrieved <see cref="CIVAppInterop" />.</returns>
        public CIVAppInterop GetCloudVAppById(string id)
        {
            // Only the first match is taken and any further matches are ignored. An empty result
            // throws CIEntityNotFoundException carrying the id.
            var enumerator = GetCloudVAppByIds(new[] { id }).GetEnumerator();
            if (enumerator.MoveNext())
            {
                return enumerator.Current;
            }

            throw new Exceptions.CIEntityNotFoundException(id);
        }

        public TaskInterop RemoveVApp(CIVApp VApp)
        {
            if (VApp == null)
            {
                throw new ArgumentNullException("VApp");
            }

            // The cast needs ExtensionData to be a Views.VApp. Deletion is returned as a tracked
            // server task and nothing is re-read afterwards.
            return RemoveVAppAsync((Views.VApp)VApp.ExtensionData);
        }

        private TaskInterop RemoveVAppAsync(Views.VApp vApp)
        {
            var task = vApp.Delete_Task();
            return Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Composes an empty vApp in the given VDC, optionally with leases. Unlike the clone and
        /// template paths, name and orgVdc are not checked for null here.
        /// </summary>
        public TaskInterop NewVApp(string name, OrgVdcInterop orgVdc, string description, TimeSpan? runtimeLease, TimeSpan? storageLease)
        {
            string taskOperationName =
                string.Format(Strings.CloudImpl_VAppServiceImpl_CreateVApp, name);

            var composeParams = new Views.ComposeVAppParams()
            {
                Name = name,
                Description = description
            };

            var instantiationParamsSection = new List<Views.OvfEnvelopeSection>();

            if (runtimeLease != null || storageLease != null)
            {
                var leaseSettingsSection = CreateLeaseSettingsSection(runtimeLease, storageLease);
                instantiationParamsSection.Add(leaseSettingsSection);
            }

            if (instantiationParamsSection.Count > 0)
            {
                composeParams.InstantiationParams = new Views.InstantiationParams
                {
                    Section = instantiationParamsSection.ToArray()
                };
            }

            // The VDC wrapper is built from the Href and the shared view client, not taken from
            // orgVdc.ExtensionData.
            var viewVdcWrapper = new Views.Vdc(orgVdc.Href,
                                               Client.ConnectivityService.ViewClient);

            Views.VApp initialVApp = null;
            // A CloudException from the compose call is converted by ExceptionUtil with a fixed
            // error id and the connection id. Other exception types pass through unchanged.
            try
            {
                initialVApp = viewVdcWrapper.ComposeVApp(composeParams);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VMServiceImpl.StartVM.Error", Client.ConnectionId);
            }

            Views.Task task = null;
            // The create is tracked by the task named "vdcComposeVapp"; without it, the new vApp
            // is read back by Id in a client-side task.
            if (initialVApp.Tasks != null && !SdkCommonUtil.IsEmpty(initialVApp.Tasks.Task))
            {
                task = Array.Find(initialVApp.Tasks.Task, element =>
                    element.OperationName == "vdcComposeVapp");
            }

            return
                task == null
                    ? ClientSideTaskImpl.Run(taskOperationName, taskOperationName,
                                             delegate(ClientSideTask actualTask, object taskResult)
                                             {
                                                 return Client.VAppService.GetCloudVAppByIds(
                                                     new[] { initialVApp.Id });
                                             })
                    : Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Creates a vApp from a template without deploying or powering it on. The template is
        /// never deleted (IsSourceDelete false).
        /// </summary>
        public TaskInterop NewVAppFromTemplate(string name, OrgVdc orgVdc, CIVAppTemplate vAppTemplate, string description, TimeSpan? runtimeLease, TimeSpan? storageLease)
        {
            if (vAppTemplate == null)
            {
                throw new ArgumentNullException("vAppTemplate");
            }
            var instantiateParams = new Views.InstantiateVAppTemplateParams()
                                        {
                                            Deploy = false,
                                            PowerOn = false,
                                            Name = name,
                                            Description = description,
                                            Source = new Views.Reference(vAppTemplate.Href),
                                            IsSourceDelete = false,
                                        };

            var instantiationParamsSection = new List<Views.OvfEnvelopeSection>();

            if (runtimeLease != null || storageLease != null)
            {
                var leaseSettingsSection = CreateLeaseSettingsSection(runtimeLease, storageLease);
                instantiationParamsSection.Add(leaseSettingsSection);
            }

            var viewTemplateWrapper = (Views.VAppTemplate)(vAppTemplate.ExtensionData);
            // If the template view has an EULA section, the request declares all EULAs accepted on
            // the caller's behalf. Otherwise AllEULAsAccepted is left unset.
            Views.OvfEulaSection eula =
                VAppTemplateServiceImpl.FindSection<Views.OvfEulaSection>(viewTemplateWrapper.Section);
            if (eula != null)
            {
                instantiateParams.AllEULAsAccepted = true;
            }

            if (instantiationParamsSection.Count > 0)
            {
                instantiateParams.InstantiationParams = new Views.InstantiationParams
                {
                    Section = instantiationParamsSection.ToArray()
                };
            }

            string taskOperationName =
                        string.Format(Strings.CloudImpl_VAppServiceImpl_NewVAppFromTemplate, name, vAppTemplate.Name);

            Views.Vdc viewVdcWrapper;
            // Without an explicit VDC, the template's own VDC is used, found through its link with
            // rel "up" and the VDC media type. A missing link or Href throws a critical
            // CIException before any request is sent.
            if (orgVdc == null)
            {
                var vdcLink = LinkUtil.GetLink(viewTemplateWrapper.Link, relationId: "up",
                                               type: "application/vnd.evteto.vcloud.vdc+xml");
                if (vdcLink == null || vdcLink.Href == null)
                {
                    throw new CIException("CloudImpl_VAppServiceImpl_NewVAppFromTemplate_NoVdc",
                        ErrorCategory.NotSpecified,
                        Strings.CloudImpl_VAppServiceImpl_NewVAppFromTemplate_NoVdc,
                        VimExceptionSeverity.Critical,
                        null,
                        null,
                        null,
                        Client.ConnectionId);
                }

                viewVdcWrapper = new Views.Vdc(vdcLink.Href, Client.ConnectivityService.ViewClient);
            }
            else
            {
                // An explicit OrgVdc must carry a Views.Vdc as ExtensionData.
                viewVdcWrapper = (Views.Vdc)(orgVdc.ExtensionData);
            }

            Views.VApp initialVApp;
            try
            {
                initialVApp = viewVdcWrapper.InstantiateVAppTemplate(instantiateParams);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.NewVAppFromTemplate.Error", Client.ConnectionId);
            }

            Views.Task task = null;
            if (initialVApp.Tasks != null && !SdkCommonUtil.IsEmpty(initialVApp.Tasks.Task))
            {
                // The instantiation is tracked by the task named "vdcInstantiateVapp".
                task = Array.Find(initialVApp.Tasks.Task, element =>
                    element.OperationName == "vdcInstantiateVapp");
            }

            return
                task == null
                ? ClientSideTaskImpl.Run(taskOperationName, taskOperationName,
                                         delegate(ClientSideTask actualTask, object taskResult)
                                         {
                                             return Client.VAppService.GetCloudVAppByIds(
                                                 new[] { initialVApp.Id });
                                         })
                : Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Lazily yields start rules from each vApp's OVF startup section. An empty vmList returns
        /// every rule with a null VM. Otherwise only rules whose VM Id is in vmList are returned,
        /// each paired with the matching CIVMInterop.
        /// </summary>
        public IEnumerable<CIVAppStartRuleInterop> GetStartPolicy(
            CIVAppInterop[] vAppList,
            CIVMInterop[] vmList)
        {
            foreach (CIVAppInterop vApp in vAppList)
            {
                // Rules are buffered per vApp because C# forbids yield return inside a try block
                // that has a catch clause. A failure partway through a vApp therefore drops all of
                // that vApp's rules.
                var startups = new List<CIVAppStartRuleImpl>();

                try
                {
                    // A new view is built and refreshed with UpdateViewData, so children and
                    // sections reflect the server's current state.
                    var viewVApp = new Views.VApp(vApp.Href, Client.ConnectivityService.ViewClient);
                    viewVApp.UpdateViewData();
                    Views.OvfStartupSection startupSection = VMServiceImpl.GetSection<Views.OvfStartupSection>(viewVApp);
                    if (startupSection.Item != null)
                    {
                        foreach (var startupItem in startupSection.Item)
                        {
                            // A startup item's Id is matched against VM names, not VM ids. For
                            // example, item Id "web" pairs with the child VM named "web".
                            var vmView = Array.Find(
                                viewVApp.Children.Vm, vm => string.Equals(vm.Name, startupItem.Id));

                            if (SdkCommonUtil.IsEmpty(vmList) ||
                                FilterUtil.FilterContainsEntry(
                                    vmView.Id,
                                    vmList))
                            {
                                // The VM argument is null when no vmList was given; otherwise it
                                // is the vmList entry whose Id equals the matched child's Id.
                                startups.Add(new CIVAppStartRuleImpl(Client,
                                                                     startupItem.Id,
                                                                     SdkCommonUtil.IsEmpty(vmList)
                                                                         ? null
                                                                         : Array.Find(vmList, vm => string.Equals(vm.Id, vmView.Id)),
                                                                     vmView.Href,
                                                                     startupItem.Order,
                                                                     EnumConvertionUtil.ConvertToVAppStartAction(startupItem.StartAction),
                                                                     startupItem.StartDelay,
                                                                     EnumConvertionUtil.ConvertToVAppStopAction(startupItem.StopAction),
                                                                     startupItem.StopDelay,
                                                                     vApp));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception for this vApp is converted and reported through ErrorService.
                    // Enumeration then continues with the next vApp instead of stopping.
                    var error = ExceptionUtil.ConvertException(ex,
                        "CloudImpl_VAppServiceImpl_GetStartPolicy_Error", Client.ConnectionId);
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(error);
                    continue;
                }

                foreach (var item in startups)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Updates the first startup item whose Id equals the rule's VMName, changing only the
        /// values that have a value. The result is a wrapper task whose result is the re-read rule.
        /// If no item matches, nothing is sent and null is returned.
        /// </summary>
        public TaskInterop SetStartPolicy(
            CIVAppStartRuleInterop vAppStartPolicy,
            ushort? group,
            CIVMStartAction? startAction,
            ushort? startDelaySecs,
            CIVMStopAction? stopAction,
            ushort? stopDelaySecs)
        {
            TaskInterop result = null;

            var vAppView = new Views.VApp(vAppStartPolicy.VApp.Href,
                                          Client.ConnectivityService.ViewClient);
            // The view is refreshed before the transaction opens, so the startup section below is
            // read from current server data.
            vAppView.UpdateViewData();
            // The conflicting-task transaction is keyed on the vApp's Uid. It is told which task
            // it covers through tracker.Complete once the update task exists, and is disposed when
            // this block ends even if no item matched.
            using (var tracker = Client.TaskService.ConflictingTaskTracker.BeginTransaction(vAppStartPolicy.VApp.Uid))
            {

                Views.OvfStartupSection startupSection = vAppView.GetStartupSection();
                foreach (Views.StartupSection_TypeItem startupItem in startupSection.Item)
                {
                    if (string.Equals(vAppStartPolicy.VMName, startupItem.Id))
                    {
                        if (group.HasValue)
                        {
                            startupItem.Order = group.Value;
                        }

                        if (startAction.HasValue)
                        {
                            startupItem.StartAction = EnumConvertionUtil.ConvertAPIValueFromVAppStartAction(startAction.Value);
                        }

                        if (startDelaySecs.HasValue)
                        {
                            startupItem.StartDelay = startDelaySecs.Value;
                        }

                        if (stopAction.HasValue)
                        {
                            startupItem.StopAction = EnumConvertionUtil.ConvertAPIValueFromVAppStopAction(stopAction.Value);
                        }

                        if (stopDelaySecs.HasValue)
                        {
                            startupItem.StopDelay = stopDelaySecs.Value;
                        }

                        // The update is passed as a delegate to CommonUtil.InsistExecuteTask. Its
                        // task is then looked up again through TaskService to get a tracked
                        // TaskInterop.
                        var externalTask = CommonUtil.InsistExecuteTask(startupSection.UpdateServerData_Task);
                        var internalTask = Client.TaskService.GetTaskById(externalTask.Id);

                        tracker.Complete(internalTask);

                        result = ClientSideTaskImpl.Run(internalTask.Name,
                                                        internalTask,
                                                        taskCompletedCallback:
                                                            delegate
                                                            {
                                                                // Once the task completes, the rule is rebuilt by
                                                                // calling GetStartPolicy with just this vApp and VM,
                                                                // both converted with MoHelper.ConvertToVersion.
                                                                // First() takes the single expected rule.
                                                                return GetStartPolicy(
                                                                    new[] { MoHelper.ConvertToVersion<CIVAppInterop>(vAppStartPolicy.VApp) },
                                                                    new[] { MoHelper.ConvertToVersion<CIVMInterop>(vAppStartPolicy.VM) }).First();
                                                            });

                        // Only the first item with a matching VMName is changed and sent.
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Starting maps to Deploy_Task(true) on the cached view. A null vapp throws before any
        /// request, and a CloudException is converted with a start-specific error id.
        /// </summary>
        public TaskInterop StartVapp(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)vapp.ExtensionData;
                return Client.TaskService.GetTaskById(viewVApp.Deploy_Task(true).Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.StartVapp.Error", Client.ConnectionId);
            }
        }


        /// <summary>
        /// Stopping maps to undeploy with the "default" power action. StopVappGuest and SuspendVapp
        /// below differ only in using "shutdown" and "suspend".
        /// </summary>
        public TaskInterop StopVapp(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)vapp.ExtensionData;
                var parameters = new Views.UndeployVAppParams()
                {
                    UndeployPowerAction = UndeployPowerAction.Default
                };
                return Client.TaskService.GetTaskById(viewVApp.Undeploy_Task(parameters).Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.StopVapp.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Restart maps to Reset_Task on the view, while RestartVappGuest below maps to
        /// Reboot_Task.
        /// </summary>
        public TaskInterop RestartVapp(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)(vapp.ExtensionData);
                return Client.TaskService.GetTaskById(viewVApp.Reset_Task().Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.RestartVapp.Error", Client.ConnectionId);
            }
        }

        public TaskInterop RestartVappGuest(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)(vapp.ExtensionData);
                return Client.TaskService.GetTaskById(viewVApp.Reboot_Task().Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.RestartVappGuest.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Guest shutdown is sent as an undeploy with the "shutdown" power action.
        /// </summary>
        public TaskInterop StopVappGuest(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)vapp.ExtensionData;
                var parameters = new Views.UndeployVAppParams()
                {
                    UndeployPowerAction = UndeployPowerAction.Shutdown
                };
                return Client.TaskService.GetTaskById(viewVApp.Undeploy_Task(parameters).Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.StopVappGuest.Error", Client.ConnectionId);
            }
        }

        /// <summary>
        /// Suspend is sent as an undeploy with the "suspend" power action.
        /// </summary>
        public TaskInterop SuspendVapp(CIVAppInterop vapp)
        {
            if (vapp == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                var viewVApp = (Views.VApp)vapp.ExtensionData;
                var parameters = new Views.UndeployVAppParams()
                {
                    UndeployPowerAction = UndeployPowerAction.Suspend
                };
                return Client.TaskService.GetTaskById(viewVApp.Undeploy_Task(parameters).Id);
            }
            catch (Views.Exceptions.CloudException ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "EvteTo.VimAutomation.Cloud.Impl.VAppServiceImpl.SuspendVapp.Error", Client.ConnectionId);
            }
        }

        #region Local Methods

        /// <summary>
        /// API string values for UndeployVAppParams.UndeployPowerAction; the stop, guest-stop and
        /// suspend methods above choose among them.
        /// </summary>
        internal static class UndeployPowerAction
        {
            internal static string PowerOff = "powerOff";
            internal static string Suspend = "suspend";
            internal static string Shutdown = "shutdown";
            internal static string Force = "force";
            internal static string Default = "default";
        }

        /// <summary>
        /// Error callback for the vApp re-read in ModifyVApp. An access-violation CIException is
        /// replaced by a critical no-access CIException that keeps the original error as its inner
        /// error. Every other error makes this return false.
        /// </summary>
        private bool HandleNoViewRightsError(VimException.VimException error)
        {
            if (error is CIException && ExceptionUtil.IsAccessViolationException((CIException)error))
            {
                // 'Access denied, insufficient rights' => error
                throw new CIException("CloudImpl_VAppServiceImpl_ModifyVApp_NoAccess",
                    ErrorCategory.NotSpecified,
                    Strings.CloudImpl_VAppServiceImpl_ModifyVApp_NoAccess,
                    VimExceptionSeverity.Critical,
                    null,
                    error,
                    null,
                    Client.ConnectionId);
            }

            // ignore other errors
            return false;
        }

        private TaskInterop DiscardSuspendedStateAsync(Views.VApp vApp)
        {
            // Discarding the suspended state is a single server task that is returned tracked,
            // with no callback.
            var task = vApp.DiscardSuspendedState_Task();
            return Client.TaskService.GetTaskById(task.Id);
        }

        /// <summary>
        /// Adds one VM from a template to an existing vApp by recomposing the vApp. The VM is named
        /// name, or the template's name when name is null or empty. The returned task's result is
        /// that VM, looked up by name in this vApp after completion.
        /// </summary>
        public TaskInterop NewCIVM(string name, string computerName, CIVAppInterop vApp, CIVMTemplateInterop vmTemplate)
        {
            var newVMName = string.IsNullOrEmpty(name) ? vmTemplate.Name : name;

            var composeItemParams = new Views.SourcedCompositionItemParam
            {
                Source = new Views.Reference(),
                InstantiationParams = new Views.InstantiationParams()
            };

            composeItemParams.Source.Href = vmTemplate.Href;
            composeItemParams.Source.Name = newVMName;

            // A fresh template view is fetched because its network and guest customization
            // sections are copied into the request.
            var viewVMTemplateWrapper = new Views.VAppTemplate(vmTemplate.Href, Client.ConnectivityService.ViewClient);
            viewVMTemplateWrapper.UpdateViewData();

            var instantiationParamsSection =
                new List<Views.OvfEnvelopeSection>();

            // The template's own NetworkConnectionSection object is reused as the first
            // instantiation section.
            var viewNetworkWrapper =
                (Views.NetworkConnectionSection)Array.Find(
                    viewVMTemplateWrapper.Section,
                    section => section is Views.NetworkConnectionSection);
            
            instantiationParamsSection.Add(viewNetworkWrapper);

            if (viewNetworkWrapper.NetworkConnection != null)
            {
                // Each network the template's NICs refer to gets an assignment with
                // ContainerNetwork "none". For example, NICs on "netA" and "netB" yield two
                // assignments, one for each name.
                var assignments = new List<Views.NetworkAssignment>();
                foreach (var item in viewNetworkWrapper.NetworkConnection)
                {
                    var assignment = new Views.NetworkAssignment();
                    assignment.InnerNetwork = item.Network;
                    assignment.ContainerNetwork = "none";
                    assignments.Add(assignment);
                }
                composeItemParams.NetworkAssignment = assignments.ToArray();
            }


            // Guest customization is sent only when a computer name is given. Its ComputerName is
            // set on the section taken from the freshly fetched template view.
            if (!string.IsNullOrEmpty(computerName))
            {
                var guestCustomizationSection =
                (Views.GuestCustomizationSection)Array.Find(
                    viewVMTemplateWrapper.Section,
                    section => section is Views.GuestCustomizationSection);
                guestCustomizationSection.ComputerName = computerName;
                instantiationParamsSection.Add(guestCustomizationSection);
            }

            composeItemParams.InstantiationParams.Section = instantiationParamsSection.ToArray();

            var viewVAppWrapper = new Views.VApp(vApp.Href, Client.ConnectivityService.ViewClient);

            // Only the new source item is passed; the other recompose arguments are null.
            var task = viewVAppWrapper.RecomposeVApp_Task(null, null, null, null, new[] {composeItemParams});               

            return ClientSideTaskImpl.Run(
                string.Format(Strings.CloudImpl_VAppServiceImpl_NewCIVM,
                              newVMName, vApp.Name), Client.TaskService.GetTaskById(task.Id), taskCompletedCallback:
                                                                                        delegate(ClientSideTask actualTask, object taskResult)
                                                                                        {
                                                                                            IEnumerable<CIVMInterop> result = null;
                                                                                            try
                                                                                            {
                                                                                                var vApps = new List<CIVAppInterop>();
                                                                                                vApps.Add(vApp);
                                                                                                // The new VM is found by newVMName within this
                                                                                                // single vApp. A VimException is reported through
                                                                                                // ErrorService and leaves result null.
                                                                                                result = Client.VMService.GetCloudVM(null, new[] {newVMName}, null, null, null, null,
                                                                                                                                     vApps);
                                                                                            }
                                                                                            catch (VimException.VimException ex)
                                                                                            {
                                                                                                CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                                                                                            }

                                                                                            CIVMInterop resultVm = null;
                                                                                            if (result != null)
                                                                                            {
                                                                                                // If several VMs in the vApp share the name, only
                                                                                                // the first returned is used. With no lookup result,
                                                                                                // the task result is null.
                                                                                                resultVm = CommonUtil.First(result);
                                                                                            }

                                                                                            return resultVm;
                                                                                        });
        }

        #endregion
    }
}
