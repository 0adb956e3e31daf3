/*
 * Looks up VM templates, meaning VMs that belong to vApp templates, through the client's query
 * service and turns each query record into a CIVMTemplateImpl. The public overloads pick the admin
 * or the user record type from IsSysAdmin, then the generic iterator builds one filter string per
 * parent template or per name pattern, chains the lazy query results and checks each record again
 * on the client side before converting it. Lookup by ids reads the views first and then runs one
 * record query per view. Lookup by catalogs resolves the vApp templates in those catalogs and then
 * filters VMs by those parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;

using InteropTypes = EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using SdkTypes = EvteTo.VimAutomation.Cloud.Types.V1;
using SdkUtil = EvteTo.VimAutomation.ViCore.Util10.Common;
using SdkCommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using CloudCommonUtil = EvteTo.VimAutomation.Cloud.Util10.CommonUtil;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;


namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    /// <summary>
    /// Extends the collection of the public methods related to the vm
    /// operations.
    /// </summary>
    /// 
    internal class VMTemplateServiceImpl : BaseServiceImpl,
                                           InteropTypes.VMTemplateService
    {
        public VMTemplateServiceImpl(CIClientImpl client) : base(client) { }


        /// <summary>
        /// System administrators get QueryResultAdminVMRecord and other users get
        /// QueryResultVMRecord. Because the generic overload is an iterator, its queries run only
        /// when the caller enumerates the result, after this method has returned.
        /// </summary>
        public IEnumerable<Cloud.Interop.V1.CIVMTemplateInterop> GetCIVMTemplate(
                                                           string[] names,
                                                           List<Cloud.Interop.V1.CIVAppTemplateInterop> vAppTemplates)
        {
            try
            {
                return IsSysAdmin
                ? this.GetCIVMTemplate<QueryResultAdminVMRecord>(names, vAppTemplates)
                : this.GetCIVMTemplate<QueryResultVMRecord>(names, vAppTemplates);
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                   @"CloudImpl_VAppTemplateServiceImpl_GetCloudVAppTemplate_Error",
                   this.Client.ConnectionId);
            }
        }

        /// <summary>
        /// T must be QueryResultAdminVMRecord or QueryResultVMRecord. The typeof checks below use
        /// it to read fields and pick the matching CreateVMTemplate overload.
        /// </summary>
        private IEnumerable<Cloud.Interop.V1.CIVMTemplateInterop> GetCIVMTemplate<T>(string[] names,
            List<Cloud.Interop.V1.CIVAppTemplateInterop> vAppTemplates) where T : QueryResultRecord
        {
            IEnumerable<T> records = null;

            // Parent templates take precedence over names when building the server queries; an
            // empty parent list queries nothing. If both are missing, one query returns every VM
            // that belongs to a template.
            if (vAppTemplates != null)
            {
                foreach (var vAppTemplate in vAppTemplates)
                {
                    // The server filter here carries only the parent's container href, so the name
                    // patterns are applied later, in the loop over the records.
                    records = CloudCommonUtil.ConcatenateIterators(records,
                        Client.QueryService.GetHrefRecords<T>(
                        BuildCIVMTemplateFilter(
                        name: null,
                        vAppTemplateHref: vAppTemplate.Href)));
                }
            }
            else if (!SdkCommonUtil.IsEmpty(names))
            {
                foreach (var name in names)
                {
                    // Each pattern runs as its own query and the results are chained without
                    // removing duplicates. With names "web*" and "web1", the VM web1 comes back
                    // from both queries and is yielded twice.
                    records = CloudCommonUtil.ConcatenateIterators(records,
                        Client.QueryService.GetHrefRecords<T>(
                        BuildCIVMTemplateFilter(
                        name: name,
                        vAppTemplateHref: null)));
                }
            }
            else
            {
                records = Client.QueryService.GetHrefRecords<T>(
                    BuildCIVMTemplateFilter(null, null));
            }


            // Stays null only when vAppTemplates is an empty list, because no query was added, so
            // the method yields nothing.
            if (records != null)
            {
                foreach (var record in records)
                {
                    string currentName = null;
                    string currentvAppTemplateHref = null;

                    // Name and Container are read through the concrete record type, because the
                    // two record classes expose them separately.
                    if (typeof(T) == typeof(QueryResultAdminVMRecord))
                    {
                        currentName = (record as QueryResultAdminVMRecord).Name;
                        currentvAppTemplateHref = (record as QueryResultAdminVMRecord).Container;
                    }

                    else if (typeof(T) == typeof(QueryResultVMRecord))
                    {
                        currentName = (record as QueryResultVMRecord).Name;
                        currentvAppTemplateHref = (record as QueryResultVMRecord).Container;
                    }//This class supports both AdminVMRecord and QueryResultVMRecord for sysadmin and user, respectively

                    // This is the name check for the parent-template branch, whose queries had no
                    // name filter. For names ["db*"], a parent query that returns db01 and web01
                    // lets only db01 through.
                    if (!SdkCommonUtil.IsEmpty(names) && !PsCommonUtil.MatchAny(
                        names, currentName))
                    {
                        continue;
                    }
                    if (!SdkCommonUtil.IsEmpty(vAppTemplates))
                    {
                        // Container holds an href, so its id is extracted with the vApp template
                        // id type name and compared with each given template's Id, not with its
                        // Href.
                        var currentvAppTemplateId = IdUtil.GetIdFromUrl(
                            currentvAppTemplateHref, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName);
                        if (!vAppTemplates.Exists(vAppTemplate =>
                            vAppTemplate.Id == currentvAppTemplateId))
                        {
                            continue;
                        }
                    }
                    CIVMTemplateImpl obj = null;
                    if (typeof(T) == typeof(QueryResultAdminVMRecord))
                    {
                        obj = CreateVMTemplate(record as QueryResultAdminVMRecord);
                    }
                    else if (typeof(T) == typeof(QueryResultVMRecord))
                    {
                        obj = CreateVMTemplate(record as QueryResultVMRecord);
                    }
                    yield return obj;
                }
            }
        }

        /// <summary>
        /// Maps an admin record. Missing values fall back to defaults: IsPublished becomes false,
        /// NumberOfCpus becomes 0, and memory converted from MB to GB becomes 0. The first argument
        /// is derived from the record's Href. The user-record overload below does the same mapping.
        /// </summary>
        private CIVMTemplateImpl CreateVMTemplate(QueryResultAdminVMRecord record)
        {
            return new CIVMTemplateImpl(
                IdUtil.GetIdFromUrl(record.Href, CIVMTemplateImpl.ApiTypeInfo.IdTypeName),
                name: record.Name,
                id: null,
                type: "CIVMTemplate",
                href: record.Href,
                hrefType: record.Type,
                client: Client,
                status: EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                container: record.Container,
                isPublished: record.IsPublished ?? false,
                vdc: record.Vdc,
                cpuCount: record.NumberOfCpus ?? 0,
                memoryGB: SdkUtil.UnitConverter.ConvertMBToGB(record.MemoryMB) ?? 0,
                vmVersion: EnumConvertionUtil.ConvertVMVersionFromQueryResult(
                    record.HardwareVersion),
                osType: record.GuestOs
                );
        }

        /// <summary>
        /// Every filter starts with isVAppTemplate==true, and further conditions are joined with a
        /// semicolon. When both arguments are given, the href wins and the name is ignored, which
        /// is why the name branch of the query builder passes a null href.
        /// </summary>
        private static string BuildCIVMTemplateFilter(string name, string vAppTemplateHref)
        {
            string filter = null;
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(vAppTemplateHref))
            {
                //If specific name or vAppTemplate are not given, only the template filter is applied.
                filter = @"isVAppTemplate==true";
            }
            else if (!string.IsNullOrEmpty(vAppTemplateHref))
            {
                // The href is inserted as given, while a name goes through the two FilterUtil
                // expansions first.
                filter = string.Format("isVAppTemplate==true;container=={0}", vAppTemplateHref);
            }
            else
            {
                // The name is first expanded to the cloud wildcard form and then has query-service
                // characters expanded, so a pattern such as "web*" can be used as a server-side
                // name condition.
                string s = FilterUtil.ExpandQueryServiceChars(FilterUtil.ExpandToCloudWildcard(name));
                filter = string.Format("isVAppTemplate==true;{0}=={1}", "name", s);
            }
            return filter;
        }

        /// <summary>
        /// Same mapping as the admin overload, applied to the record type used for
        /// non-administrators.
        /// </summary>
        private CIVMTemplateImpl CreateVMTemplate(QueryResultVMRecord record)
        {
            return new CIVMTemplateImpl(
                IdUtil.GetIdFromUrl(record.Href, CIVMTemplateImpl.ApiTypeInfo.IdTypeName),
                name: record.Name,
                id: null,
                type: "CIVMTemplate",
                href: record.Href,
                hrefType: record.Type,
                client: Client,
                status: EnumConvertionUtil.ConvertCloudVAppStatus(record.Status),
                container: record.Container,
                isPublished: record.IsPublished ?? false,
                vdc: record.Vdc,
                cpuCount: record.NumberOfCpus ?? 0,
                memoryGB: SdkUtil.UnitConverter.ConvertMBToGB(record.MemoryMB) ?? 0,
                vmVersion: EnumConvertionUtil.ConvertVMVersionFromQueryResult(
                    record.HardwareVersion),
                osType: record.GuestOs
                );
        }

        /// <summary>
        /// Gets vm templates by their ids.
        /// </summary>
        /// <param name="ids">The vm template ids.</param>
        /// <returns>Collection of VM Template.</returns>
        public IEnumerable<Cloud.Interop.V1.CIVMTemplateInterop> GetCIVMTemplate(string[] ids)
        {
            // The views are fetched by id. The typed foreach casts each view to VAppTemplate and
            // throws InvalidCastException for any other type.
            IEnumerable<SchemaConvertable> ciViews = this.Client.ViewService.GetCiView(ids, null, true);
            foreach (VAppTemplate vAppTemplate in ciViews)
            {
                // IsSysAdmin decides the record type for each view. The query is located by the
                // view's Id and Name with the VM template id type name.
                if (this.IsSysAdmin)
                {
                    var record = this.Client.QueryService.GetHrefRecordByView<QueryResultAdminVMRecord>(vAppTemplate.Id, vAppTemplate.Name, CIVMTemplateImpl.ApiTypeInfo.IdTypeName);
                    yield return this.CreateVMTemplate(record);
                }
                else
                {
                    var record = this.Client.QueryService.GetHrefRecordByView<QueryResultVMRecord>(vAppTemplate.Id, vAppTemplate.Name, CIVMTemplateImpl.ApiTypeInfo.IdTypeName);
                    yield return this.CreateVMTemplate(record);
                }
            }
        }

        /// <summary>
        /// Gets vm templates based on the specified parameters.
        /// </summary>
        /// <param name="names">The vm template names. Accepts wildcards.</param>
        /// <param name="catalogs">The catalogs in which vm templates to be searched for.</param>
        /// <returns>Collection of VM Template.</returns>
        public IEnumerable<Cloud.Interop.V1.CIVMTemplateInterop> GetCIVMTemplate(
            string[] names, List<Cloud.Interop.V1.CatalogInterop> catalogs)
        {
            // First Get list of VApp Templates based on catalogs
            IEnumerable<Cloud.Interop.V1.CIVAppTemplateInterop> vAppTemplatesFromCatalog =
                Client.VAppTemplateService.GetCloudVAppTemplate(
                null, catalogs, null);

            //Then we get VM templates based on the VApp templates matched from catalogs.
            IEnumerable<Cloud.Interop.V1.CIVMTemplateInterop> vmTemplates = this.GetCIVMTemplate(
                                                    names,    // VM Templates names
                                                    new List<Cloud.Interop.V1.CIVAppTemplateInterop>(vAppTemplatesFromCatalog)
                                                            //  List of VApp templates.
                                                    );
            // The catalog lookup runs right away, because copying its results into a new List
            // enumerates them, while the VM queries run only on enumeration. If the catalogs hold
            // no vApp templates, the list is empty rather than null, so nothing is returned
            // instead of every VM template.
            return vmTemplates;
        }
    }
}
