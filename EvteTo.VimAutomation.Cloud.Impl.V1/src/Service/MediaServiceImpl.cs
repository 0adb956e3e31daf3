/*
 * Looks up cloud media and turns query records into MediaImpl objects. Both public GetCloudMedia
 * overloads choose the system-administrator path or the regular path from IsSysAdmin. The two
 * paths differ mainly in the record type they read: QueryResultAdminMediaRecord or
 * QueryResultMediaRecord. Each path picks a record source in the order ids, then names, then all
 * records, and filters every record by id, name, catalog and owner before mapping it. Mapping
 * builds a catalog, an owner, a MediaType, a storage size and an OrgVdc per record, and results
 * are yielded lazily as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10.Common;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;
using Catalog = EvteTo.VimAutomation.Cloud.Types.V1.Catalog;
using MediaView = EvteTo.VimAutomation.Cloud.Views.Media;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    /// <summary>
    /// Uses the inherited Client for its query, view and organization vdc services and for the
    /// connection id passed to exception conversion.
    /// </summary>
    internal class MediaServiceImpl : BaseServiceImpl, MediaService
    {
        public MediaServiceImpl(CIClientImpl client)
            : base(client)
        {
        }

        // No support for filtering by OrgVdc at this moment
        public IEnumerable<MediaInterop> GetCloudMedia(
            string[] names,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            // Any exception raised in this block is passed to ExceptionUtil.ConvertException
            // together with a message key and Client.ConnectionId, and the returned exception is
            // thrown.
            try
            {
                if (IsSysAdmin)
                {
                    return GetCloudMediaSysAdmin(null, names, catalogs, owners);
                }
                else
                {
                    return GetCloudMediaRegularUser(null, names, catalogs, owners);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "CloudImpl_MediaServiceImpl_GetCloudMediaByName_Error",
                    Client.ConnectionId);
            }
        }

        /// <summary>
        /// returns list of media whose id matches any of the supplied ids
        /// </summary>
        /// <param name="ids">list of the media ids</param>
        /// <returns>list MediaInterop</returns>
        public IEnumerable<MediaInterop> GetCloudMedia(string[] ids)
        {
            // Same dispatch as the name-based overload, but only the id argument is set; the name,
            // catalog and owner arguments are null.
            try
            {
                if (IsSysAdmin)
                {
                    return GetCloudMediaSysAdmin(ids, null, null, null);
                }
                else
                {
                    return GetCloudMediaRegularUser(ids, null, null, null);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex,
                    "CloudImpl_MediaServiceImpl_GetCloudMedia_Error",
                    Client.ConnectionId);
            }
        }

        /// <summary>
        /// Iterator for non-administrator sessions: it selects a record source, filters the records
        /// and yields one MediaImpl per record that passes. Nothing runs until the caller
        /// enumerates the result.
        /// </summary>
        private IEnumerable<MediaInterop> GetCloudMediaRegularUser(
            string[] ids,
            string[] names,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            IEnumerable<QueryResultMediaRecord> resultList;
            // Ids take precedence over names. When both are given, records come from the id
            // lookup, and names then act only as a filter in the loop below.
            if (!CommonUtil.IsEmpty(ids))
            {
                resultList = GetCloudMediaById(ids);
            }
            else if (!CommonUtil.IsEmpty(names))
            {
                resultList = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultMediaRecord>(names);
            }
            else
            {
                resultList = Client.QueryService.GetHrefRecords<QueryResultMediaRecord>();
            }

            // Each filter ends with continue, so a record is yielded only if it passes every
            // supplied filter. A filter whose list is empty accepts every record.
            foreach (QueryResultMediaRecord result in resultList)
            {
                // Repeats the id test on the id cut from the record href, so a record is kept only
                // if PsCommonUtil.MatchAny accepts that id against the requested ids.
                if (!CommonUtil.IsEmpty(ids))
                {
                    string mediaId = IdUtil.GetIdFromUrl(result.Href, MediaImpl.ApiTypeInfo.IdTypeName);
                    if (!PsCommonUtil.MatchAny(ids, mediaId))
                    {
                        continue;
                    }
                }

                // Names are tested again on the client side with MatchAny, even after the wildcard
                // query. When records came from the id source, this is the only name filter.
                if (!CommonUtil.IsEmpty(names) && !PsCommonUtil.MatchAny(names, result.Name))
                {
                    continue;
                }

                if (!CommonUtil.IsEmpty(catalogs))
                {
                    // The catalog id is cut from the record's catalog href and compared with ==,
                    // which is an exact, case-sensitive match against each CatalogInterop.Id.
                    string currentCatalogId = IdUtil.GetIdFromUrl(result.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName);
                    if (!catalogs.Exists(cloudCatalog => cloudCatalog.Id == currentCatalogId))
                    {
                        continue;
                    }
                }

                if (!CommonUtil.IsEmpty(owners))
                {
                    // Owners use the same exact-id comparison, with the id taken from the owner
                    // href.
                    string currentOwnerId = IdUtil.GetIdFromUrl(result.Owner, CIUserImpl.ApiTypeInfo.IdTypeName);
                    if (!owners.Exists(user => user.Id == currentOwnerId))
                    {
                        continue;
                    }
                }

                Catalog catalog = null;
                // Media without a catalog href get a null Catalog instead of a CatalogImpl.
                if (result.Catalog != null)
                {
                    catalog = new CatalogImpl(
                        IdUtil.GetIdFromUrl(result.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName),
                        result.Catalog,
                        result.CatalogName,
                        Client);
                }

                // The type defaults to Iso when no isIso attribute is present. The attribute name
                // is lowercased before the comparison, so any casing matches, and the first match
                // wins. For example, isIso="false" gives Floppy and "True" gives Iso; a value that
                // bool.Parse cannot read throws FormatException.
                MediaType mediaType = MediaType.Iso;
                foreach (XmlAttribute attribute in result.AnyAttr)
                {
                    if (attribute.Name.ToLower() == "isiso")
                    {
                        mediaType = bool.Parse(attribute.Value) ? MediaType.Iso : MediaType.Floppy;
                        break;
                    }
                }

                OrgVdc orgVdc = GetOrganizationVdc(result.Vdc, result.VdcName);

                // A missing byte size maps to -1 as a marker; otherwise the byte count is
                // converted with UnitConverter.ConvertByteToMB.
                decimal storageMB = result.StorageB.HasValue
                    ? UnitConverter.ConvertByteToMB(result.StorageB.Value)
                    : -1m;

                // The owner is built from only its id, its name and the client; the third argument
                // is null.
                CIUserImpl owner = new CIUserImpl(
                    IdUtil.GetIdFromUrl(result.Owner, CIUserImpl.ApiTypeInfo.IdTypeName),
                    result.OwnerName,
                    null,
                    Client);

                // The description is empty, the type label is the fixed string "Media", and a null
                // IsPublished becomes false.
                yield return new MediaImpl(
                    IdUtil.GetIdFromUrl(result.Href, MediaImpl.ApiTypeInfo.IdTypeName),
                    result.Name,
                    "",
                    "Media",
                    result.Href,
                    result.Type,
                    Client,
                    result.Status,
                    result.IsPublished ?? false,
                    storageMB,
                    catalog,
                    owner,
                    mediaType,
                    orgVdc);
            }
        }

        /// <summary>
        /// Returns media matching all of the following criteria
        /// a) If the catalog of the media exists in the catalogs in the list
        /// b) The owner of the media exists in the list
        /// </summary>
        /// <param name="catalogs">list of catalogs</param>
        /// <param name="owners">list of owners</param>
        /// <returns>list of MediaInterop</returns>
        private IEnumerable<MediaInterop> GetCloudMediaOrgAdmin(
            string[] ids,
            string[] names,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            // Delegates straight to the regular-user path, so it uses the same source selection,
            // filters and mapping.
            return GetCloudMediaRegularUser(ids, names, catalogs, owners);
        }

        /// <summary>
        /// Administrator counterpart of GetCloudMediaRegularUser. It has the same source
        /// precedence, filters and mapping, but it reads QueryResultAdminMediaRecord records.
        /// </summary>
        private IEnumerable<MediaInterop> GetCloudMediaSysAdmin(
            string[] ids,
            string[] names,
            List<CatalogInterop> catalogs,
            List<CIUserInterop> owners)
        {
            IEnumerable<QueryResultAdminMediaRecord> records;
            if (!CommonUtil.IsEmpty(ids))
            {
                records = GetCloudMediaSysAdminById(ids);
            }
            else if (!CommonUtil.IsEmpty(names))
            {
                records = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultAdminMediaRecord>(names);
            }
            else
            {
                records = Client.QueryService.GetHrefRecords<QueryResultAdminMediaRecord>();
            }

            foreach (QueryResultAdminMediaRecord record in records)
            {
                // An empty ids list accepts every record; otherwise MatchAny must accept the id
                // cut from the record href.
                bool idMatches = CommonUtil.IsEmpty(ids)
                    || PsCommonUtil.MatchAny(ids, IdUtil.GetIdFromUrl(record.Href, MediaImpl.ApiTypeInfo.IdTypeName));
                if (!idMatches)
                {
                    continue;
                }

                bool nameMatches = CommonUtil.IsEmpty(names) || PsCommonUtil.MatchAny(names, record.Name);
                if (!nameMatches)
                {
                    continue;
                }

                if (!CommonUtil.IsEmpty(catalogs))
                {
                    string catalogId = IdUtil.GetIdFromUrl(record.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName);
                    if (!catalogs.Exists(c => c.Id == catalogId))
                    {
                        continue;
                    }
                }

                if (!CommonUtil.IsEmpty(owners))
                {
                    string ownerId = IdUtil.GetIdFromUrl(record.Owner, CIUserImpl.ApiTypeInfo.IdTypeName);
                    if (!owners.Exists(u => u.Id == ownerId))
                    {
                        continue;
                    }
                }

                // A null catalog href gives a null catalog, just as in the regular path.
                Catalog sourceCatalog = record.Catalog == null
                    ? null
                    : new CatalogImpl(
                        IdUtil.GetIdFromUrl(record.Catalog, CatalogImpl.ApiTypeInfo.IdTypeName),
                        record.Catalog,
                        record.CatalogName,
                        Client);

                // Follows the same isIso rule as the regular path: Iso unless the first
                // case-insensitive isIso attribute parses as false.
                MediaType type = MediaType.Iso;
                foreach (XmlAttribute attr in record.AnyAttr)
                {
                    if (attr.Name.ToLower() != "isiso")
                    {
                        continue;
                    }

                    type = bool.Parse(attr.Value) ? MediaType.Iso : MediaType.Floppy;
                    break;
                }

                OrgVdc vdc = GetOrganizationVdc(record.Vdc, record.VdcName);

                // -1 stands for an unknown size when StorageB has no value.
                decimal sizeMB = -1m;
                if (record.StorageB.HasValue)
                {
                    sizeMB = UnitConverter.ConvertByteToMB(record.StorageB.Value);
                }

                string mediaOwnerId = IdUtil.GetIdFromUrl(record.Owner, CIUserImpl.ApiTypeInfo.IdTypeName);

                yield return new MediaImpl(
                    IdUtil.GetIdFromUrl(record.Href, MediaImpl.ApiTypeInfo.IdTypeName),
                    record.Name,
                    "",
                    "Media",
                    record.Href,
                    record.Type,
                    Client,
                    record.Status,
                    record.IsPublished.GetValueOrDefault(),
                    sizeMB,
                    sourceCatalog,
                    new CIUserImpl(mediaOwnerId, record.OwnerName, null, Client),
                    type,
                    vdc);
            }
        }

        /// <summary>
        /// Resolves the requested ids to views with GetCiView, then fetches one admin query record
        /// per view by its id and name. Views with no matching record are dropped rather than
        /// yielded as null.
        /// </summary>
        private IEnumerable<QueryResultAdminMediaRecord> GetCloudMediaSysAdminById(string[] ids)
        {
            var viewList = Client.ViewService.GetCiView(ids, null, true);

            foreach (MediaView media in viewList)
            {
                QueryResultAdminMediaRecord result = Client.QueryService.GetHrefRecordByView<QueryResultAdminMediaRecord>(
                    media.Id, media.Name, MediaImpl.ApiTypeInfo.IdTypeName);

                if (result != null)
                {
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Does the same id-to-record lookup as GetCloudMediaSysAdminById, but returns the
        /// non-administrator record type.
        /// </summary>
        private IEnumerable<QueryResultMediaRecord> GetCloudMediaById(string[] ids)
        {
            var mediaViewList = Client.ViewService.GetCiView(ids, null, true);

            foreach (MediaView media in mediaViewList)
            {
                QueryResultMediaRecord result = Client.QueryService.GetHrefRecordByView<QueryResultMediaRecord>(
                    media.Id, media.Name, MediaImpl.ApiTypeInfo.IdTypeName);

                if (result != null)
                {
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Creates the OrgVdc referenced by the supplied vdc href and name
        /// </summary>
        /// <param name="vdcHref">href of the vdc</param>
        /// <param name="vdcName">name of the vdc</param>
        /// <returns>OrgVdc object</returns>
        private OrgVdc GetOrganizationVdc(string vdcHref, string vdcName)
        {
            // Cuts the vdc id from its href and asks OrganizationVdcService to build the OrgVdc
            // from that id and the given name.
            var vdcId = IdUtil.GetIdFromUrl(vdcHref, OrgVdcImpl.ApiTypeInfo.IdTypeName);
            var orgVdc = Client.OrganizationVdcService.CreateOrganizationVdc(vdcId, vdcName);

            return orgVdc;
        }
    }
}
