namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("QueryResultRecords", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultRecordsType : ContainerType {
        
        private QueryResultRecordType[] recordField;
        
        [System.Xml.Serialization.XmlElementAttribute("AclRuleRecord", typeof(QueryResultAclRuleRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminAllocatedExternalAddressRecord", typeof(QueryResultAdminAllocatedExternalAddressRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminCatalogItemRecord", typeof(QueryResultAdminCatalogItemRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminCatalogRecord", typeof(QueryResultAdminCatalogRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminMediaRecord", typeof(QueryResultAdminMediaRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminTaskRecord", typeof(QueryResultAdminTaskRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminVAppNetworkRecord", typeof(QueryResultAdminVAppNetworkRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminVAppRecord", typeof(QueryResultAdminVAppRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminVAppTemplateRecord", typeof(QueryResultAdminVAppTemplateRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("AdminVMRecord", typeof(QueryResultAdminVMRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("CatalogItemRecord", typeof(QueryResultCatalogItemRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("CatalogRecord", typeof(QueryResultCatalogRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("DatastoreProviderVdcRelationRecord", typeof(QueryResultDatastoreProviderVdcRelationRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("DatastoreRecord", typeof(QueryResultDatastoreRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("MediaRecord", typeof(QueryResultMediaRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("NetworkPoolRecord", typeof(QueryResultNetworkPoolRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("OrgVdcNetworkRecord", typeof(QueryResultOrgVdcNetworkRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("OrgVdcRecord", typeof(QueryResultOrgVdcRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("OrgVdcResourcePoolRelationRecord", typeof(QueryResultOrgVdcResourcePoolRelationRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("OrgVdcStorageProfileRecord", typeof(QueryResultOrgVdcStorageProfileRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("PortgroupRecord", typeof(QueryResultPortgroupRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("ProviderVdcResourcePoolRelationRecord", typeof(QueryResultProviderVdcResourcePoolRelationRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("ProviderVdcStorageProfileRecord", typeof(QueryResultProviderVdcStorageProfileRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("ResourceClassActionRecord", typeof(QueryResultResourceClassActionRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("ResourceClassRecord", typeof(QueryResultResourceClassRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("RoleRecord", typeof(QueryResultRoleRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("StrandedUserRecord", typeof(QueryResultStrandedUserRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("TaskRecord", typeof(QueryResultTaskRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("ToCloudTunnelRecord", typeof(QueryResultToCloudTunnelRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("UserRecord", typeof(QueryResultUserRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VAppNetworkRecord", typeof(QueryResultVAppNetworkRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VAppOrgNetworkRelationRecord", typeof(QueryResultVAppOrgNetworkRelationRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VAppRecord", typeof(QueryResultVAppRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VAppTemplateRecord", typeof(QueryResultVAppTemplateRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VMRecord", typeof(QueryResultVMRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VMWProviderVdcRecord", typeof(QueryResultVMWProviderVdcRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("VirtualCenterRecord", typeof(QueryResultVirtualCenterRecordType))]
        [System.Xml.Serialization.XmlElementAttribute("Record", typeof(QueryResultRecordType))]
        public QueryResultRecordType[] Record {
            get {
                return this.recordField;
            }
            set {
                this.recordField = value;
            }
        }
    }
}
