
namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    // Summary:
    //     This static class contains the constants for all known vCloud REST types.
    public static class CITypeList
    {
        /// <summary>
        /// Media type strings sent and compared against the service; the values must match the
        /// server exactly.
        /// </summary>
        public const string CatalogItem = "application/vnd.evteto.vcloud.catalogItem+xml";

        // Summary:
        //     Constant for "application/vnd.evteto.admin.catalog+xml"
        public const string AdminCatalog = "application/vnd.evteto.admin.catalog+xml";

        // Summary:
        //     Constant for "application/vnd.evteto.admin.network+xml"
        public const string AdminNetwork = "application/vnd.evteto.admin.network+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.organization+xml"
        public const string AdminOrganization = "application/vnd.evteto.admin.organization+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vdc+xml"
        public const string AdminVdc = "application/vnd.evteto.admin.vdc+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.catalog+xml"
        public const string Catalog = "application/vnd.evteto.vcloud.catalog+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.entity+xml"
        public const string Entity = "application/vnd.evteto.vcloud.entity+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.org+xml"
        public const string Organization = "application/vnd.evteto.vcloud.org+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.orgList+xml"
        public const string OrgList = "application/vnd.evteto.vcloud.orgList+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.orgNetwork+xml"
        public const string OrgNetwork = "application/vnd.evteto.vcloud.orgNetwork+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.orgVdcNetwork+xml"
        public const string OrgVdcNetwork = "application/vnd.evteto.vcloud.orgVdcNetwork+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.network+xml"
        public const string Network = "application/vnd.evteto.vcloud.network+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vmwProviderVdcReferences+xml"
        public const string ProviderVdcList = "application/vnd.evteto.admin.vmwProviderVdcReferences+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.query.queryList+xml"
        public const string QueryList = "application/vnd.evteto.vcloud.query.queryList+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.query.records+xml"
        public const string QueryResultRecord = "application/vnd.evteto.vcloud.query.records+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.vdc+xml"
        public const string Vdc = "application/vnd.evteto.vcloud.vdc+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vcloud+xml"
        public const string VCloud = "application/vnd.evteto.admin.vcloud+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.vm+xml"
        public const string VM = "application/vnd.evteto.vcloud.vm+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.vAppTemplate+xml"
        public const string VAppTemplate = "application/vnd.evteto.vcloud.vAppTemplate+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.session+xml"
        public const string CloudServer = "application/vnd.evteto.vcloud.session+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vmwExtension+xml"
        public const string VmwExtension = "application/vnd.evteto.admin.vmwExtension+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vmwexternalnet+xml"
        public const string VmwExternalNetwork = "application/vnd.evteto.admin.vmwexternalnet+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vmwprovidervdc+xml"
        public const string VmwProviderVdc = "application/vnd.evteto.admin.vmwprovidervdc+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.vmwvirtualcenter+xml"
        public const string VmwVirtualCenter = "application/vnd.evteto.admin.vmwvirtualcenter+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.role+xml"
        public const string Role = "application/vnd.evteto.admin.role+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.user+xml"
        public const string User = "application/vnd.evteto.admin.user+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.group+xml"
        public const string Group = "application/vnd.evteto.admin.group+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.vApp+xml"
        public const string VApp = "application/vnd.evteto.vcloud.vApp+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.network+xml"
        public const string VAppNetwork = "application/vnd.evteto.vcloud.network+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.vcloud.task+xml"
        public const string Task = "application/vnd.evteto.vcloud.task+xml";
        //
        // Summary:
        //     Constant for "application/vnd.evteto.admin.datastore+xml"
        public const string Datastore = "application/vnd.evteto.admin.datastore+xml";
    }

    // Summary:
    //     This static class contains the constances for all known vCloud REST
    //     relations.
    public static class CIRelationList
    {
        // Summary:
        //     Constant for "catalogItem"
        public const string CatalogItem = "catalogItem";

        // Summary:
        //     Constant for "alternate".
        public const string Alternative = "alternate";

        // Summary:
        //     Constant for "nextPage".
        public const string NextPage = "nextPage";

        // Summary:
        //     Constant for "previousPage".
        public const string PreviousPage = "previousPage";

        // Summary:
        //     Constant for "firstPage".
        public const string FirstPage = "firstPage";

        // Summary:
        //     Constant for "lastPage".
        public const string LastPage = "lastPage";

        // Summary:
        //     Constant for "entityResolver".
        public const string EntityResolver = "entityResolver";

        // Summary:
        //     Constant for "down".
        public const string Down = "down";

        // Summary:
        //     Constant for "up".
        public const string Up = "up";
    }
}
