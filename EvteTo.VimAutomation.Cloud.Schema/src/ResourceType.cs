namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Resource", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllocatedIpAddressType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllocatedIpAddressesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AmqpSettingsTestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AmqpSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiExtensibilityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrandingSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContainerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CurrentUsageType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EmailSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtensionServicesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeneralSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HistoricUsageType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HybridOrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HybridSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdentifiableResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KerberosSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapGroupAttributesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapUserAttributesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseMetricsInfoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensingReportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LookupServiceSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataValueType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgAssociationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgAssociationsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgEmailSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgFederationSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgGeneralSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgGuestPersonalizationSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgLdapSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgLeaseSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgOperationLimitsSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgPasswordPolicySettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVAppTemplateLeaseSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrganizationResourcePoolSetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OwnerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductSectionListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcMergeParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RasdItemsListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SessionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SupportedHardwareVersionsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppNetworkConfigurationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWExtensionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWExternalNetworkReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWHostReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWNetworkPoolReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcResourcePoolSetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcResourcePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWStorageProfilesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWVimServerReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmCapabilitiesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmPendingQuestionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmSelectionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultRecordsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferencesListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminFileDescriptorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceLinkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileDescriptorType))]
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
    public class ResourceType : VCloudExtensibleType {
        
        private LinkType[] linkField;
        
        private string hrefField;
        
        private string typeField;
        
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
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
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
