#pragma warning disable 1591

namespace InternalVimApi_60 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    

[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class DeleteNamespaceRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference vmField;
    private string nameField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference vm {
        get {
            return this.vmField;
        }
        set {
            this.vmField = value;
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
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateNamespaceRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference vmField;
    private VirtualMachineNamespaceManagerCreateSpec specField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference vm {
        get {
            return this.vmField;
        }
        set {
            this.vmField = value;
        }
    }
    public VirtualMachineNamespaceManagerCreateSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ClearMetadataRequestType {
    private ManagedObjectReference _thisField;
    private VirtualMachineMetadataManagerVmMetadataOwner ownerField;
    private ManagedObjectReference datastoreField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public VirtualMachineMetadataManagerVmMetadataOwner owner {
        get {
            return this.ownerField;
        }
        set {
            this.ownerField = value;
        }
    }
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveAllMetadataRequestType {
    private ManagedObjectReference _thisField;
    private VirtualMachineMetadataManagerVmMetadataOwner ownerField;
    private ManagedObjectReference datastoreField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public VirtualMachineMetadataManagerVmMetadataOwner owner {
        get {
            return this.ownerField;
        }
        set {
            this.ownerField = value;
        }
    }
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveMetadataRequestType {
    private ManagedObjectReference _thisField;
    private VirtualMachineMetadataManagerVmMetadataOwner ownerField;
    private string[] vmIdField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public VirtualMachineMetadataManagerVmMetadataOwner owner {
        get {
            return this.ownerField;
        }
        set {
            this.ownerField = value;
        }
    }
    [XmlElement("vmId")]
    public string[] vmId {
        get {
            return this.vmIdField;
        }
        set {
            this.vmIdField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class UpdateMetadataRequestType {
    private ManagedObjectReference _thisField;
    private VirtualMachineMetadataManagerVmMetadataOwner ownerField;
    private VirtualMachineMetadataManagerVmMetadataInput[] dataField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public VirtualMachineMetadataManagerVmMetadataOwner owner {
        get {
            return this.ownerField;
        }
        set {
            this.ownerField = value;
        }
    }
    [XmlElement("data")]
    public VirtualMachineMetadataManagerVmMetadataInput[] data {
        get {
            return this.dataField;
        }
        set {
            this.dataField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class BackupProtocolEventRequestType {
    private ManagedObjectReference _thisField;
    private int timeoutField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public int timeout {
        get {
            return this.timeoutField;
        }
        set {
            this.timeoutField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class NotifySnapshotCompletionRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class AbortBackupRequestType {
    private ManagedObjectReference _thisField;
    private string msgField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public string msg {
        get {
            return this.msgField;
        }
        set {
            this.msgField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class StartBackupRequestType {
    private ManagedObjectReference _thisField;
    private bool generateManifestsField;
    private string[] volumesField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public bool generateManifests {
        get {
            return this.generateManifestsField;
        }
        set {
            this.generateManifestsField = value;
        }
    }
    [XmlElement("volumes")]
    public string[] volumes {
        get {
            return this.volumesField;
        }
        set {
            this.volumesField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateListViewFromViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference viewField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference view {
        get {
            return this.viewField;
        }
        set {
            this.viewField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateListViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference[] objField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("obj")]
    public ManagedObjectReference[] obj {
        get {
            return this.objField;
        }
        set {
            this.objField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateContainerViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference containerField;
    private string[] typeField;
    private bool recursiveField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference container {
        get {
            return this.containerField;
        }
        set {
            this.containerField = value;
        }
    }
    [XmlElement("type")]
    public string[] type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    public bool recursive {
        get {
            return this.recursiveField;
        }
        set {
            this.recursiveField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateInventoryViewRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class DestroyViewRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ResetListViewFromViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference viewField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference view {
        get {
            return this.viewField;
        }
        set {
            this.viewField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ResetListViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference[] objField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("obj")]
    public ManagedObjectReference[] obj {
        get {
            return this.objField;
        }
        set {
            this.objField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ModifyListViewRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference[] addField;
    private ManagedObjectReference[] removeField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("add")]
    public ManagedObjectReference[] add {
        get {
            return this.addField;
        }
        set {
            this.addField = value;
        }
    }
    [XmlElement("remove")]
    public ManagedObjectReference[] remove {
        get {
            return this.removeField;
        }
        set {
            this.removeField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CloseInventoryViewFolderRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference[] entityField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("entity")]
    public ManagedObjectReference[] entity {
        get {
            return this.entityField;
        }
        set {
            this.entityField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class OpenInventoryViewFolderRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference[] entityField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("entity")]
    public ManagedObjectReference[] entity {
        get {
            return this.entityField;
        }
        set {
            this.entityField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveObjectScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference objField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference obj {
        get {
            return this.objField;
        }
        set {
            this.objField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateObjectScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference objField;
    private ScheduledTaskSpec specField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ManagedObjectReference obj {
        get {
            return this.objField;
        }
        set {
            this.objField = value;
        }
    }
    public ScheduledTaskSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveEntityScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference entityField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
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
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class CreateScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    private ManagedObjectReference entityField;
    private ScheduledTaskSpec specField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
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
    public ScheduledTaskSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RunScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ReconfigureScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    private ScheduledTaskSpec specField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ScheduledTaskSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RemoveScheduledTaskRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class QueryStateRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class HostdApplyHostConfigRequestType {
    private ManagedObjectReference _thisField;
    private HostConfigSpec configSpecField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostConfigSpec configSpec {
        get {
            return this.configSpecField;
        }
        set {
            this.configSpecField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class HostdQueryProfileStructureRequestType {
    private ManagedObjectReference _thisField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class VpxdProfileManagerQueryUserInputPolicyOptionsRequestType {
    private ManagedObjectReference _thisField;
    private HostApplyProfile profileField;
    private ProfileHostProfileEngineHostInfo hostInfoField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostApplyProfile profile {
        get {
            return this.profileField;
        }
        set {
            this.profileField = value;
        }
    }
    public ProfileHostProfileEngineHostInfo hostInfo {
        get {
            return this.hostInfoField;
        }
        set {
            this.hostInfoField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class PrepareExportRequestType {
    private ManagedObjectReference _thisField;
    private HostProfileConfigInfo configField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostProfileConfigInfo config {
        get {
            return this.configField;
        }
        set {
            this.configField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveProfileRequestType {
    private ManagedObjectReference _thisField;
    private ProfileHostProfileEngineHostInfo hostInfoField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ProfileHostProfileEngineHostInfo hostInfo {
        get {
            return this.hostInfoField;
        }
        set {
            this.hostInfoField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class HostdGenerateHostProfileTaskListRequestType {
    private ManagedObjectReference _thisField;
    private ProfileHostProfileEngineHostInfo hostInfoField;
    private HostConfigSpec configSpecField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ProfileHostProfileEngineHostInfo hostInfo {
        get {
            return this.hostInfoField;
        }
        set {
            this.hostInfoField = value;
        }
    }
    public HostConfigSpec configSpec {
        get {
            return this.configSpecField;
        }
        set {
            this.configSpecField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class UpdateTaskConfigSpecRequestType {
    private ManagedObjectReference _thisField;
    private ProfileHostProfileEngineHostInfo hostInfoField;
    private HostConfigSpec configSpecField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public ProfileHostProfileEngineHostInfo hostInfo {
        get {
            return this.hostInfoField;
        }
        set {
            this.hostInfoField = value;
        }
    }
    public HostConfigSpec configSpec {
        get {
            return this.configSpecField;
        }
        set {
            this.configSpecField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class RetrieveProfileDescriptionRequestType {
    private ManagedObjectReference _thisField;
    private HostProfileConfigInfo configField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostProfileConfigInfo config {
        get {
            return this.configField;
        }
        set {
            this.configField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class BookKeepRequestType {
    private ManagedObjectReference _thisField;
    private HostProfileConfigInfo configField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostProfileConfigInfo config {
        get {
            return this.configField;
        }
        set {
            this.configField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class ProfileManagerInternalExecuteRequestType {
    private ManagedObjectReference _thisField;
    private HostApplyProfile profileField;
    private ProfileHostProfileEngineHostInfo hostInfoField;
    private ProfileDeferredPolicyOptionParameter[] deferredParamField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    public HostApplyProfile profile {
        get {
            return this.profileField;
        }
        set {
            this.profileField = value;
        }
    }
    public ProfileHostProfileEngineHostInfo hostInfo {
        get {
            return this.hostInfoField;
        }
        set {
            this.hostInfoField = value;
        }
    }
    [XmlElement("deferredParam")]
    public ProfileDeferredPolicyOptionParameter[] deferredParam {
        get {
            return this.deferredParamField;
        }
        set {
            this.deferredParamField = value;
        }
    }
}
[Serializable]
[DebuggerStepThrough]
[XmlType(Namespace = "urn:internalvim25")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class HostdQueryProfileComponentMetadataRequestType {
    private ManagedObjectReference _thisField;
    private string[] componentNameField;
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    [XmlElement("componentName")]
    public string[] componentName {
        get {
            return this.componentNameField;
        }
        set {
            this.componentNameField = value;
        }
    }
}
}

#pragma warning restore 1591
