namespace InternalVimApi_60 {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="InternalVimBinding", Namespace="urn:internalvim25")]
    public partial class InternalVimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ComputeDiskPartitionInfoCompletedEventHandler computeDiskPartitionInfoCompleted;
        
        private ComputeDiskPartitionInfoForResizeCompletedEventHandler computeDiskPartitionInfoForResizeCompleted;
        
        private UpdateDiskPartitionsCompletedEventHandler updateDiskPartitionsCompleted;
        
        private FormatVmfsCompletedEventHandler formatVmfsCompleted;
        
        private MountVmfsVolumeCompletedEventHandler mountVmfsVolumeCompleted;
        
        private UnmountVmfsVolumeCompletedEventHandler unmountVmfsVolumeCompleted;
        
        private UnmountVmfsVolumeEx_TaskCompletedEventHandler unmountVmfsVolumeEx_TaskCompleted;
        
        private MountVmfsVolumeEx_TaskCompletedEventHandler mountVmfsVolumeEx_TaskCompleted;
        
        private UnmapVmfsVolumeEx_TaskCompletedEventHandler unmapVmfsVolumeEx_TaskCompleted;
        
        private DeleteVmfsVolumeStateCompletedEventHandler deleteVmfsVolumeStateCompleted;
        
        private RescanVmfsCompletedEventHandler rescanVmfsCompleted;
        
        private AttachVmfsExtentCompletedEventHandler attachVmfsExtentCompleted;
        
        private ExpandVmfsExtentCompletedEventHandler expandVmfsExtentCompleted;
        
        private UpgradeVmfsCompletedEventHandler upgradeVmfsCompleted;
        
        private UpgradeVmLayoutCompletedEventHandler upgradeVmLayoutCompleted;
        
        private QueryUnresolvedVmfsVolumeCompletedEventHandler queryUnresolvedVmfsVolumeCompleted;
        
        private ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler resolveMultipleUnresolvedVmfsVolumesCompleted;
        
        private ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted;
        
        private UnmountForceMountedVmfsVolumeCompletedEventHandler unmountForceMountedVmfsVolumeCompleted;
        
        private RescanHbaCompletedEventHandler rescanHbaCompleted;
        
        private RescanAllHbaCompletedEventHandler rescanAllHbaCompleted;
        
        private UpdateSoftwareInternetScsiEnabledCompletedEventHandler updateSoftwareInternetScsiEnabledCompleted;
        
        private UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler updateInternetScsiDiscoveryPropertiesCompleted;
        
        private UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler updateInternetScsiAuthenticationPropertiesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveServiceContent", new object[] {
                        _this});
            return ((ServiceContent)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public InternalServiceInstanceContent RetrieveInternalContent(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveInternalContent", new object[] {
                        _this});
            return ((InternalServiceInstanceContent)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AcquireSessionTicket(ManagedObjectReference _this, string serviceKey) {
            object[] results = this.Invoke("AcquireSessionTicket", new object[] {
                        _this,
                        serviceKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceEndpoint[] QueryServiceEndpointList(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryServiceEndpointList", new object[] {
                        _this});
            return ((ServiceEndpoint[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryLicenseDataManager(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryLicenseDataManager", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseDataManagerEntityLicenseData[] QueryEntityLicenseData(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryEntityLicenseData", new object[] {
                        _this});
            return ((LicenseDataManagerEntityLicenseData[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseDataManagerLicenseData QueryAssociatedLicenseData(ManagedObjectReference _this, ManagedObjectReference entity, bool effective) {
            object[] results = this.Invoke("QueryAssociatedLicenseData", new object[] {
                        _this,
                        entity,
                        effective});
            return ((LicenseDataManagerLicenseData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAssociatedLicenseData(ManagedObjectReference _this, ManagedObjectReference entity, LicenseDataManagerLicenseData licenseData) {
            this.Invoke("UpdateAssociatedLicenseData", new object[] {
                        _this,
                        entity,
                        licenseData});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyAssociatedLicenseData(ManagedObjectReference _this, ManagedObjectReference entity) {
            this.Invoke("ApplyAssociatedLicenseData", new object[] {
                        _this,
                        entity});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference TransitionalEVCManager(ManagedObjectReference _this) {
            object[] results = this.Invoke("TransitionalEVCManager", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureEVC_Task(ManagedObjectReference _this, string evcMode) {
            object[] results = this.Invoke("ConfigureEVC_Task", new object[] {
                        _this,
                        evcMode});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:internalvim25/6.0", RequestNamespace="urn:internalvim25", ResponseNamespace="urn:internalvim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisableEVC_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("DisableEVC_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
    }
}
