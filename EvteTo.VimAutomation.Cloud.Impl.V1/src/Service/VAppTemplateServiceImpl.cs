namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Net;
    using System.Linq;
    using System.Threading;
    using System.Xml;

    using Spring.Http;

    using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
    using EvteTo.VimAutomation.Cloud.Impl.V1.Service;
    using EvteTo.VimAutomation.Cloud.Impl.V1.Service.Ovf.Import;
    using EvteTo.VimAutomation.ViCore.Util10;
    using EvteTo.VimAutomation.ViCore.Util10.Common;
    using EvteTo.VimAutomation.Cloud.Interop.V1;
    using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
    using EvteTo.VimAutomation.Cloud.Types.V1;
    using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
    using EvteTo.VimAutomation.Cloud.Util10;
    using EvteTo.VimAutomation.Cloud.Views;
    using EvteTo.VimAutomation.Cloud.Views.Exceptions;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
    using EvteTo.VimAutomation.Sdk.Interop.V1;
    using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
    using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
    using EvteTo.VimAutomation.Sdk.Util10;
    using EvteTo.VimAutomation.Sdk.Util10.Task;

    using Task = EvteTo.VimAutomation.Cloud.Views.Task;
    using Catalog = EvteTo.VimAutomation.Cloud.Views.Catalog;
    using CatalogItem = EvteTo.VimAutomation.Cloud.Views.CatalogItem;
    using File = EvteTo.VimAutomation.Cloud.Views.File;
    using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
    using CloudCommonUtil = EvteTo.VimAutomation.Cloud.Util10.CommonUtil;
    using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;
    using ClientSideTaskImpl = EvteTo.VimAutomation.Cloud.Util10.ClientSideTaskImpl;
    using CIEntityNotFoundException = EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions.CIEntityNotFoundException;
    using MediaType = Spring.Http.MediaType;

    /// <summary>
    /// Service implementation for vApp Template operations: retrieval, import from a virtual machine
    /// or an OVF package, capture from a vApp, modification and removal.
    /// </summary>
    internal partial class VAppTemplateServiceImpl : BaseServiceImpl, VAppTemplateService
    {
        private delegate void ProgressDelegate(float progress);

        #region Constants

        /// <summary>
        /// A task's operation name, launched by VDC when uploading the OVF descriptor.
        /// </summary>
        private const string UploadOvfDescriptorOperationName = "vdcUploadOvfDescriptor";

        /// <summary>
        /// A task's operation name, launched by VDC when uploading the OVF contents.
        /// </summary>
        private const string UploadOvfContentsOperationName = "vdcUploadOvfContents";

        /// <summary>
        /// Relation name for a link to upload ovf.
        /// </summary>
        private const string OvfUploadRel = "upload:default";

        /// <summary>
        /// vAppTemplate state - not initialized.
        /// </summary>
        private const int UnresolvedState = 0;

        /// <summary>
        /// vAppTemplate state - uploaded.
        /// </summary>
        private const int ResolvedState = 8;

        /// <summary>
        /// The name of metadata entry specifying the source of the template import.
        /// </summary>
        private const string PowerCliVAppTemplateUploadSource = "PowerCliVAppTemplateUploadSource";

        /// <summary>
        /// The manifest file extension.
        /// </summary>
        private const string OvfManifestExtension = "mf";

        /// <summary>
        /// The descriptor file extension.
        /// </summary>
        private const string OvfDescriptorExtension = "ovf";

        /// <summary>
        /// Header indicating the range of bytes in the represented entity.
        /// </summary>
        private const string ContentRangeHeader = "Content-Range";

        /// <summary>
        /// Representation of header value requesting the representation transmitted in
        /// the body to be only the bytes specified, from the first argument to the second.
        /// </summary>
        private const string ContentRangeHeaderValueFormat = "bytes {0}-{1}/{2}";

        /// <summary>
        /// Query filter used to find the corresponding catalog item for a given VAppTemplate
        /// </summary>
        private const string VappTemplateCatalogItemQuery = "entityType==vapptemplate;entity=={0}";

        #endregion

    
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="client">The provided client.</param>
        public VAppTemplateServiceImpl(CIClientImpl client)
            : base(client)
        {
        }

        #region Interface Implementation

        /// <summary>
        /// Returns an IEnumerable of CIVAppTemplateImpl's where one or more of the specified
        /// Names and Owners are or in.
        /// </summary>
        /// <param name="name">Array containing the name to retrieve.</param>
        /// <param name="catalogs">Catalogs where the templates are expected to be found.</param>
        /// <param name="owners">Owner users of the template.</param>
        /// <returns>An IEnumerable of CIVAppTemplateImpl's with the Names and Owners specified.</returns>
        public IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplate(
            string[] name,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            return GetCloudVAppTemplate(null, name, catalogs, owners);
        }

        public IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplate(
            string[] id)
        {
            return GetCloudVAppTemplate(id, null, null, null);
        }

        private IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplate(
            string[] ids,
            string[] names,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            try
            {
                return IsSysAdmin 
                    ? GetCloudVAppTemplateSysAdmin(ids, names, catalogs, owners) 
                    : GetCloudVAppTemplateOrgUser(ids, names, catalogs, owners);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(
                    e, 
                    "CloudImpl_VAppTemplateServiceImpl_GetCloudVAppTemplate_Error", 
                    Client.ConnectionId);
            }
        }

        private IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplateOrgUser(string[] ids, string[] names, List<CatalogInterop> catalogs, List<CIUserInterop> owners)
        {
            IEnumerable<QueryResultVAppTemplateRecord> records;
            // Ids take precedence over names. Without either, every template visible to the user
            // is listed.
            if (!CommonUtil.IsEmpty(ids))
            {
                records = GetVAppTemplateById(ids);
            }
            else if (!CommonUtil.IsEmpty(names))
            {
                records = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultVAppTemplateRecord>(names);
            }
            else
            {
                records = Client.QueryService.GetHrefRecords<QueryResultVAppTemplateRecord>();
            }

            foreach (QueryResultVAppTemplateRecord result in records)
            {
                // The records are filtered again on the client, because the server query does not
                // apply every filter. Ids and names may contain wildcards, which MatchAny handles.
                if (CloudCommonUtil.HasValue(ids))
                {
                    string resultId = IdUtil.GetIdFromUrl(result.Href, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName);
                    if (!PsCommonUtil.MatchAny(ids, resultId))
                    {
                        continue;
                    }
                }

                if (CloudCommonUtil.HasValue(names) && !PsCommonUtil.MatchAny(names, result.Name))
                {
                    continue;
                }

                if (CloudCommonUtil.HasValue(owners))
                {
                    bool ownerFound = owners.Exists(delegate(CIUserInterop cloudUser)
                                                        {
                                                            string orgId = IdUtil.GetIdFromUrl(result.Org, OrgImpl.ApiTypeInfo.IdTypeName);
                                                            // Org users are matched by organization and owner
                                                            // name, because this record type gives no owner id.
                                                            return cloudUser.Org.Id == orgId && cloudUser.Name == result.OwnerName;
                                                        });
                    if (!ownerFound)
                    {
                        continue;
                    }
                }

                if (!CommonUtil.IsEmpty(catalogs))
                {
                    bool catalogFound = catalogs.Exists(delegate(CatalogInterop cloudCatalog)
                                                            {
                                                                // Catalogs are matched by name here, while the admin
                                                                // path matches them by id.
                                                                return cloudCatalog.Name == result.CatalogName;
                                                            });
                    if (!catalogFound)
                    {
                        continue;
                    }
                }

                CatalogInterop catalog = null;
                if (result.CatalogName != null)
                {
                    // The catalog is looked up by name, and the last exact match is kept.
                    foreach (CatalogInterop cat in Client.CatalogService.GetCloudCatalog(new[] {result.CatalogName}, null, false))
                    {
                        if (cat.Name == result.CatalogName)
                        {
                            catalog = cat;
                        }
                    }
                }

                // -1 stays as the storage size when the record carries no storageKB attribute.
                decimal storageGB = -1;
                foreach (XmlAttribute attribute in result.AnyAttr)
                {
                    if (attribute.Name == "storageKB")
                    {
                        // The storageKB attribute is converted to gigabytes.
                        storageGB = UnitConverter.ConvertKBToGB(Int64.Parse(attribute.Value));
                        break;
                    }
                }

                OrgVdc vdc = GetOrganizationVdc(result.Vdc, result.VdcName);
                OrgImpl org = Client.OrganizationService.GetLazyOrganization(IdUtil.GetIdFromUrl(result.Org, OrgImpl.ApiTypeInfo.IdTypeName));

                // Missing dates become DateTime.MinValue, and missing flags become false.
                var creationDate = result.CreationDate.GetValueOrDefault(DateTime.MinValue);
                var isPublished = result.IsPublished.GetValueOrDefault(false);
                var isGoldMaster = result.IsGoldMaster.GetValueOrDefault(false);
                var id = IdUtil.GetIdFromUrl(result.Href, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName);

                // Results are produced lazily, one per record that passes every filter.
                yield return new CIVAppTemplateImpl(
                    id,
                    result.Name,
                    String.Empty,
                    "CIVAppTemplate",
                    result.Href,
                    result.Type,
                    Client,
                    EnumConvertionUtil.ConvertCloudVAppStatus(result.Status),
                    isPublished,
                    isGoldMaster,
                    creationDate,
                    storageGB,
                    catalog,
                    new CIUserImpl(null, result.OwnerName, org, Client),
                    vdc);
            }
        }

        private IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplateSysAdmin(string[] ids, string[] names, List<CatalogInterop> catalogs, List<CIUserInterop> owners)
        {
            IEnumerable<QueryResultAdminVAppTemplateRecord> records;
            if (!CommonUtil.IsEmpty(ids))
            {
                records = GetVAppTemplateSysAdminById(ids);
            }
            else if (!CommonUtil.IsEmpty(names))
            {
                records = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultAdminVAppTemplateRecord>(names);
            }
            else
            {
                records = Client.QueryService.GetHrefRecords<QueryResultAdminVAppTemplateRecord>();
            }

            foreach (QueryResultAdminVAppTemplateRecord result in records)
            {
                // Same client-side filtering as the org-user path, but catalogs and owners are
                // matched by the ids taken from their links.
                if (!CommonUtil.IsEmpty(ids))
                {
                    string resultId = IdUtil.GetIdFromUrl(result.Href, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName);
                    if (!PsCommonUtil.MatchAny(ids, resultId))
                    {
                        continue;
                    }
                }

                if (!CommonUtil.IsEmpty(names) && !PsCommonUtil.MatchAny(names, result.Name))
                {
                    continue;
                }

                if (!CommonUtil.IsEmpty(catalogs))
                {
                    string currentCatalogId = IdUtil.GetIdFromUrl(result.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName);
                    bool catalogFound = catalogs.Exists(delegate(CatalogInterop cloudCatalog)
                                                            {
                                                                return cloudCatalog.Id == currentCatalogId;
                                                            });
                    if (!catalogFound)
                    {
                        continue;
                    }
                }

                if (!CommonUtil.IsEmpty(owners))
                {
                    string currentOwnerId = IdUtil.GetIdFromUrl(result.Owner, CIUserImpl.ApiTypeInfo.IdTypeName);
                    bool ownerFound = owners.Exists(delegate(CIUserInterop cloudUser)
                                                        {
                                                            return IdUtil.GetIdFromUrl(cloudUser.Href, CIUserImpl.ApiTypeInfo.IdTypeName) == currentOwnerId;
                                                        });
                    if (!ownerFound)
                    {
                        continue;
                    }
                }

                CatalogInterop catalog = null;
                if (result.Catalog != null)
                {
                    // Builds the catalog from the record's own data instead of querying for it.
                    catalog = new CatalogImpl(IdUtil.GetIdFromUrl(result.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName), result.Catalog, result.CatalogName, Client);
                }

                decimal storageGB = -1;
                foreach (XmlAttribute attribute in result.AnyAttr)
                {
                    if (attribute.Name == "storageKB")
                    {
                        storageGB = UnitConverter.ConvertKBToGB(Int64.Parse(attribute.Value));
                        break;
                    }
                }

                OrgVdc vdc = GetOrganizationVdc(result.Vdc, result.VdcName);

                var creationDate = result.CreationDate.GetValueOrDefault(DateTime.MinValue);
                var isPublished = result.IsPublished.GetValueOrDefault(false);
                var isGoldMaster = result.IsGoldMaster.GetValueOrDefault(false);
                var id = IdUtil.GetIdFromUrl(result.Href, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName);

                yield return new CIVAppTemplateImpl(
                    id,
                    result.Name,
                    String.Empty,
                    "CIVAppTemplate",
                    result.Href,
                    result.Type,
                    Client,
                    EnumConvertionUtil.ConvertCloudVAppStatus(result.Status),
                    isPublished,
                    isGoldMaster,
                    creationDate,
                    storageGB,
                    catalog,
                    new CIUserImpl(
                        IdUtil.GetIdFromUrl(result.Owner, CIUserImpl.ApiTypeInfo.IdTypeName),
                        result.OwnerName,
                        null,
                        Client),
                    vdc);
            }
        }

        private OrgVdc GetOrganizationVdc(string vdcHref, string vdcName)
        {
            string vdcId = IdUtil.GetIdFromUrl(vdcHref, OrgVdcImpl.ApiTypeInfo.IdTypeName);
            OrgVdc vdc = Client.OrganizationVdcService.CreateOrganizationVdc(vdcId, vdcName);
            return vdc;
        }

        /// <summary>
        /// Proxies the call to private function taking an array.
        /// </summary>
        /// <param name="id">Id for the vAppTemplate to retrieve.</param>
        /// <returns>The vAppTemplate with the specified id.</returns>
        public CIVAppTemplateInterop GetCloudVAppTemplateById(string id)
        {
            // Returns the first match. If nothing matches, a not-found exception is raised.
            foreach (var cloudVAppTemplate in GetCloudVAppTemplate(new []{id}))
            {
                return cloudVAppTemplate;
            }
            throw new CIEntityNotFoundException(id);
        }

        /// <summary>
        /// Import an virtual machine from vCenter as a vApp Template.
        /// </summary>
        /// <param name="name">The new template name.</param>
        /// <param name="vm">The machine that will be converted to vApp Template.</param>
        /// <param name="organizationVdc">The VDC to create the template in. Omit for defualt value.</param>
        /// <param name="catalog">The catalog in the VDC to create the template in. Omit for defualt value.</param>
        /// <param name="description">An optional description for the template.</param>
        /// <param name="computerName">If provided, the customization script will set this as the name of the computer.</param>
        /// <param name="noCopy">Whether to perform the import through a copy or a move operation. A move has better performance.</param>
        /// <param name="goldMaster">Whether the vApp Template is published as a Gold Master to the catalog.</param>
        /// <param name="runAsync">Execute the operation asynchronously.</param>
        /// <returns>Task tracking the import.</returns>
        public TaskInterop ImportVmAsVAppTemplate(string name, VirtualMachineInterop vm, OrgVdcInterop organizationVdc, CatalogInterop catalog, string description, string computerName, bool noCopy, bool goldMaster, bool runAsync)
        {
            if (vm == null)
            {
                throw new ArgumentNullException("vm");
            }
            if (organizationVdc == null)
            {
                throw new ArgumentNullException("organizationVdc");
            }
            // Keep the message format in sync with NewEntityWithMoveOptionsOp.cs
            string taskName = string.Format(Resources.Strings.CloudImpl_VAppTemplateServiceImpl_ImportVmAsVAppTemplate, vm.Name, name);

            // Only system administrators may import virtual machines from the virtualization
            // manager.
            Client.ConnectivityService.AssertUserIsSysAdmin(taskName);
            // If no name is given, the virtual machine's name is used for the template.
            name = name ?? vm.Name;

            VimServer vimServer = Client.ExtensionService.GetVimServerByVIObjectInterop(vm);

            Reference vdc = new Reference { Href = organizationVdc.Href };

            // With no catalog, the server places the template in its default location.
            Reference catalogRef = null;
            // catalogRef stays null when no catalog is given
            if (null != catalog)
            {
                catalogRef = new Reference() { Href = catalog.Href };
            }

            ImportVmAsVAppTemplateParams importParams = new ImportVmAsVAppTemplateParams
                                                            {
                                                                VmMoRef = ExtensionServiceImpl.GetMoRef(vm),
                                                                ComputerName = computerName,
                                                                Catalog = catalogRef,
                                                                Name = name,
                                                                VmName = vm.Name,
                                                                GoldMaster = goldMaster,
                                                                SourceMove = noCopy,
                                                                Vdc = vdc,
                                                                Description = description
                                                            };

            VAppTemplate initialVAppTemplate = vimServer.ImportVmAsVAppTemplate(importParams);

            Task importTask = null;
            // The server may return the template without the import task. In that case a
            // client-side task simply fetches the template by its id.
            if (initialVAppTemplate.Tasks != null && !CommonUtil.IsEmpty(initialVAppTemplate.Tasks.Task))
            {
                importTask = Array.Find(initialVAppTemplate.Tasks.Task, element => element.OperationName == "importSingletonTemplate");
            }

            if (null == importTask)
            {
                return ClientSideTaskImpl.Run(taskName, taskName,
                    delegate
                        {
                            return Client.VAppTemplateService.GetCloudVAppTemplateById(initialVAppTemplate.Id);
                        }
                    );
            }
            else
            {
                return Client.TaskService.GetTaskById(importTask.Id);
            }
        }

        /// <summary>
        /// Remove a vAppTemplate by accessing the view API directly.
        /// </summary>
        /// <param name="vAppTemplate">The CIVAppTemplate to remove.</param>
        /// <returns>TaskInterop object useful for progress monitoring.</returns>
        public TaskInterop RemoveVAppTemplate(CIVAppTemplate vAppTemplate)
        {
            if (vAppTemplate == null)
            {
                throw new ArgumentNullException("vAppTemplate");
            }
            return RemoveVAppTemplateAsync((VAppTemplate)vAppTemplate.ExtensionData);
        }

        /// <summary>
        /// Imports an OVF package into the Cloud as a vAppTemplate. The OVF directory must
        /// exist on either the local machine or on a remote network share shared with the
        /// client.
        /// </summary>
        /// <param name="name">Name for the new template.</param>
        /// <param name="ovfPath">OVF directory to import, use *.ovf and *.mf to specify import with manifest validation.</param>
        /// <param name="organizationVdc">OrganizationVdc  to create Template in, Current Org's will be used by default by caller.</param>
        /// <param name="catalog">Catalog in which the VDC will create the template in. Current will be used by caller by default.</param>
        /// <param name="runAsync">Execute the import asynchronously.</param>
        /// <param name="checkStopping">Delegate function that indicates if we should stop.</param>
        /// <returns>Task for the import.</returns>
        public TaskInterop ImportVAppTemplate(string name, string ovfPath, OrgVdcInterop organizationVdc, CatalogInterop catalog, bool runAsync, CheckStoppingDelegate checkStopping)
        {
            // Manifest validation is requested only when a .mf file with the same base name sits
            // beside the .ovf. A missing manifest sends false, not null.
            string manifestPath = Path.ChangeExtension(ovfPath, OvfManifestExtension);
            bool? manifestRequired = System.IO.File.Exists(manifestPath);

            string vdcUrl = Client.QueryService.GetHrefById(organizationVdc.Id, "application/vnd.evteto.vcloud.vdc+xml");
            Vdc vdc = Client.ConnectivityService.ViewClient.GetView<Vdc>(vdcUrl);

            Catalog catalogView = null;
            if (null != catalog)
            {
                string catalogUrl = Client.QueryService.GetHrefById(catalog.Id, "application/vnd.evteto.vcloud.catalog+xml");
                catalogView = Client.ConnectivityService.ViewClient.GetView<Catalog>(catalogUrl);

                if (null != catalogView)
                {
                    // The name check covers only the target catalog and ignores case. It runs
                    // before the template is created, so a duplicate name leaves nothing behind on
                    // the server.
                    AssertVAppTemplateNameNotExistInCatalog(catalogView, name);
                }
            }

            UploadVAppTemplateParams uploadParams = new UploadVAppTemplateParams
            {
                ManifestRequired = manifestRequired,
                Name = name
            };

            // Creates an empty template whose file entries and upload links the server fills in.
            // Data is uploaded by ResumeVAppImport.
            VAppTemplate newTemplate = vdc.UploadVAppTemplate(uploadParams);

            // The template is added to the catalog before any upload, so a failed import also has
            // a catalog item, which RemoveVAppTemplate deletes.
            MoveToCatalog(newTemplate, catalogView);

            // resume the upload - create the files, send the data, and monitor.
            return ResumeVAppImport(newTemplate, ovfPath, checkStopping);
        }

        private void AssertVAppTemplateNameNotExistInCatalog(Catalog catalogView, string name)
        {
            if (catalogView.CatalogItems == null || CommonUtil.IsEmpty(catalogView.CatalogItems.CatalogItem))
            {
                return;
            }

            // Matching ignores case, so "Web" and "web" count as the same name.
            if (Array.Exists(catalogView.CatalogItems.CatalogItem, (catalogItem) => name.Equals(catalogItem.Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new CIException(
                    "CloudImpl_VAppTemplateServiceImpl_AssertVAppTemplateNameNotExistInCatalog",
                    ErrorCategory.InvalidArgument,
                    String.Format(
                        Resources.Strings.CloudImpl_VAppTemplateServiceImpl_AssertVAppTemplateNameNotExistInCatalog,
                        name),
                    VimExceptionSeverity.Error,
                    null,
                    new EvteTo.VimAutomation.Cloud.Types.V1.Exceptions.DuplicateNameException(
                        "CloudImpl_VAppTemplateServiceImpl_AssertVAppTemplateNameNotExistInCatalog",
                        name,
                        "vApp Template",
                        Client.ConnectionId),
                    null,
                    Client.ConnectionId);
            }
        }

        /// <summary>
        /// Perform an upload of ovf serial import to a blank forked catalog item.
        /// </summary>
        /// <param name="template">The catalog item having a valid upload link.</param>
        /// <param name="ovfPath">Path to where to find the ovf descriptor.</param>
        /// <param name="runAsync">Perform action asynchronously.</param>
        /// <param name="checkStopping">Delegate function that indicates if we should stop.</param>
        /// <returns>Task to track import.</returns>
        public TaskInterop ResumeVAppTemplateImport(CIVAppTemplateInterop template, string ovfPath, bool runAsync, CheckStoppingDelegate checkStopping)
        {
            var templateView = Client.ConnectivityService.ViewClient.GetView<VAppTemplate>(template.Href);

            // A template whose upload has already resolved cannot be resumed.
            if (templateView.Status == ResolvedState)
            {
                throw new CIVAppTemplateAlreadyImportException(
                    "CloudImpl_VAppTemplateServiceImpl_ImportVAppTemplate_OVF_AlreadyImported",
                    template.Name,
                    Client.ConnectionId);
            }

            // With no path given, the path recorded in the template's metadata by an earlier
            // import attempt is used.
            if (ovfPath == null)
            {
                ovfPath = GetImportedOvfPath(templateView);
            }

            if (ovfPath == null)
            {
                throw new ArgumentException(Resources.Strings.CloudImpl_VAppTemplateServiceImpl_ResumeVAppTemplateImport_NoOvfSource, "ovfPath");
            }

            return ResumeVAppImport(templateView, ovfPath, checkStopping);
        }

        private static string GetImportedOvfPath(VAppTemplate templateView)
        {
            return GetMetadataEntryValue(templateView, PowerCliVAppTemplateUploadSource);
        }

        private static string GetMetadataEntryValue(VAppTemplate templateView, string key)
        {
            Metadata metadata = templateView.GetMetadata();

            if (CommonUtil.IsEmpty(metadata.MetadataEntry))
            {
                return null;
            }

            MetadataEntry metadataEntry = GetMetadataEntity(metadata, key);

            if (metadataEntry == null)
            {
                return null;
            }

            // There are two ways of getting this entry value - depending on whether we are targeting 1.5 or 5.1+
            string entryValue = null;

            // Reads either form, matching the two forms SetImportSourceMetadata writes for
            // different API versions. Any typed value that is not a string gives null.
            if (metadataEntry.Value != null)
            {
                entryValue = metadataEntry.Value;
            }
            else if (metadataEntry.TypedValue is MetadataStringValue)
            {
                entryValue = ((MetadataStringValue) metadataEntry.TypedValue).Value;
            }

            return entryValue;
        }

        private static MetadataEntry GetMetadataEntity(Metadata metadata, string key)
        {
            // Keys are compared without regard to case. The first matching entry wins.
            return Array.Find(
                metadata.MetadataEntry,
                entry => entry.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
        }

        private static void StripImportMetadata(VAppTemplate templateView)
        {
            Metadata metadata = templateView.GetMetadata();

            if (CommonUtil.IsEmpty(metadata.MetadataEntry))
            {
                return;
            }

            DeleteMetadataEntry(PowerCliVAppTemplateUploadSource, metadata);
        }

        private static void DeleteMetadataEntry(string key, Metadata metadata)
        {
            MetadataEntry entry = GetMetadataEntity(metadata, key);

            // The entry is looked up first so that a missing key never causes a request for a
            // value that does not exist.
            if (entry != null)
            {
                MetadataValue metadataValue = metadata.GetMetadataValue(key);

                if (metadataValue != null)
                {
                    metadataValue.Delete();
                }
            }
        }
    
        private void SetImportSourceMetadata(VAppTemplate templateView, string sourcePath)
        {
            var metadataEntriesList = new List<MetadataEntry>();
            var sourcePathMetadataEntry = new MetadataEntry {Key = PowerCliVAppTemplateUploadSource};

            // We will be using this metadata entry to save the ovf path and will retrieve it later. 
            // We have two options - the old value or typed one. If we are still running on 1.5, the new (typed) value is not available
            // and will trigger an exception 400 bad request - e.g. invalid xml.
            if (Client.ConnectivityService.IsApiVersion(1, 5, null))
            {
                sourcePathMetadataEntry.Value = sourcePath;
            }
            else
            {
                sourcePathMetadataEntry.TypedValue = new MetadataStringValue();
                ((MetadataStringValue) sourcePathMetadataEntry.TypedValue).Value = sourcePath;
            }

            metadataEntriesList.Add(sourcePathMetadataEntry);

            Metadata metadata = new Metadata();
            metadata.MetadataEntry = metadataEntriesList.ToArray();

            // Create Metadata on the vAppTemplate.
            templateView.CreateMetadata(metadata);
        }

        /// <summary>
        /// Maps a child's 0–1 progress into a slice of the parent's range. For example, with
        /// initial 0.1 and weight 0.7, a child value of 0.5 reports 0.1 + 0.35 = 0.45. Delegates
        /// nest, so the slices multiply.
        /// </summary>
        private static ProgressDelegate GetProgressDelegate(float initialProgress, float weight, ProgressDelegate baseReportProgress)
        {
            return progress => baseReportProgress(initialProgress + progress * weight);
        }

        private TaskInterop ResumeVAppImport(VAppTemplate template, string ovfPath, CheckStoppingDelegate checkStopping)
        {
            // Refuses to resume a template that has already resolved. If its status is a failure
            // state, this call throws the server's task error.
            if (CheckIfCompleted(template))
            {
                throw new CIVAppTemplateAlreadyImportException(
                    "CloudImpl_VAppTemplateServiceImpl_ImportVAppTemplate_OVF_AlreadyImported",
                    template.Name,
                    Client.ConnectionId);
            }

            // Stash the ovf descriptor on the vAppTemplate.
            SetImportSourceMetadata(template, ovfPath);

            return ClientSideTaskImpl.Run(template.Name, template.Description,
                        delegate(ClientSideTask task, object taskResult)
                            {
                                // The outer delegate scales by 100 because the task expects a
                                // percentage. Every nested range below is written as a fraction.
                                ProgressDelegate reportProgress = GetProgressDelegate(0, 100, progressDone => ((ClientSideTaskImpl)task).SetPercentComplete(progressDone));
                                
                                // Exception returned from this action is reported as error from the task
                                try 
                                {
                                    // A null flag is read as "already uploaded", so the descriptor
                                    // step runs only when the server explicitly reports it as not
                                    // done.
                                    if (!(template.OvfDescriptorUploaded ?? true))
                                    {
                                        //// Step 1: Upload the OVF descriptor - there's no content upload for this operation,
                                        //// this is done with a PUT of the .ovf file for the new vAppTemplate.  This triggers
                                        //// a task on the server, and may take a few moments to complete.

                                        // progress range 0-10%
                                        ProgressDelegate   reportProgressOvfDescriptor = GetProgressDelegate(0, 0.1f, reportProgress);
                                     
                                        ResumeOvfDescriptor(template, ovfPath, checkStopping, reportProgressOvfDescriptor);

                                        // Refresh view - meanwhile the server will have created the initial ovf descriptor entry,
                                        // which will allow the client to upload the actual file bytes of the ovf.
                                        template = Client.ConnectivityService.ViewClient.GetView<VAppTemplate>(template.Href);

                                        // Waits until the server has processed the descriptor. The
                                        // loop ends once the flag turns true or the status leaves
                                        // the unresolved state.
                                        while (!(template.OvfDescriptorUploaded ?? true/* default return from server before descriptor is uploaded */)
                                            && template.Status == UnresolvedState/* not initilialized template */)
                                        {
                                            // The server has not finished with the create operation - we have to wait and try again.
                                            Thread.Sleep(2000);
                                            template = Client.ConnectivityService.ViewClient.GetView<VAppTemplate>(template.Href);

                                            // Check if we are done - raise an exception if the task has not been successful.
                                            if (CheckIfCompleted(template))
                                            {
                                                // The server may finish the whole import while it is
                                                // being polled. In that case the current template is
                                                // returned without uploading anything.
                                                return GetCloudVAppTemplateById(template.Id);
                                            }

                                            AssertNotStopping(checkStopping);
                                        }
                                    }

                                    // Check if we are done - raise an exception if the task has not been successful.
                                    if (CheckIfCompleted(template))
                                    {
                                        return GetCloudVAppTemplateById(template.Id);
                                    }
                                    else 
                                    {
                                        AssertNotStopping(checkStopping);
                                    
                                        //// Step 2: Upload all files that aren't .ovf or .mf
                                        //// this is done with a PUT of all the files, offset by the amount
                                        //// already uploaded.  This triggers another server-side task, which may
                                        //// also take a moment to complete.
                                        
                                        // progress range 10-80%
                                        ProgressDelegate reportProgressFilesUpload = GetProgressDelegate(0.1f, 0.7f, reportProgress);
                                        
                                        // Upload all files that aren't .ovf or .mf
                                        bool retryUpload;
                                        // A WebException here means the server is not yet ready to
                                        // accept file data. The upload is retried every 2 seconds
                                        // until it succeeds, the template completes, or a stop is
                                        // requested. Each retry resumes from the server's byte
                                        // counts, because the view is refreshed after every
                                        // attempt.
                                        do
                                        {
                                            try
                                            {
                                                ResumeFilesUpload(template, ovfPath, checkStopping, reportProgressFilesUpload);
                                                retryUpload = false; // Upload finished
                                            }
                                            catch (WebException)
                                            {
                                                // Server is not yet ready for upload, sleep and wait.
                                                retryUpload = true;

                                                Thread.Sleep(2000);

                                                AssertNotStopping(checkStopping);
                                            }

                                            template = Client.ConnectivityService.ViewClient.GetView<VAppTemplate>(template.Href);
                                          
                                            // Check if we are done - raise an exception if the task has not been successful.
                                            if (CheckIfCompleted(template))
                                            {
                                                return GetCloudVAppTemplateById(template.Id);
                                            }

                                        } while (retryUpload); // Try the upload again after a delay.
                                        
                                        // Runs after the transfer has finished. Every file's
                                        // declared size must equal the bytes the server reports as
                                        // received.
                                        if (!CheckFilesCompletelyUploaded(template))
                                        {
                                            // This type of exception will cause the errors collection to not be filled with the message - 
                                            // it is simply logged on the client issuing the task. 
                                            throw new CIException(
                                                "CloudImpl_VAppTemplateImpl_ResumeVAppImport_CorruptedSource",
                                                ErrorCategory.InvalidData,
                                                Resources.Strings.CloudImpl_VAppTemplateImpl_ResumeVAppImport_CorruptedSource,
                                                VimExceptionSeverity.Error,
                                                ovfPath,
                                                null,
                                                null,
                                                Client.ConnectionId);
                                        }

                                        //// Step 3: Monitor the server while it finishes import.
                                        
                                        // progress range 80-90%
                                        ProgressDelegate reportProgressServiceImport = GetProgressDelegate(0.8f, 0.1f, reportProgress);
                                        
                                        Task cloudTask;

                                        // CheckIfCompleted throws when the status is neither
                                        // unresolved nor resolved. A failed server-side import
                                        // therefore ends this loop with an exception, and the
                                        // template is removed below.
                                        while (!CheckIfCompleted(template))
                                        {
                                            Thread.Sleep(2000);
                                            template = Client.ConnectivityService.ViewClient.GetView<VAppTemplate>(template.Href);
                                            
                                            cloudTask = FindTaskByOperationName(template.Tasks, UploadOvfContentsOperationName);
                                            if (cloudTask != null)
                                            {
                                                // Server progress is a percentage from 0 to 100 and
                                                // is scaled here to the 0.8–0.9 slice.
                                                reportProgressServiceImport((cloudTask.Progress ?? 0f) / 100);
                                            }

                                            AssertNotStopping(checkStopping);
                                        }

                                        //// Step 4: After we're finished successfully, strip the import source metadata
                                        StripImportMetadata(template);
                                    }
                                    // in case of exception during immediate VApp template import, delete the template
                                } 
                                catch (ImportStoppedException)
                                {
                                    // user has initiated stopping the import
                                } 
                                catch (CloudException)
                                {
                                    RemoveVAppTemplate(template);
                                    throw;
                                }
                                catch (CIException)
                                {
                                    RemoveVAppTemplate(template);
                                    throw;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception is passed to the cloud error handler and
                                    // the template is left in place.
                                    ExceptionUtil.ProcessCloudError(e, "CloudImpl_VAppTemplateServiceImpl_ImportVApp", Client.ConnectionId);
                                }

                                // This line is also reached after a stop, so the task result is
                                // the template in its current, partly imported state.
                                return GetCloudVAppTemplateById(template.Id);
                            });
        }

        private void RemoveVAppTemplate(VAppTemplate template)
        {
            // vApp Templates created by Export-CIVAppTemplate are also catalog items.
            // They must be disassociated  (removed) from catalog through CatalogItem removal or the operation will fail by
            // introducing corrupt data in the database.

            // Delete correpsonding catalog item from catalog in VCloud 1.5 and vCloud 5.1
            if (Client.ConnectivityService.IsApiVersion(1, 5, null) ||
                Client.ConnectivityService.IsApiVersion(5, 1, null))
            {
                RemoveCorrespondingCatalogItemForVAppTemplate(template);
            }

            try
            {
                template.Delete();
            }
            catch (Exception e)
            {
                // Only the template deletion is wrapped here. Errors from removing the catalog
                // item already arrive as CIException.
                throw ExceptionUtil.ConvertException(
                    e,
                    "CloudImpl_VAppTemplateServiceImpl_CleanUpBadImport_DeleteTemplate",
                    Client.ConnectionId);
            }
        }

        private void RemoveCorrespondingCatalogItemForVAppTemplate(VAppTemplate template)
        {
            CatalogItem catalogItem = null;

            try
            {
                string catalogItemHref = null;
                if (IsSysAdmin)
                {
                    // The query selects the catalog item whose entity is this template. Only the
                    // first record is used.
                    IEnumerable<QueryResultAdminCatalogItemRecord> records = Client.QueryService.GetHrefRecords<QueryResultAdminCatalogItemRecord>(String.Format(VappTemplateCatalogItemQuery, template.Id));
                    
                    IEnumerator<QueryResultAdminCatalogItemRecord> enumerator = records.GetEnumerator();
                    
                    enumerator.MoveNext();
                    
                    if (enumerator.Current != null)
                    {
                        catalogItemHref = enumerator.Current.Href;
                    }
                }
                else
                {
                    IEnumerable<QueryResultCatalogItemRecord> records = Client.QueryService.GetHrefRecords<QueryResultCatalogItemRecord>(String.Format(VappTemplateCatalogItemQuery, template.Id));

                    IEnumerator<QueryResultCatalogItemRecord> enumerator = records.GetEnumerator();
                    
                    enumerator.MoveNext();
                    
                    if (enumerator.Current != null)
                    {
                        catalogItemHref = enumerator.Current.Href;
                    }
                }

                if (catalogItemHref != null)
                {
                    catalogItem = Client.ConnectivityService.ViewClient.GetView<CatalogItem>(catalogItemHref);
                }
            }
            catch (Exception e)
            {
                // Any failure while finding the catalog item stops the removal, so the template is
                // not deleted while it is still referenced by a catalog.
                throw new CIException(
                    "CloudImpl_VAppTemplateServiceImpl_RemoveVAppTemplate_ParentCatalogNotFound",
                    ErrorCategory.ObjectNotFound,
                    String.Format(
                        Resources.Strings.CloudImpl_VAppTemplateServiceImpl_RemoveVAppTemplate_ParentCatalogNotFound,
                        template.Name),
                    VimExceptionSeverity.Error,
                    null,
                    e,
                    null,
                    Client.ConnectionId);
            }

            // If no catalog item is found, removal goes straight to deleting the template.
            if (null != catalogItem)
            {
                try
                {
                    catalogItem.Delete();
                }
                catch (Exception e)
                {
                    throw new CIException(
                        "CloudImpl_VAppTemplateServiceImpl_RemoveVAppTemplate_CatalogItemDeleteFailed",
                        ErrorCategory.ObjectNotFound,
                        String.Format(
                            Resources.Strings.CloudImpl_VAppTemplateServiceImpl_RemoveVAppTemplate_CatalogItemDeleteFailed,
                            template.Name,
                            catalogItem.Name),
                        VimExceptionSeverity.Error,
                        null,
                        e,
                        null,
                        Client.ConnectionId);
                }
            }
        }

        private TaskInterop RemoveVAppTemplateAsync(VAppTemplate template)
        {
            string taskDescription = String.Format(Resources.Strings.CloudImpl_VAppTemplateServiceImpl_RemoveVapp, template.Name);

            return ClientSideTaskImpl.Run(taskDescription, taskDescription,
                delegate {
                    this.RemoveVAppTemplate(template);
                    return null;
                });
        }

        ///<summary>
        /// Modifies a vAppTemplate.
        ///</summary>
        ///<param name="vAppTemplate">The CIVAppTemplate to modify.</param>
        ///<param name="name">VAppTemplate Name.</param>
        ///<param name="description">VAppTemplate Description.</param>
        ///<returns>Modified CIVAppTemplate.</returns>
        public CIVAppTemplate ModifyVAppTemplate(CIVAppTemplate vAppTemplate, string name, string description)
        {
            CIVAppTemplate modifiedVAppTemplate = null;

            // On servers that support API 5.5, requests are pinned to 5.1 compatibility for this
            // update and restored afterwards.
            bool forcingApi52 = false;
            if (Client.ConnectivityService.IsApiVersionSupported(5, 5, null))
            {
                CloudClient.ApiVersionRestrictionInternal.ForceCompatibility("5.1");
                forcingApi52 = true;
            }

            try
            {
                var vAppTemplateView = (VAppTemplate) vAppTemplate.ExtensionData; 
                // Reloads the view first, so fields not changed here are written back with their
                // current server values.
                vAppTemplateView.UpdateViewData();

                // A null or empty name or description leaves that field unchanged. A description
                // therefore cannot be cleared with this method.
                if (!string.IsNullOrEmpty(name))
                {
                    vAppTemplateView.Name = name;
                }
                if (!string.IsNullOrEmpty(description))
                {
                    vAppTemplateView.Description = description;
                }

                List<OvfEnvelopeSection> updatedSections = null;
                updatedSections = vAppTemplateView.Section != null ? new List<OvfEnvelopeSection>(vAppTemplateView.Section) : new List<OvfEnvelopeSection>();
                // An empty section list is not assigned, so the existing Section value stays in place.
                if (0 != updatedSections.Count)
                {
                    vAppTemplateView.Section = updatedSections.ToArray();
                }

                vAppTemplateView.UpdateServerData();

                // The template is queried again, so the result reflects what the server saved.
                IEnumerator<CIVAppTemplateInterop> templates = GetCloudVAppTemplate(new [] { vAppTemplate.Id}).GetEnumerator();
                templates.MoveNext();
                modifiedVAppTemplate = templates.Current;
            }
            finally
            {
                if (forcingApi52)
                {
                    CloudClient.ApiVersionRestrictionInternal.RevertCompatibility();
                }
            }

            return modifiedVAppTemplate;
        }

        ///<summary>
        /// Perform an update of the vAppTemplate storage lease section of the supplied template, and
        /// return a new client-side template object based on the latest view data from the server.
        ///</summary>
        ///<param name="vAppTemplate">The CIVAppTemplate to update.</param>
        ///<param name="storageLease">Storage lease to set.</param>
        ///<param name="isStorageLeaseSpecified">Flag to take lease value from storageLease param.</param>
        ///<returns>Updated CIVAppTemplate with new lease value.</returns>
        public CIVAppTemplate UpdateVAppTemplateStorageLease(CIVAppTemplate vAppTemplate, TimeSpan? storageLease, bool isStorageLeaseSpecified)
        {
            var vAppTemplateView = (VAppTemplate)vAppTemplate.ExtensionData;
            LeaseSettingsSection leaseSettings = vAppTemplateView.GetLeaseSettingsSection();
            leaseSettings.UpdateViewData();

            // An explicit null lease means infinite, which is sent as 0 seconds. Leaving the lease
            // unspecified also passes through GetIntegralLeaseSecs with whatever value was given.
            if (!storageLease.HasValue && isStorageLeaseSpecified)
            {
                // Infinite (unset) lease requested.
                leaseSettings.StorageLeaseInSeconds = 0;
            }
            else
            {
                leaseSettings.StorageLeaseInSeconds = CloudCommonUtil.GetIntegralLeaseSecs(storageLease);    
            }
            leaseSettings.UpdateServerData();

            // Have to pick up a new instance of CIVAppTemplateInterop since there's no way to refresh
            // the lease on the existing client object.
            return GetCloudVAppTemplateById(vAppTemplate.Id);
        }

        ///<summary>
        /// Create a new vAppTemplate from a vApp.
        ///</summary>
        ///<param name="name">New vApp template Name.</param>
        ///<param name="vApp">The CIVApp to be captured.</param>
        ///<param name="orgVdc">The destination account wherein the new Item shall reside. Required by VCD 1.5.</param>
        ///<param name="catalog">The destination catalog wherein the new Item shall reside. Required by VCD 5.1+.</param>
        ///<param name="customizeOnInstantiate">CustomizeOnInstantiate property value.</param>
        ///<param name="description">Template description. Uses vApp description by default.</param>
        ///<param name="storageLease">Storage lease to set. Uses vApp storage lease by default. If unset, infinite deployment lease is used.</param>
        ///<returns>TaskInterop object useful for progress monitoring.</returns>
        public TaskInterop NewTemplateFromVApp(string name, CIVAppInterop vApp, OrgVdcInterop orgVdc, CatalogInterop catalog, bool customizeOnInstantiate, string description, TimeSpan? storageLease)
        {
            if (vApp == null)
            {
                throw new ArgumentNullException("vApp");
            }

            // Without a destination org VDC but with a destination catalog, capture directly into the catalog
            // when the server supports it.
            if ((orgVdc == null && catalog != null) && Client.ConnectivityService.IsApiVersionSupported(5, 5, null))
            {
                return NewTemplateFromVApp(name, vApp, catalog, customizeOnInstantiate, description, storageLease);
            }

            var captureParams = new CaptureVAppParams { Name = name, Description = description, Source = new Reference(vApp.Href) };

            var updatedSections = new List<OvfEnvelopeSection>();
            if (customizeOnInstantiate)
            {
                updatedSections.Add(new CustomizationSection { Info = new OvfMsg(), CustomizeOnInstantiate = true });
            }

            if (updatedSections.Count > 0)
            {
                captureParams.Section = updatedSections.ToArray();
            }

            string taskName = string.Format(Resources.Strings.CloudImpl_VAppTemplateServiceImpl_NewTemplateFromVApp, name, vApp.Name);

            Vdc vdc = null;
            // Without an explicit VDC, the template is captured into the vApp's own VDC, found
            // through the vApp's "up" link.
            if (orgVdc == null)
            {
                var vAppView = (VApp)vApp.ExtensionData;
                Link vdcLink = LinkUtil.GetLink(vAppView.Link, "up", "application/vnd.evteto.vcloud.vdc+xml");
                vdc = new Vdc(vdcLink.Href, Client.ConnectivityService.ViewClient);
            }
            else
            {
                vdc = (Vdc)orgVdc.ExtensionData;
            }

            VAppTemplate initialVAppTemplate = vdc.CaptureVApp(captureParams);

            Task captureTask = null;
            if (initialVAppTemplate.Tasks != null && !CommonUtil.IsEmpty(initialVAppTemplate.Tasks.Task))
            {
                captureTask = Array.Find(initialVAppTemplate.Tasks.Task, element => element.OperationName == "vdcCaptureTemplate");
            }

            TaskInterop task = null;
            
            // If the server returns no capture task, null is returned and the callback never runs,
            // so no lease or catalog changes are made.
            if (null != captureTask)
            {
                task = ClientSideTaskImpl.Run(
                    taskName,
                    Client.TaskService.GetTaskById(captureTask.Id),
                    null,
                    CaptureVAppTemplateCallback(name, catalog, customizeOnInstantiate, description, storageLease, initialVAppTemplate));
            }

            return task;
        }


        ///<summary>
        /// Create a new vAppTemplate from a vApp (VCD. 5.1+).
        ///</summary>
        ///<param name="name">New vApp template Name.</param>
        ///<param name="vApp">The CIVApp to be captured.</param>
        ///<param name="catalog">The destination catalog wherein the new Item shall reside. Required by VCD 5.1+.</param>
        ///<param name="customizeOnInstantiate">CustomizeOnInstantiate property value.</param>
        ///<param name="description">Template description. Uses vApp description by default.</param>
        ///<param name="storageLease">Storage lease to set. Uses vApp storage lease by default. If unset, infinite deployment lease is used.</param>
        ///<returns>TaskInterop object useful for progress monitoring.</returns>
        public TaskInterop NewTemplateFromVApp(string name, CIVAppInterop vApp, CatalogInterop catalog, bool customizeOnInstantiate, string description, TimeSpan? storageLease)
        {
            if (vApp == null)
            {
                throw new ArgumentNullException("vApp");
            }
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
        
            var captureParams = new CaptureVAppParams { Name = name, Description = description, Source = new Reference(vApp.Href) };

            var updatedSections = new List<OvfEnvelopeSection>();
            if (customizeOnInstantiate)
            {
                updatedSections.Add(new CustomizationSection { Info = new OvfMsg(), CustomizeOnInstantiate = true });
            }
            // In this path the lease goes inside the capture request, so no follow-up update is
            // needed.
            if (storageLease.HasValue)
            {
                updatedSections.Add(new LeaseSettingsSection
                    {
                        StorageLeaseInSeconds = CloudCommonUtil.GetIntegralLeaseSecs(storageLease)
                    });
            }

            if (updatedSections.Count > 0)
            {
                captureParams.Section = updatedSections.ToArray();
            }

            var captureCatalog = (Catalog) catalog.ExtensionData;
            var captureTask = captureCatalog.CaptureVApp_Task(captureParams);

            var task = Client.TaskService.GetTaskById(captureTask.Id);

            return task;
        }

        private TaskCompletedCallback CaptureVAppTemplateCallback(string name, CatalogInterop catalog, bool customizeOnInstantiate, string description, TimeSpan? storageLease, VAppTemplate initialVAppTemplate)
        {
            return (task, taskResult) =>
            {
                // Lease and catalog changes can be applied only once the capture has finished, so
                // they run in the completion callback. A failed lease update is passed to the
                // error handler and the catalog step still runs.
                if (storageLease.HasValue)
                {
                    LeaseSettingsSection leaseSettings = initialVAppTemplate.GetLeaseSettingsSection();
                    leaseSettings.StorageLeaseInSeconds = CloudCommonUtil.GetIntegralLeaseSecs(storageLease);
                    try
                    {
                        leaseSettings.UpdateServerData();
                    }
                    catch (Exception e)
                    {
                        ExceptionUtil.ProcessCloudError(e, "CloudImpl_VAppTemplateServiceImpl_CaptureVAppTemplateCallback_UpdateLease", Client.ConnectionId);
                    }
                }

                if (null != catalog)
                {
                    var catalogView = (Catalog)catalog.ExtensionData;
                    MoveToCatalog(name, description, initialVAppTemplate.Href, catalogView);
                }

                return Client.VAppTemplateService.GetCloudVAppTemplateById(initialVAppTemplate.Id);
            };
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Find a section of the vApp Template that is an instance of a specific OvfSection type.
        /// </summary>
        /// <typeparam name="T">The OvfSection derived type.</typeparam>
        /// <param name="sectionList">The collection to search for a section of the specified type.</param>
        /// <returns>A single section instance.</returns>
        public static T FindSection<T>(IEnumerable<OvfEnvelopeSection> sectionList) 
            where T : OvfEnvelopeSection
        {
            // Returns the first section of type T, or null when there is none or the list is null.
            T section = default(T);

            if (sectionList != null)
            {
                foreach (OvfEnvelopeSection sect in sectionList)
                {
                    if (sect is T)
                    {
                        section = (T)sect;
                        break;
                    }
                }
            }

            return section;
        }

        /// <summary>
        /// Move a vAppTemplate as CatalogItem to a Catalog specified.
        /// </summary>
        /// <param name="template">The template to be moved as CatalogItem to a Catalog.</param>
        /// <param name="catalogView">The Catalog to add the template to; nothing is done when null.</param>
        private static void MoveToCatalog(VAppTemplate template, Catalog catalogView)
        {
            MoveToCatalog(template.Name, template.Description, template.Href, catalogView);
        }

        private static void MoveToCatalog(string templateName, string templateDescription, string templateHref, Catalog catalogView)
        {
            // A null catalog leaves the template out of every catalog.
            if (catalogView != null)
            {
                var catalogItem = new CatalogItem();

                catalogItem.Entity = new Reference();
                catalogItem.Entity.Href = templateHref;
                catalogItem.Name = templateName;
                catalogItem.Description = templateDescription;

                catalogView.CreateCatalogItem(catalogItem);
            }
        }

        /// <summary>
        /// Assert that the Import task has completely uploaded all *.ovf Ovf Descriptor and ovf contents
        /// by comparing that each File's total size has been uploaded.
        /// </summary>
        /// <param name="template">The template to check each file's size against what has been completely uploaded.</param>
        /// <returns>True if import task has been completed in full uploading all files else false.</returns>
        private bool CheckFilesCompletelyUploaded(VAppTemplate template)
        {
            bool imported = true;
            if (template.Files != null && !CommonUtil.IsEmpty(template.Files.File))
            {
                foreach (File file in template.Files.File)
                {
                    long? fileSize = file.Size;
                    long? transferedSize = file.BytesTransferred;

                    // A null on either side counts as a mismatch unless both are null. Each
                    // mismatch is reported separately, and every file is checked before the result
                    // is returned.
                    if (fileSize != transferedSize)
                    {
                        imported = false;
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(
                            new ImportSourceCorruptException(
                                file.Name,
                                fileSize ?? -1,
                                transferedSize ?? -1,
                                "CloudImpl_VAppTemplateServiceImpl_AssertFilesCompletelyUploaded",
                                Client.ConnectionId));
                    }
                }
            }
            return imported;
        }

        /// <summary>
        /// Checks specific statuses for the state of import for failure.
        /// </summary>
        /// <param name="template">The view object state of the template imported.</param>
        private bool CheckIfCompleted(VAppTemplate template)
        {
            bool result = false;
            // Unresolved (0) means still in progress and resolved (8) means done. Any other status
            // is treated as a failure and raises the server's task error.
            switch (template.Status)
            {
                case UnresolvedState:
                    break;
                case ResolvedState:
                    result = true;
                    break;
                default:
                    HandleTaskErrors(template); 
                    break;
            }

            return result;
        }

        /// <summary>
        /// VCD returns tasks which describe unsuccessful completion operation. There are two tasks 'vdcUploadOvfDescriptor'
        /// and 'vdcUploadOvfContents'.
        /// </summary>
        /// <param name="template">If the tasks of the template carry an error, it will be mapped to the exception.</param>
        private void HandleTaskErrors(VAppTemplate template)
        {
            // Check error from tasks if present
            if (template.Tasks != null && !CommonUtil.IsEmpty(template.Tasks.Task))
            {
                // The descriptor task is checked before the contents task, so an earlier-stage
                // error is the one reported. A task with no error throws nothing, and the check
                // moves on.
                Task task = FindTaskByOperationName(template.Tasks, UploadOvfDescriptorOperationName);
                if (task != null)
                {
                    ThrowTaskError(task);
                }

                task = FindTaskByOperationName(template.Tasks, UploadOvfContentsOperationName);
                if (null != task)
                {
                    ThrowTaskError(task);
                }
            }
            else
            {
                // When a template is in a failure state but lists no tasks, a generic
                // import-failed error is raised.
                throw new CIException(
                    "CloudImpl_VAppTemplateServiceImpl_HandleTaskErrors_ImportFailed",
                    ErrorCategory.OperationStopped,
                    Resources.Strings.CloudImpl_VAppTemplateServiceImpl_HandleTaskErrors_ImportFailed,
                    VimExceptionSeverity.Error,
                    null, null, null, Client.ConnectionId);
            }
        }

        /// <summary>
        /// Looks up a specific task by operation name from the collection.
        /// </summary>
        /// <param name="tasks">The collection of tasks to search for operation name in.</param>
        /// <param name="operationName">The task's operation name.</param>
        /// <returns>The Task task from the collection of tasks.</returns>
        private static Task FindTaskByOperationName(TasksInProgress tasks, string operationName)
        {
            // Operation names are compared without regard to case. A null task collection gives
            // null.
            return tasks == null
                ? null
                : Array.Find(tasks.Task, element => element.OperationName.Equals(operationName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Raises an exception for failed task import.
        /// </summary>
        /// <param name="task">A task from VAppTemplate created from upload import. Throw an exception providing the error details if it exists.</param>
        private static void ThrowTaskError(Task task)
        {
            if (task.Error != null)
            {
                throw new CloudException(task.Error.Message, task.Error);
            }
        }

        /// <summary>
        /// Performs an upload of the OVF descriptor (.ovf) from the file on the local file system pointed to by the given
        /// path to the specified address via an HTTP PUT request. 
        /// </summary>
        /// <param name="template">vAppTemplate that is being resumed.</param>
        /// <param name="ovfPath">Path to *.ovf descriptor.</param>
        /// <param name="checkStopping">Delegate method that determines if the task is stopped.</param>
        /// <param name="progress">Progress delegate for reporting progress.</param>
        private void ResumeOvfDescriptor(VAppTemplate template, string ovfPath, CheckStoppingDelegate checkStopping, ProgressDelegate progress)
        {
            // By this point the server has created the file entries for the new template. An empty
            // list means the template is not in an uploadable state.
            if (null == template.Files || CommonUtil.IsEmpty(template.Files.File))
            {
                // If OVF file system path is valid then there should be files in template.
                throw new UnexpectedImportStateException();
            }

            // File from list of uploaded files that corresponds to *.ovf descriptor file.
            File fileEntity = Array.Find(
                template.Files.File,
                element => 
                    (!CommonUtil.IsEmpty(element.Link) &&
                     LinkUtil.GetLinkByRelation(element.Link, OvfUploadRel) != null));

            if (fileEntity == null)
            {
                throw new UnexpectedImportStateException();
            }
            
            using (Stream fileStream = GetOvfDescriptor(ovfPath))
            {
                Link uploadLink = LinkUtil.GetLinkByRelation(fileEntity.Link, OvfUploadRel);

                UploadStream(
                    fileEntity.Name,
                    fileStream,
                    uploadLink.Href,
                    fileEntity.BytesTransferred ?? 0,
                    fileEntity.Size ?? -1,
                    MediaType.TEXT_XML.ToString(),
                    checkStopping,
                    progress);
            }
        }

        private Stream GetOvfDescriptor(string ovfPath)
        {
            return System.IO.File.OpenRead(ovfPath);
        }

        /// <summary>
        /// Upload all files contents associated with a vAppTemplate giving progress when completed.
        /// </summary>
        /// <param name="template">vAppTemplate to upload all file contents for.</param>
        /// <param name="ovfPath">Ovf path source.</param>
        /// <param name="checkStopping">Check if upload has been stopped.</param>
        /// <param name="progress">Progress reporting delegate.</param>
        private void ResumeFilesUpload(VAppTemplate template, string ovfPath, CheckStoppingDelegate checkStopping, ProgressDelegate progress)
        {
            if (null == template.Files || CommonUtil.IsEmpty(template.Files.File))
            {
                return;
            }

            // We are uploading several OVF files and subclasses and need progress over all the OVF files being uploaded so
            // the task progress status is accurate.
            long totalUploadSize = 0;

            // Unknown sizes (null or -1) are left out of the total. Such files still upload, but
            // the progress weights computed from this total do not account for them.
            Action<File> accumulateFileSizes = 
                (file) =>
                    {
                        // Size of -1 refer to unknown. Any file ready to be uploaded will have their size either set by the template or tentatively set by the client.
                        long size = file.Size ?? -1;
                        if (-1 < size)
                        {
                            totalUploadSize += size;
                        }
                    };
            
            // If the total stays 0, the weight divisions below give non-finite progress values.
            Array.ForEach(template.Files.File, accumulateFileSizes);
           
            long totalUploaded = 0;
            // Upload each file which isn't .ovf or .mf
            
            File manifest = null;
            // Files are uploaded in the order the server lists them. The manifest is held back
            // until every other file has been sent.
            foreach (File file in template.Files.File)
            {
                // Do not upload OVF descriptor or manifest - this has already taken place.
                string ext = Path.GetExtension(file.Name) ?? "";
                if (ext.Equals(String.Format(".{0}", OvfDescriptorExtension), StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }
                // Manifest has to be handled individually - upload upon completion of everything else.
                else if (ext.Equals(String.Format(".{0}", OvfManifestExtension), StringComparison.InvariantCultureIgnoreCase)) 
                {
                    manifest = file;
                    continue;
                }
               
                Stream in_stream = GetOvfFileStream(file, ovfPath);

                Link uploadLink = LinkUtil.GetLinkByRelation(file.Link, OvfUploadRel);
                long transferedBytes = file.BytesTransferred ?? 0;
                // This file's share of the 90% of this phase given to non-manifest files. For
                // example, with a 300 MB file in 1000 MB in total, the weight is 0.9 × 0.3 = 0.27.
                // Sizes are summed over all files, including the .ovf and .mf entries that are
                // skipped below.
                float weight = 0.9f * (float)((double)(file.Size ?? 0) / totalUploadSize);
                // The progress offset is the share of earlier files already counted. After 500 of
                // 1000 MB the offset is 0.45.
                float initialProgress = 0.9f * (float)(totalUploaded / (double)totalUploadSize);

                ProgressDelegate reportProgress = GetProgressDelegate(initialProgress, weight, progress);

                // Upload the file.
                UploadStream(
                    file.Name,
                    in_stream,
                    uploadLink.Href,
                    transferedBytes,
                    (file.Size ?? -1),
                    null,
                    checkStopping,
                    reportProgress);

                // Adds the declared size, not the bytes actually sent, so the offsets of later
                // files stay consistent with the totals computed above.
                totalUploaded += file.Size ?? 0;
            }

            // If manifest is valid - verify the manifest, and report it right after as completed.
            if (manifest != null)
            {
                Stream in_stream = GetOvfManifestStream(ovfPath);
                Link uploadLink = LinkUtil.GetLinkByRelation(manifest.Link, OvfUploadRel);
                // The manifest takes the last 10% of this phase, from 0.9 to 1.0 of the
                // files-upload range.
                ProgressDelegate reportProgress = GetProgressDelegate(0.9f, 1f - 0.9f, progress); // progress range 90-100%

                UploadStream(
                    manifest.Name,
                    in_stream,
                    uploadLink.Href,
                    0,
                    manifest.Size ?? -1,
                    null,
                    checkStopping,
                    reportProgress);
            }

        }

        private static Stream GetOvfManifestStream(string ovfPath)
        {
            string manifestPath = Path.ChangeExtension(ovfPath, String.Format(".{0}", OvfManifestExtension));
            return System.IO.File.OpenRead(manifestPath);
        }

        private static Stream GetOvfFileStream(File file, string ovfPath)
        {
            Stream result;

            // Every OVF entry is resolved relative to the directory that holds the .ovf
            // descriptor.
            string ovfDirectory = Path.GetDirectoryName(ovfPath);
            string filePath = Path.Combine(ovfDirectory, file.Name);

            // Entry names come from the server's file list. A name containing ".." or an absolute
            // path would otherwise open a file outside the OVF directory.
            if (!IsWithinDirectory(ovfDirectory, filePath))
            {
                throw new ArgumentException(
                    String.Format("The OVF file entry '{0}' does not resolve to a location inside the OVF directory.", file.Name),
                    "file");
            }
            
            if (System.IO.File.Exists(filePath))
            {
                result = System.IO.File.OpenRead(filePath);
            }
            else
            {
                // When the whole file is absent, a split copy is looked for. The first piece
                // carries a nine-digit suffix, for example "disk.vmdk.000000000".
                string splitFilePath = String.Format("{0}.{1:D9}", filePath, 0);

                if (System.IO.File.Exists(splitFilePath))
                {
                    // The chunking stream is opened on the base path and reads the numbered pieces
                    // in sequence.
                    result = new FileSystemChunkingStream(filePath);
                }
                else
                {
                    throw new CIException(
                        "CloudImpl_VAppTemplateServiceImpl_GetOvfFileStream_OvfFileEntityNotFound",
                        ErrorCategory.ObjectNotFound,
                        String.Format(
                            Resources.Strings.CloudImpl_VAppTemplateServiceImpl_GetOvfFileStream_OvfFileEntityNotFound,
                            filePath),
                        VimExceptionSeverity.Error,
                        null,
                        null,
                        null,
                        null);
                }
            }
            
            return result;
        }

        private static bool IsWithinDirectory(string directory, string path)
        {
            // An empty directory means the current directory. A trailing separator is added so
            // that "C:\ovf" does not count as containing "C:\ovf2\x".
            string baseFullPath = Path.GetFullPath(String.IsNullOrEmpty(directory) ? "." : directory);
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, matching Windows file system behaviour.
            return fullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Uploads one OVF entry with a PUT, starting at the given offset so an interrupted
        /// transfer can resume. A size of -1 means the size is unknown: no length or range header
        /// is set and the end-of-stream size check is skipped. Progress goes to reportProgress as a
        /// fraction from 0 to 1.
        /// </summary>
        private void UploadStream(string ovfEntryName, Stream stream, string url, long offset, long size, string contentType, CheckStoppingDelegate checkStopping, ProgressDelegate reportProgress)
        {
            // Set the stream's position
            stream.Seek(offset, SeekOrigin.Current);

            // Set up Headers to only gather the remainder of the file
            var headers = new NameValueCollection();

            // Specify remaining size (size of chunking stream provides the correct remainder)
            long? contentLength = null;
            
            if (size >= 0)
            {
                // The body carries only the bytes not yet sent. For example, size 1000 and offset
                // 400 give a content length of 600.
                contentLength = size - offset;
                if (offset != 0)
                {
                    // A range header is added only when resuming. With offset 400 and size 1000
                    // the header is "bytes 400-999/1000".
                    headers.Add(ContentRangeHeader, string.Format(ContentRangeHeaderValueFormat, offset, size - 1, size));
                }
            }

            // Reset the offset as a percentage based on what we've sent
            if (size > 0)
            {
                // Reports the resumed starting point before any bytes are sent, so progress does
                // not drop back to zero. For example, offset 250 of 1000 reports 0.25.
                var value = offset / (double)size;
                reportProgress((float)value);
            }

            long totalBytesSent = offset;

            // Track whether we expect more data than what we're reporting to currently send.
            bool sizeMismatch = false;
            
            using (var wrappedStream = new ReportingOutputStream(stream, contentLength, contentType, headers))
            {
                wrappedStream.OnRead += bytesToBeSent =>
                    {
                        // Report progress and make sure we aren't supposed to stop uploading.
                        float progress = size <= 0 ? 0 : (float)(totalBytesSent / (double)size);
                        reportProgress(progress);
                        // Checked on every read, so a stop request ends the PUT partway through
                        // instead of after the whole file.
                        AssertNotStopping(checkStopping);

                        totalBytesSent += bytesToBeSent;

                        // If nothing more is to be read, and we've sent less than what we expected
                        // and size knew sufficiently ahead of time, throw.
                        if (bytesToBeSent == 0 &&
                            (size != -1 && size != totalBytesSent))
                        {
                            sizeMismatch = true;

                            throw new ImportSourceCorruptException(
                                ovfEntryName,
                                size,
                                totalBytesSent,
                                "CloudImpl_VAppTemplateServiceImpl_AssertFilesCompletelyUploaded",
                                Client.ConnectionId);
                        }
                        
                        // Note: it is not an error to send more than what we expected. Expected
                        // size is primarily used to report progress, so we must protect the caller
                        // from divide by 0.
                    };
                try
                {
                    Client.ConnectivityService.ViewClient.RestClient.Put(url, wrappedStream);
                }
                catch
                {
                    // Turns whatever the PUT threw back into the size-mismatch error, so the
                    // caller sees a corrupt-source error and not a transport error.
                    if (sizeMismatch)
                    {
                        throw new ImportSourceCorruptException(
                            ovfEntryName,
                            size,
                            totalBytesSent,
                            "CloudImpl_VAppTemplateServiceImpl_AssertFilesCompletelyUploaded",
                            Client.ConnectionId);
                    }

                    // A stop request raised inside the read handler may arrive wrapped. This
                    // re-check makes it surface as ImportStoppedException.
                    AssertNotStopping(checkStopping);

                    // Other failures are rethrown unchanged. ResumeVAppImport catches WebException
                    // from the file upload and retries.
                    throw;
                }

                // Report completion.
                reportProgress(1f);
            }
        }

        private static void AssertNotStopping(CheckStoppingDelegate checkStopping)
        {
            if (null != checkStopping && checkStopping())
            {
                throw new ImportStoppedException();
            }
        }
        
        private IEnumerable<QueryResultAdminVAppTemplateRecord> GetVAppTemplateSysAdminById(string[] ids)
        {
            var results = Client.ViewService.GetCiView(ids, null, true)
                .Cast<VAppTemplate>()
                .Select(res => Client.QueryService.GetHrefRecordByView<QueryResultAdminVAppTemplateRecord>(res.Id, res.Name, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName));

            return results;
        }

        private IEnumerable<QueryResultVAppTemplateRecord> GetVAppTemplateById(string[] ids)
        {
            // Loads the views for the given ids and turns each one into a query record, so id
            // lookups pass through the same filters as name queries.
            var results = Client.ViewService.GetCiView(ids, default(CIViewLevel), true)
                                .Cast<VAppTemplate>()
                                .Select(res => Client.QueryService.GetHrefRecordByView<QueryResultVAppTemplateRecord>(res.Id, res.Name, CIVAppTemplateImpl.ApiTypeInfo.IdTypeName));

            return results;
        }
        #endregion


        #region Static Helpers

        internal static T GetSection<T>(VAppTemplate viewData) 
            where T : OvfEnvelopeSection
        {
            if (viewData == null)
            {
                throw new ArgumentNullException("viewData");
            }
            return GetSection<T>(viewData.Section);
        }

        internal static bool IsCustomizeOnInstantiate(VAppTemplate viewData)
        {
            bool customizeOnInstantiate = false;

            if (viewData == null)
            {
                throw new ArgumentNullException("viewData");
            }

            // The value is false when the template has no customization section.
            var customizationSection = GetSection<CustomizationSection>(viewData);
            if (customizationSection != null)
            {
                customizeOnInstantiate = customizationSection.CustomizeOnInstantiate;
            }

            return customizeOnInstantiate;
        }

        #endregion
    }
}
