namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("QueryResultRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAclRuleRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminAllocatedExternalAddressRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminCatalogItemRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminCatalogRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminMediaRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminTaskRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminVAppNetworkRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminVAppRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminVAppTemplateRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultAdminVMRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultCatalogItemRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultCatalogRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultDatastoreProviderVdcRelationRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultDatastoreRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultMediaRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultNetworkPoolRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultOrgVdcNetworkRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultOrgVdcRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultOrgVdcResourcePoolRelationRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultOrgVdcStorageProfileRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultPortgroupRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultProviderVdcResourcePoolRelationRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultProviderVdcStorageProfileRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultResourceClassActionRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultResourceClassRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultRoleRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultStrandedUserRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultTaskRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultToCloudTunnelRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultUserRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVAppNetworkRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVAppOrgNetworkRelationRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVAppRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVAppTemplateRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVMRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVMWProviderVdcRecordType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultVirtualCenterRecordType))]
    public class QueryResultRecordType {
        
        private string idField;
        
        private MetadataType metadataField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        private string hrefField;
        
        private LinkType[] linkField;
        
        private string typeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public MetadataType Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Link")]
        public LinkType[] Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
