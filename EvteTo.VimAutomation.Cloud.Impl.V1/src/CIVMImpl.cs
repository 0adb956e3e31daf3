/*
 * Represents a cloud VM whose summary values (status, CPU count, memory, guest OS, hardware
 * version, deleted flag) are set at construction. The organization, org VDC and vApp are fetched
 * on first access from the hrefs stored by the constructor. Each of these lookups runs inside an
 * ErrorCallbackScope with SkipErrorCallback, takes the first result, and passes any CIException to
 * ExceptionUtil. ExceptionUtil ignores a 403 server error, which leaves the value null so the next
 * access tries again, and rethrows anything else. The extension view of the VM is also fetched on
 * demand. It feeds Description and ToVirtualMachine, which maps the VM to vSphere VirtualMachine
 * objects. GetConnectionParameters acquires a screen ticket and parses it into remote console
 * parameters.
 */
using Spring.Rest.Client;
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service.Interop;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.RelatedObject;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Common;
using Uri = System.Uri;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    internal class CIVMImpl : CIObjectImpl, CIVMInterop, VmRelatedObject, RemoteConsoleVMInterop
    {
        #region Instance variables

        /// <summary>
        /// The three href fields are used only to derive ids for the lazy org, VDC and vApp
        /// lookups.
        /// </summary>
        private string _organizationHref;
        private Org _org;
        private string _organizationVdcHref;
        private OrgVdc _orgVdc;
        private string _vappHref;
        private CIVApp _vApp;
        private VMVersion _hardwareVersion;
        private CIVAppStatus _status;
        private bool _deleted;
        private String _guestOsFullName;
        private Int32 _cpuCount;
        private Decimal _memoryMB;
        private Vm _extensionData;

        #endregion

        #region Ctor

        /// <summary>
        /// The description is passed as null because Description is read from the extension view
        /// instead.
        /// </summary>
        public CIVMImpl(String id, String name, string href, string type, CIClient connection, string orgRef, Org orgInteropObject,
            string orgVdcRef, string vAppRef, VMVersion hardwareVersion, CIVAppStatus status, Boolean isDeleted, String guestOs,
            Int32 cpuCount, Decimal memoryMB)
            : base(id, name, null, "CIVM", href, type, connection)
        {
            _organizationHref = orgRef;
            _org = orgInteropObject;
            _organizationVdcHref = orgVdcRef;
            _vappHref = vAppRef;
            _memoryMB = memoryMB;
            _cpuCount = cpuCount;
            _guestOsFullName = guestOs;
            _deleted = isDeleted;
            _status = status;
            _hardwareVersion = hardwareVersion;
        }

        #endregion

        #region VirtualMachine Extended Data

        /// <summary>
        /// Retried on every access while still null, because InitializeExtensionData swallows every
        /// failure.
        /// </summary>
        public object ExtensionData
        {
            get
            {
                if (_extensionData == null)
                {
                    InitializeExtensionData();
                }
                return _extensionData;
            }
        }

        /// <summary>
        /// Requests a view for this VM's Id and keeps the first entity returned. Any exception,
        /// including a failed cast to Vm, leaves _extensionData unchanged.
        /// </summary>
        private void InitializeExtensionData()
        {
            try
            {
                // Build a view of the VM
                foreach (var entity in CIClient.ViewService.GetCiView(new String[] { this.Id }, null, true))
                {
                    var vm = (Vm)entity;
                    _extensionData = vm;
                    break;
                }
            }
            catch
            {
                // Catch all exception and quietly fail
            }
        }

        #endregion

        #region CIVMInterop Impl

        public CIVAppStatus Status
        {
            get { return _status; }
        }

        public Boolean Deleted
        {
            get { return _deleted; }
        }

        public String GuestOsFullName
        {
            get { return _guestOsFullName; }
        }

        public Int32 CpuCount
        {
            get { return _cpuCount; }
        }

        public Decimal MemoryMB
        {
            get { return _memoryMB; }
        }

        /// <summary>
        /// The (long) cast drops the fractional part before conversion: for example, 1536.75 MB is
        /// converted as 1536.
        /// </summary>
        public Decimal MemoryGB
        {
            get { return UnitConverter.ConvertMBToGB((long)MemoryMB).Value; }
        }

        public VMVersion VMVersion
        {
            get { return _hardwareVersion; }
        }

        public Org Org
        {
            get
            {
                if (_org == null)
                {
                    InitializeOrganization();
                }
                return _org;
            }
        }

        public OrgVdc OrgVdc
        {
            get
            {
                if (_orgVdc == null)
                {
                    InitializeOrganizationVdc();
                }
                return _orgVdc;
            }
        }

        public CIVApp VApp
        {
            get
            {
                if (_vApp == null)
                {
                    InitializeVApp();
                }
                return _vApp;
            }
        }

        /// <summary>
        /// Reading the description triggers the extension view fetch when it is not loaded yet.
        /// </summary>
        public override string Description
        {
            get
            {
                return ((Vm)ExtensionData).Description;
            }
        }
        #endregion

        #region Lazy initialization
        private void InitializeOrganization()
        {
            // Search the server 
            try
            {
                IEnumerable<OrgInterop> orgs;
                // SkipErrorCallback returns true for every error raised while the scope is active;
                // the scope ends with the using block.
                using (new ErrorCallbackScope(new SkipErrorCallback()))
                {
                    orgs = CIClient.OrganizationService.GetCloudOrganizationById(
                        new string[]
                        {
                            IdUtil.GetIdFromUrl(_organizationHref, OrgImpl.ApiTypeInfo.IdTypeName)
                        });

                    // Only the first returned organization is kept; an empty result leaves _org
                    // null.
                    foreach (var org in orgs)
                    {
                        _org = org;
                        break;
                    }
                }
            } 
            catch (CIException ciEx) 
            {
                // A 403 server error returns quietly and leaves _org null; any other CIException
                // is rethrown. Exceptions that are not CIException are not caught here.
                ExceptionUtil.HandleAccessViolationExeptionInLazyInitializedIObjects(ciEx);
            }
        }

        private void InitializeOrganizationVdc()
        {
            // Search the server 
            try
            {
                IEnumerable<OrgVdcInterop> orgVdcs;
                using (new ErrorCallbackScope(new SkipErrorCallback()))
                {
                    orgVdcs = CIClient.OrganizationVdcService.GetOrganizationVdc(
                        new string[]
                        {
                            IdUtil.GetIdFromUrl(_organizationVdcHref, OrgVdcImpl.ApiTypeInfo.IdTypeName)
                        });

                    // Only the first match is kept; an empty result leaves _orgVdc null for a
                    // later retry.
                    foreach (var orgVdc in orgVdcs)
                    {
                        _orgVdc = orgVdc;
                        break;
                    }
                }
            }
            catch (CIException ciEx)
            {
                ExceptionUtil.HandleAccessViolationExeptionInLazyInitializedIObjects(ciEx);
            }
        }
        private void InitializeVApp()
        {
            // Search the server 
            try
            {
                using (new ErrorCallbackScope(new SkipErrorCallback()))
                {
                    IEnumerable<CIVAppInterop> cvApps = CIClient.VAppService.GetCloudVApp(
                        new string[]
                        {
                            IdUtil.GetIdFromUrl(_vappHref, CIVAppImpl.ApiTypeInfo.IdTypeName)
                        });

                    // Only the first vApp is kept; an empty result leaves _vApp null.
                    foreach (var vApp in cvApps)
                    {
                        _vApp = vApp;
                        break;
                    }
                }
            }
            catch (CIException ciEx)
            {
                ExceptionUtil.HandleAccessViolationExeptionInLazyInitializedIObjects(ciEx);
            }
        }
        #endregion

        #region Type Information

        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIVMImpl), "urn:vcloud:vm");

        #endregion

        #region ToVirtualMachine Method

        /// <summary>
        /// As an iterator, this runs nothing until enumeration starts, and it re-fetches the
        /// extension view on each enumeration.
        /// </summary>
        public IEnumerable<VirtualMachine> ToVirtualMachine()
        {
            InitializeExtensionData();
            IList<VmVimInfo> viVmEnabledVms = VCloudExtensionUtil.GetVmVimInfo(_extensionData.VCloudExtension, CIClient.ConnectivityService.ViewClient);
            foreach (var viVmEnabledVm in viVmEnabledVms)
            {
                // Entries without a VIM object reference are skipped, and each reference is looked
                // up in its own call.
                if (viVmEnabledVm.VmVimObjectRef != null)
                {
                    var vms = CIClient.VIObjectInteropService.GetVirtualMachine(new VimObjectRef[] { viVmEnabledVm.VmVimObjectRef });
                    foreach (VirtualMachine vm in vms)
                    {
                        yield return vm;
                    }
                }
            }
        }

        #endregion

        #region RemoteConsoleVMInterop Impl

        /// <summary>
        /// Get the connection parameters to connect a remote machine to the console of this machine.
        /// </summary>
        /// <returns>The connection parameters to connect a remote machine to the console of this machine.</returns>
        /// <exception cref="CIException">CIVMImpl_ParseScreenTicket_UnableToParse: Unable to parse screen ticket.</exception>
        RemoteConsoleVMParams RemoteConsoleVMInterop.GetConnectionParameters()
        {
            // Using simple Uri as Vm ID
            var view = new Vm(Href, CIClient.ConnectivityService.ViewClient);
            // The ticket is acquired from a view built directly from this VM's Href.
            ScreenTicket ticket = view.AcquireTicket();
            return ParseScreenTicket(ticket);
        }


        /// <summary>
        /// Parse a screen ticket format: "mks://<HOST-NAME-OR-IP-ADDRESS>/<VM_EXT_ID>?ticket=<x509-encoded-ticket>", where host is vCD host, vmExtId is in uuid format and
        /// all other parameters are of type string.
        /// </summary>
        /// <param name="screenTicket">Screen ticket to parse</param>
        /// <returns>The remote console connection parameters</returns>
        /// <exception cref="CIException">CIVMImpl_ParseScreenTicket_UnableToParse: Unable to parse screen ticket.</exception>
        private RemoteConsoleVMParams ParseScreenTicket(ScreenTicket screenTicket)
        {
            var screenTicketPattern =
                new System.Text.RegularExpressions.Regex(
                    "mks://(?<host>[\\w.:-]*)/(?<vmid>[\\w-]*)\\?ticket=(?<ticket>.*)",
                    System.Text.RegularExpressions.RegexOptions.Compiled);
            // The whole value is percent-decoded before matching, so encoded characters inside the
            // ticket come out decoded.
            var screenTicketValue = Uri.UnescapeDataString(screenTicket.Value);

            var match = screenTicketPattern.Match(screenTicketValue);

            if (!match.Success)
            {
                // The message shows the raw, undecoded ticket value together with the expected
                // format.
                var errorMessage = string.Format(Strings.CloudImpl_CIVMImpl_ParseScreenTicket_UnableToParse, Name, screenTicket.Value, "mks://<host>/<vmid>?ticket=<ticket>");
                throw new CIException("CloudImpl_CIVMImpl_ParseScreenTicket_UnableToParse", ErrorCategory.InvalidData, errorMessage, VimExceptionSeverity.Error, this, null, null, this.CIClient.ConnectionId);
            }

            var host = match.Groups["host"].Value;
            var id = match.Groups["vmid"].Value;
            var ticket = match.Groups["ticket"].Value;

            return new RemoteConsoleVMParams(host, id, ticket, true);
        }

        #endregion

        #region Error callback

        /// <summary>
        /// Returns true for every VimException it receives.
        /// </summary>
        private class SkipErrorCallback : ErrorCallback
        {
            public bool ProcessError(VimException ex)
            {
                return true;
            }
        }

        #endregion
    }
}
