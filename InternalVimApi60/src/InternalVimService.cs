namespace InternalVimApi_60 {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class InternalVimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted {
            // Each accessor forwards to its own delegate field, so adding the same handler twice
            // makes it run twice per completion, and each removal detaches one copy.
            add { aee += value; }
            // Removing a handler that was never added leaves the list unchanged, and passing null
            // to either accessor changes nothing.
            remove { aee -= value; }
        }
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted {
            // This uses a different field from ComputeDiskPartitionInfoCompleted, so handlers
            // attached to one never see results from the other call.
            add { aef += value; }
            remove { aef -= value; }
        }
        
        /// <remarks/>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted {
            // Every event below keeps its own field. Adding or removing a handler here affects
            // only this call's completion.
            add { aeg += value; }
            remove { aeg -= value; }
        }
        
        /// <remarks/>
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted {
            add { aeh += value; }
            remove { aeh -= value; }
        }
        
        /// <remarks/>
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted {
            add { aei += value; }
            remove { aei -= value; }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted {
            add { aej += value; }
            remove { aej -= value; }
        }
        
        /// <remarks/>
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted {
            // The Ex_Task variant has a separate event from UnmountVmfsVolumeCompleted, so a
            // handler on one is not raised for the other.
            add { aek += value; }
            remove { aek -= value; }
        }
        
        /// <remarks/>
        public event MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted {
            // This is separate from MountVmfsVolumeCompleted, so handlers must be attached to
            // whichever mount call is used.
            add { ael += value; }
            remove { ael -= value; }
        }
        
        /// <remarks/>
        public event UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted {
            add { aem += value; }
            remove { aem -= value; }
        }
        
        /// <remarks/>
        public event DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted {
            add { aen += value; }
            remove { aen -= value; }
        }
        
        /// <remarks/>
        public event RescanVmfsCompletedEventHandler RescanVmfsCompleted {
            add { aeo += value; }
            remove { aeo -= value; }
        }
        
        /// <remarks/>
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted {
            add { aep += value; }
            remove { aep -= value; }
        }
        
        /// <remarks/>
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted {
            add { aeq += value; }
            remove { aeq -= value; }
        }
        
        /// <remarks/>
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted {
            add { aer += value; }
            remove { aer -= value; }
        }
        
        /// <remarks/>
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted {
            // This is wired to aet rather than the next letter in sequence. Keep the field pairing
            // exactly as written when editing nearby accessors.
            add { aet += value; }
            remove { aet -= value; }
        }
        
        /// <remarks/>
        public event QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted {
            add { aeu += value; }
            remove { aeu -= value; }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted {
            add { aev += value; }
            remove { aev -= value; }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted {
            // The Ex_Task variant has a separate event from
            // ResolveMultipleUnresolvedVmfsVolumesCompleted, with its own field.
            add { aew += value; }
            remove { aew -= value; }
        }
        
        /// <remarks/>
        public event UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted {
            add { aex += value; }
            remove { aex -= value; }
        }
        
        /// <remarks/>
        public event RescanHbaCompletedEventHandler RescanHbaCompleted {
            add { aey += value; }
            remove { aey -= value; }
        }
        
        /// <remarks/>
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted {
            // RescanAllHba and RescanHba keep separate fields, so a handler for single-adapter
            // rescans does not fire for the all-adapter call.
            add { aez += value; }
            remove { aez -= value; }
        }
        
        /// <remarks/>
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted {
            add { afa += value; }
            remove { afa -= value; }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted {
            add { afb += value; }
            remove { afb -= value; }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted {
            // Authentication updates have their own event, separate from the discovery properties
            // event above.
            add { afc += value; }
            remove { afc -= value; }
        }
    }
}
