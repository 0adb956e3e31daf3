/*
 * Exposes completion events on a SOAP HTTP client proxy for host storage operations, such as disk
 * partitioning, VMFS volume handling, HBA rescans and iSCSI settings. Every event has explicit add
 * and remove accessors that combine the subscriber's delegate into, or remove it from, a matching
 * camel-cased backing field of this partial class. Code that raises an event must read that field,
 * because an event with custom accessors can't be invoked by its own name.
 */
namespace InternalVimApi_60 {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class InternalVimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted {
            // When the field is null, += stores the handler itself. Otherwise += appends it, so
            // handlers run in the order they subscribed.
            add { computeDiskPartitionInfoCompleted += value; }
            // The -= operator removes only the last matching occurrence. Removing a handler that
            // was never added leaves the field unchanged, and removing the only one sets the field
            // back to null.
            remove { computeDiskPartitionInfoCompleted -= value; }
        }
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted {
            // Subscribing the same handler twice makes it run twice for each completion, and it
            // then takes two removals to detach it fully.
            add { computeDiskPartitionInfoForResizeCompleted += value; }
            remove { computeDiskPartitionInfoForResizeCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted {
            // Each accessor pair touches only its own field, so subscribing to one operation's
            // event never affects another's.
            add { updateDiskPartitionsCompleted += value; }
            remove { updateDiskPartitionsCompleted -= value; }
        }
        
        /// <remarks/>
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted {
            // To remove a handler, pass a delegate equal to the one that was added, with the same
            // method and target. A fresh lambda with an identical body does not match it.
            add { formatVmfsCompleted += value; }
            remove { formatVmfsCompleted -= value; }
        }
        
        /// <remarks/>
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted {
            // Mount and unmount have separate events, so a handler meant for both must be added to
            // each.
            add { mountVmfsVolumeCompleted += value; }
            remove { mountVmfsVolumeCompleted -= value; }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted {
            add { unmountVmfsVolumeCompleted += value; }
            remove { unmountVmfsVolumeCompleted -= value; }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted {
            // The Ex_Task variants keep their own events and fields, apart from the plain mount
            // and unmount events above.
            add { unmountVmfsVolumeEx_TaskCompleted += value; }
            remove { unmountVmfsVolumeEx_TaskCompleted -= value; }
        }
        
        /// <remarks/>
        public event MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted {
            add { mountVmfsVolumeEx_TaskCompleted += value; }
            remove { mountVmfsVolumeEx_TaskCompleted -= value; }
        }
        
        /// <remarks/>
        public event UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted {
            add { unmapVmfsVolumeEx_TaskCompleted += value; }
            remove { unmapVmfsVolumeEx_TaskCompleted -= value; }
        }
        
        /// <remarks/>
        public event DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted {
            add { deleteVmfsVolumeStateCompleted += value; }
            remove { deleteVmfsVolumeStateCompleted -= value; }
        }
        
        /// <remarks/>
        public event RescanVmfsCompletedEventHandler RescanVmfsCompleted {
            // A rescan handler added here is not called for the HBA rescan events further down,
            // because each uses a different field.
            add { rescanVmfsCompleted += value; }
            remove { rescanVmfsCompleted -= value; }
        }
        
        /// <remarks/>
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted {
            add { attachVmfsExtentCompleted += value; }
            remove { attachVmfsExtentCompleted -= value; }
        }
        
        /// <remarks/>
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted {
            add { expandVmfsExtentCompleted += value; }
            remove { expandVmfsExtentCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted {
            // Upgrade events follow the same pattern, with one field per event and no shared
            // handler list.
            add { upgradeVmfsCompleted += value; }
            remove { upgradeVmfsCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted {
            // This is wired to upgradeVmLayoutCompleted. Keep the field pairing
            // exactly as written when editing nearby accessors.
            add { upgradeVmLayoutCompleted += value; }
            remove { upgradeVmLayoutCompleted -= value; }
        }
        
        /// <remarks/>
        public event QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted {
            // Query and resolve events for unresolved volumes are independent, so a handler on the
            // query event won't see resolve completions.
            add { queryUnresolvedVmfsVolumeCompleted += value; }
            remove { queryUnresolvedVmfsVolumeCompleted -= value; }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted {
            add { resolveMultipleUnresolvedVmfsVolumesCompleted += value; }
            remove { resolveMultipleUnresolvedVmfsVolumesCompleted -= value; }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted {
            add { resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted += value; }
            remove { resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted -= value; }
        }
        
        /// <remarks/>
        public event UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted {
            add { unmountForceMountedVmfsVolumeCompleted += value; }
            remove { unmountForceMountedVmfsVolumeCompleted -= value; }
        }
        
        /// <remarks/>
        public event RescanHbaCompletedEventHandler RescanHbaCompleted {
            // RescanHba and RescanAllHba are distinct events, so subscribing to one does not
            // subscribe to the other.
            add { rescanHbaCompleted += value; }
            remove { rescanHbaCompleted -= value; }
        }
        
        /// <remarks/>
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted {
            add { rescanAllHbaCompleted += value; }
            remove { rescanAllHbaCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted {
            // Each ...EventHandler delegate type fixes the handler signature for its own
            // operation.
            add { updateSoftwareInternetScsiEnabledCompleted += value; }
            remove { updateSoftwareInternetScsiEnabledCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted {
            add { updateInternetScsiDiscoveryPropertiesCompleted += value; }
            remove { updateInternetScsiDiscoveryPropertiesCompleted -= value; }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted {
            // Like every accessor in this class, this one has no null check, so adding a null
            // handler leaves the current list as it was.
            add { updateInternetScsiAuthenticationPropertiesCompleted += value; }
            remove { updateInternetScsiAuthenticationPropertiesCompleted -= value; }
        }
    }
}
