namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Entity", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AclRuleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AuditEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatastoreType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassActionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceEntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RightType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShieldManagerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StrandedItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskRequestBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ToCloudTunnelType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWNetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminCatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVdcNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminOrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractVAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MediaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppTemplateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminToCloudTunnelType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FencePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VxlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmType))]
    public class EntityType : IdentifiableResourceType {
        
        private string descriptionField;
        
        private TasksInProgressType tasksField;
        
        private string nameField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public TasksInProgressType Tasks {
            get {
                return this.tasksField;
            }
            set {
                this.tasksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
