namespace SmsProxyService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class VasaProviderInfo : SmsProviderInfo {
        
        private string urlField;
        
        private string certificateField;
        
        private string statusField;
        
        private string vasaVersionField;
        
        private string namespaceField;
        
        private string lastSyncTimeField;
        
        private SupportedVendorModelMapping[] supportedVendorModelMappingField;
        
        private string[] supportedProfileField;
        
        private string[] supportedProviderProfileField;
        
        private RelatedStorageArray[] relatedStorageArrayField;
        
        private string providerIdField;
        
        private string certificateExpiryDateField;
        
        private string certificateStatusField;
        
        private string serviceLocationField;
        
        private bool needsExplicitActivationField;
        
        private bool needsExplicitActivationFieldSpecified;
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public string certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string vasaVersion {
            get {
                return this.vasaVersionField;
            }
            set {
                this.vasaVersionField = value;
            }
        }
        
        public string @namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        public string lastSyncTime {
            get {
                return this.lastSyncTimeField;
            }
            set {
                this.lastSyncTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedVendorModelMapping")]
        public SupportedVendorModelMapping[] supportedVendorModelMapping {
            get {
                return this.supportedVendorModelMappingField;
            }
            set {
                this.supportedVendorModelMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedProfile")]
        public string[] supportedProfile {
            get {
                return this.supportedProfileField;
            }
            set {
                this.supportedProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedProviderProfile")]
        public string[] supportedProviderProfile {
            get {
                return this.supportedProviderProfileField;
            }
            set {
                this.supportedProviderProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relatedStorageArray")]
        public RelatedStorageArray[] relatedStorageArray {
            get {
                return this.relatedStorageArrayField;
            }
            set {
                this.relatedStorageArrayField = value;
            }
        }
        
        public string providerId {
            get {
                return this.providerIdField;
            }
            set {
                this.providerIdField = value;
            }
        }
        
        public string certificateExpiryDate {
            get {
                return this.certificateExpiryDateField;
            }
            set {
                this.certificateExpiryDateField = value;
            }
        }
        
        public string certificateStatus {
            get {
                return this.certificateStatusField;
            }
            set {
                this.certificateStatusField = value;
            }
        }
        
        public string serviceLocation {
            get {
                return this.serviceLocationField;
            }
            set {
                this.serviceLocationField = value;
            }
        }
        
        public bool needsExplicitActivation {
            get {
                return this.needsExplicitActivationField;
            }
            set {
                this.needsExplicitActivationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool needsExplicitActivationSpecified {
            get {
                return this.needsExplicitActivationFieldSpecified;
            }
            set {
                this.needsExplicitActivationFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class SupportedVendorModelMapping : DynamicData {
        
        private string vendorIdField;
        
        private string modelIdField;
        
        public string vendorId {
            get {
                return this.vendorIdField;
            }
            set {
                this.vendorIdField = value;
            }
        }
        
        public string modelId {
            get {
                return this.modelIdField;
            }
            set {
                this.modelIdField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class RelatedStorageArray : DynamicData {
        
        private string arrayIdField;
        
        private bool activeField;
        
        private bool manageableField;
        
        private int priorityField;
        
        public string arrayId {
            get {
                return this.arrayIdField;
            }
            set {
                this.arrayIdField = value;
            }
        }
        
        public bool active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        public bool manageable {
            get {
                return this.manageableField;
            }
            set {
                this.manageableField = value;
            }
        }
        
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class StorageCapability : DynamicData {
        
        private string uuidField;
        
        private string nameField;
        
        private string descriptionField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class LunHbaAssociation : DynamicData {
        
        private string canonicalNameField;
        
        private HostHostBusAdapter[] hbaField;
        
        public string canonicalName {
            get {
                return this.canonicalNameField;
            }
            set {
                this.canonicalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hba")]
        public HostHostBusAdapter[] hba {
            get {
                return this.hbaField;
            }
            set {
                this.hbaField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class DrsMigrationCapabilityResult : DynamicData {
        
        private DatastorePair[] recommendedDatastorePairField;
        
        private DatastorePair[] nonRecommendedDatastorePairField;
        
        [System.Xml.Serialization.XmlElementAttribute("recommendedDatastorePair")]
        public DatastorePair[] recommendedDatastorePair {
            get {
                return this.recommendedDatastorePairField;
            }
            set {
                this.recommendedDatastorePairField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nonRecommendedDatastorePair")]
        public DatastorePair[] nonRecommendedDatastorePair {
            get {
                return this.nonRecommendedDatastorePairField;
            }
            set {
                this.nonRecommendedDatastorePairField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sms")]
    public class DatastorePair : DynamicData {
        
        private ManagedObjectReference datastore1Field;
        
        private ManagedObjectReference datastore2Field;
        
        public ManagedObjectReference datastore1 {
            get {
                return this.datastore1Field;
            }
            set {
                this.datastore1Field = value;
            }
        }
        
        public ManagedObjectReference datastore2 {
            get {
                return this.datastore2Field;
            }
            set {
                this.datastore2Field = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class CheckResult : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private ManagedObjectReference hostField;
        
        private LocalizedMethodFault[] warningField;
        
        private LocalizedMethodFault[] errorField;
        
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public LocalizedMethodFault[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineConfigOptionDescriptor : DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        private ManagedObjectReference[] hostField;
        
        private bool createSupportedField;
        
        private bool createSupportedFieldSpecified;
        
        private bool defaultConfigOptionField;
        
        private bool defaultConfigOptionFieldSpecified;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("host")]
        public ManagedObjectReference[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public bool createSupported {
            get {
                return this.createSupportedField;
            }
            set {
                this.createSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createSupportedSpecified {
            get {
                return this.createSupportedFieldSpecified;
            }
            set {
                this.createSupportedFieldSpecified = value;
            }
        }
        
        public bool defaultConfigOption {
            get {
                return this.defaultConfigOptionField;
            }
            set {
                this.defaultConfigOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultConfigOptionSpecified {
            get {
                return this.defaultConfigOptionFieldSpecified;
            }
            set {
                this.defaultConfigOptionFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class IpPoolIpPoolConfigInfo : DynamicData {
        
        private string subnetAddressField;
        
        private string netmaskField;
        
        private string gatewayField;
        
        private string rangeField;
        
        private string[] dnsField;
        
        private bool dhcpServerAvailableField;
        
        private bool dhcpServerAvailableFieldSpecified;
        
        private bool ipPoolEnabledField;
        
        private bool ipPoolEnabledFieldSpecified;
        
        public string subnetAddress {
            get {
                return this.subnetAddressField;
            }
            set {
                this.subnetAddressField = value;
            }
        }
        
        public string netmask {
            get {
                return this.netmaskField;
            }
            set {
                this.netmaskField = value;
            }
        }
        
        public string gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
        
        public string range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dns")]
        public string[] dns {
            get {
                return this.dnsField;
            }
            set {
                this.dnsField = value;
            }
        }
        
        public bool dhcpServerAvailable {
            get {
                return this.dhcpServerAvailableField;
            }
            set {
                this.dhcpServerAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpServerAvailableSpecified {
            get {
                return this.dhcpServerAvailableFieldSpecified;
            }
            set {
                this.dhcpServerAvailableFieldSpecified = value;
            }
        }
        
        public bool ipPoolEnabled {
            get {
                return this.ipPoolEnabledField;
            }
            set {
                this.ipPoolEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipPoolEnabledSpecified {
            get {
                return this.ipPoolEnabledFieldSpecified;
            }
            set {
                this.ipPoolEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IpPool : DynamicData {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private IpPoolIpPoolConfigInfo ipv4ConfigField;
        
        private IpPoolIpPoolConfigInfo ipv6ConfigField;
        
        private string dnsDomainField;
        
        private string dnsSearchPathField;
        
        private string hostPrefixField;
        
        private string httpProxyField;
        
        private IpPoolAssociation[] networkAssociationField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public IpPoolIpPoolConfigInfo ipv4Config {
            get {
                return this.ipv4ConfigField;
            }
            set {
                this.ipv4ConfigField = value;
            }
        }
        
        public IpPoolIpPoolConfigInfo ipv6Config {
            get {
                return this.ipv6ConfigField;
            }
            set {
                this.ipv6ConfigField = value;
            }
        }
        
        public string dnsDomain {
            get {
                return this.dnsDomainField;
            }
            set {
                this.dnsDomainField = value;
            }
        }
        
        public string dnsSearchPath {
            get {
                return this.dnsSearchPathField;
            }
            set {
                this.dnsSearchPathField = value;
            }
        }
        
        public string hostPrefix {
            get {
                return this.hostPrefixField;
            }
            set {
                this.hostPrefixField = value;
            }
        }
        
        public string httpProxy {
            get {
                return this.httpProxyField;
            }
            set {
                this.httpProxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkAssociation")]
        public IpPoolAssociation[] networkAssociation {
            get {
                return this.networkAssociationField;
            }
            set {
                this.networkAssociationField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IpPoolAssociation : DynamicData {
        
        private ManagedObjectReference networkField;
        
        private string networkNameField;
        
        public ManagedObjectReference network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public string networkName {
            get {
                return this.networkNameField;
            }
            set {
                this.networkNameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProfileMetadata : DynamicData {
        
        private string keyField;
        
        private ExtendedDescription descriptionField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public ExtendedDescription description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProfilePolicyMetadata : DynamicData {
        
        private ExtendedElementDescription idField;
        
        private ProfilePolicyOptionMetadata[] possibleOptionField;
        
        public ExtendedElementDescription id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("possibleOption")]
        public ProfilePolicyOptionMetadata[] possibleOption {
            get {
                return this.possibleOptionField;
            }
            set {
                this.possibleOptionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileCompositePolicyOptionMetadata))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserInputRequiredParameterMetadata))]
    public class ProfilePolicyOptionMetadata : DynamicData {
        
        private ExtendedElementDescription idField;
        
        private ProfileParameterMetadata[] parameterField;
        
        public ExtendedElementDescription id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public ProfileParameterMetadata[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProfileParameterMetadata : DynamicData {
        
        private ExtendedElementDescription idField;
        
        private string typeField;
        
        private bool optionalField;
        
        private object defaultValueField;
        
        public ExtendedElementDescription id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public bool optional {
            get {
                return this.optionalField;
            }
            set {
                this.optionalField = value;
            }
        }
        
        public object defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserInputRequiredParameterMetadata : ProfilePolicyOptionMetadata {
        
        private ProfileParameterMetadata[] userInputParameterField;
        
        [System.Xml.Serialization.XmlElementAttribute("userInputParameter")]
        public ProfileParameterMetadata[] userInputParameter {
            get {
                return this.userInputParameterField;
            }
            set {
                this.userInputParameterField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ProfileCompositePolicyOptionMetadata : ProfilePolicyOptionMetadata {
        
        private string[] optionField;
        
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public string[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ProfileExpressionMetadata : DynamicData {
        
        private ExtendedElementDescription expressionIdField;
        
        private ProfileParameterMetadata[] parameterField;
        
        public ExtendedElementDescription expressionId {
            get {
                return this.expressionIdField;
            }
            set {
                this.expressionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public ProfileParameterMetadata[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ComplianceResult : DynamicData {
        
        private ManagedObjectReference profileField;
        
        private string complianceStatusField;
        
        private ManagedObjectReference entityField;
        
        private System.DateTime checkTimeField;
        
        private bool checkTimeFieldSpecified;
        
        private ComplianceFailure[] failureField;
        
        public ManagedObjectReference profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
        
        public string complianceStatus {
            get {
                return this.complianceStatusField;
            }
            set {
                this.complianceStatusField = value;
            }
        }
        
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        public System.DateTime checkTime {
            get {
                return this.checkTimeField;
            }
            set {
                this.checkTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkTimeSpecified {
            get {
                return this.checkTimeFieldSpecified;
            }
            set {
                this.checkTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failure")]
        public ComplianceFailure[] failure {
            get {
                return this.failureField;
            }
            set {
                this.failureField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ComplianceFailure : DynamicData {
        
        private string failureTypeField;
        
        private LocalizableMessage messageField;
        
        private string expressionNameField;
        
        public string failureType {
            get {
                return this.failureTypeField;
            }
            set {
                this.failureTypeField = value;
            }
        }
        
        public LocalizableMessage message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public string expressionName {
            get {
                return this.expressionNameField;
            }
            set {
                this.expressionNameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostUnresolvedVmfsVolumeResolveStatus : DynamicData {
        
        private bool resolvableField;
        
        private bool incompleteExtentsField;
        
        private bool incompleteExtentsFieldSpecified;
        
        private bool multipleCopiesField;
        
        private bool multipleCopiesFieldSpecified;
        
        public bool resolvable {
            get {
                return this.resolvableField;
            }
            set {
                this.resolvableField = value;
            }
        }
        
        public bool incompleteExtents {
            get {
                return this.incompleteExtentsField;
            }
            set {
                this.incompleteExtentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool incompleteExtentsSpecified {
            get {
                return this.incompleteExtentsFieldSpecified;
            }
            set {
                this.incompleteExtentsFieldSpecified = value;
            }
        }
        
        public bool multipleCopies {
            get {
                return this.multipleCopiesField;
            }
            set {
                this.multipleCopiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleCopiesSpecified {
            get {
                return this.multipleCopiesFieldSpecified;
            }
            set {
                this.multipleCopiesFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostUnresolvedVmfsVolume : DynamicData {
        
        private HostUnresolvedVmfsExtent[] extentField;
        
        private string vmfsLabelField;
        
        private string vmfsUuidField;
        
        private int totalBlocksField;
        
        private HostUnresolvedVmfsVolumeResolveStatus resolveStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute("extent")]
        public HostUnresolvedVmfsExtent[] extent {
            get {
                return this.extentField;
            }
            set {
                this.extentField = value;
            }
        }
        
        public string vmfsLabel {
            get {
                return this.vmfsLabelField;
            }
            set {
                this.vmfsLabelField = value;
            }
        }
        
        public string vmfsUuid {
            get {
                return this.vmfsUuidField;
            }
            set {
                this.vmfsUuidField = value;
            }
        }
        
        public int totalBlocks {
            get {
                return this.totalBlocksField;
            }
            set {
                this.totalBlocksField = value;
            }
        }
        
        public HostUnresolvedVmfsVolumeResolveStatus resolveStatus {
            get {
                return this.resolveStatusField;
            }
            set {
                this.resolveStatusField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostUnresolvedVmfsExtent : DynamicData {
        
        private HostScsiDiskPartition deviceField;
        
        private string devicePathField;
        
        private string vmfsUuidField;
        
        private bool isHeadExtentField;
        
        private int ordinalField;
        
        private int startBlockField;
        
        private int endBlockField;
        
        private string reasonField;
        
        public HostScsiDiskPartition device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        public string devicePath {
            get {
                return this.devicePathField;
            }
            set {
                this.devicePathField = value;
            }
        }
        
        public string vmfsUuid {
            get {
                return this.vmfsUuidField;
            }
            set {
                this.vmfsUuidField = value;
            }
        }
        
        public bool isHeadExtent {
            get {
                return this.isHeadExtentField;
            }
            set {
                this.isHeadExtentField = value;
            }
        }
        
        public int ordinal {
            get {
                return this.ordinalField;
            }
            set {
                this.ordinalField = value;
            }
        }
        
        public int startBlock {
            get {
                return this.startBlockField;
            }
            set {
                this.startBlockField = value;
            }
        }
        
        public int endBlock {
            get {
                return this.endBlockField;
            }
            set {
                this.endBlockField = value;
            }
        }
        
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostUnresolvedVmfsResolutionSpec : DynamicData {
        
        private string[] extentDevicePathField;
        
        private string uuidResolutionField;
        
        [System.Xml.Serialization.XmlElementAttribute("extentDevicePath")]
        public string[] extentDevicePath {
            get {
                return this.extentDevicePathField;
            }
            set {
                this.extentDevicePathField = value;
            }
        }
        
        public string uuidResolution {
            get {
                return this.uuidResolutionField;
            }
            set {
                this.uuidResolutionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HostUnresolvedVmfsResolutionResult : DynamicData {
        
        private HostUnresolvedVmfsResolutionSpec specField;
        
        private HostVmfsVolume vmfsField;
        
        private LocalizedMethodFault faultField;
        
        public HostUnresolvedVmfsResolutionSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
        
        public HostVmfsVolume vmfs {
            get {
                return this.vmfsField;
            }
            set {
                this.vmfsField = value;
            }
        }
        
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostStorageArrayTypePolicyOption : DynamicData {
        
        private ElementDescription policyField;
        
        public ElementDescription policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
}
