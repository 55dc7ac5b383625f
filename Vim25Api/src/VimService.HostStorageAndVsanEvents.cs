namespace Vim25Api {
    /// <remarks/>
    public partial class VimService : Microsoft.Web.Services3.WebServicesClientProtocol {

        /// <remarks/>
        public event QueryPathSelectionPolicyOptionsCompletedEventHandler QueryPathSelectionPolicyOptionsCompleted;
        
        /// <remarks/>
        public event QueryStorageArrayTypePolicyOptionsCompletedEventHandler QueryStorageArrayTypePolicyOptionsCompleted;
        
        /// <remarks/>
        public event UpdateScsiLunDisplayNameCompletedEventHandler UpdateScsiLunDisplayNameCompleted;
        
        /// <remarks/>
        public event DetachScsiLunCompletedEventHandler DetachScsiLunCompleted;
        
        /// <remarks/>
        public event DetachScsiLunEx_TaskCompletedEventHandler DetachScsiLunEx_TaskCompleted;
        
        /// <remarks/>
        public event DeleteScsiLunStateCompletedEventHandler DeleteScsiLunStateCompleted;
        
        /// <remarks/>
        public event AttachScsiLunCompletedEventHandler AttachScsiLunCompleted;
        
        /// <remarks/>
        public event AttachScsiLunEx_TaskCompletedEventHandler AttachScsiLunEx_TaskCompleted;
        
        /// <remarks/>
        public event RefreshStorageSystemCompletedEventHandler RefreshStorageSystemCompleted;
        
        /// <remarks/>
        public event DiscoverFcoeHbasCompletedEventHandler DiscoverFcoeHbasCompleted;
        
        /// <remarks/>
        public event MarkForRemovalCompletedEventHandler MarkForRemovalCompleted;
        
        /// <remarks/>
        public event FormatVffsCompletedEventHandler FormatVffsCompleted;
        
        /// <remarks/>
        public event ExtendVffsCompletedEventHandler ExtendVffsCompleted;
        
        /// <remarks/>
        public event DestroyVffsCompletedEventHandler DestroyVffsCompleted;
        
        /// <remarks/>
        public event MountVffsVolumeCompletedEventHandler MountVffsVolumeCompleted;
        
        /// <remarks/>
        public event UnmountVffsVolumeCompletedEventHandler UnmountVffsVolumeCompleted;
        
        /// <remarks/>
        public event DeleteVffsVolumeStateCompletedEventHandler DeleteVffsVolumeStateCompleted;
        
        /// <remarks/>
        public event RescanVffsCompletedEventHandler RescanVffsCompleted;
        
        /// <remarks/>
        public event QueryAvailableSsdsCompletedEventHandler QueryAvailableSsdsCompleted;
        
        /// <remarks/>
        public event SetNFSUserCompletedEventHandler SetNFSUserCompleted;
        
        /// <remarks/>
        public event ChangeNFSUserPasswordCompletedEventHandler ChangeNFSUserPasswordCompleted;
        
        /// <remarks/>
        public event QueryNFSUserCompletedEventHandler QueryNFSUserCompleted;
        
        /// <remarks/>
        public event ClearNFSUserCompletedEventHandler ClearNFSUserCompleted;
        
        /// <remarks/>
        public event TurnDiskLocatorLedOn_TaskCompletedEventHandler TurnDiskLocatorLedOn_TaskCompleted;
        
        /// <remarks/>
        public event TurnDiskLocatorLedOff_TaskCompletedEventHandler TurnDiskLocatorLedOff_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsSsd_TaskCompletedEventHandler MarkAsSsd_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsNonSsd_TaskCompletedEventHandler MarkAsNonSsd_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsLocal_TaskCompletedEventHandler MarkAsLocal_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsNonLocal_TaskCompletedEventHandler MarkAsNonLocal_TaskCompleted;
        
        /// <remarks/>
        public event ConfigureVFlashResourceEx_TaskCompletedEventHandler ConfigureVFlashResourceEx_TaskCompleted;
        
        /// <remarks/>
        public event HostConfigureVFlashResourceCompletedEventHandler HostConfigureVFlashResourceCompleted;
        
        /// <remarks/>
        public event HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompleted;
        
        /// <remarks/>
        public event HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompleted;
        
        /// <remarks/>
        public event HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompleted;
        
        /// <remarks/>
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted;
        
        /// <remarks/>
        public event SelectVnicCompletedEventHandler SelectVnicCompleted;
        
        /// <remarks/>
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted;
        
        /// <remarks/>
        public event QueryNetConfigCompletedEventHandler QueryNetConfigCompleted;
        
        /// <remarks/>
        public event SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompleted;
        
        /// <remarks/>
        public event DeselectVnicForNicTypeCompletedEventHandler DeselectVnicForNicTypeCompleted;
        
        /// <remarks/>
        public event QueryCmmdsCompletedEventHandler QueryCmmdsCompleted;
        
        /// <remarks/>
        public event QueryPhysicalVsanDisksCompletedEventHandler QueryPhysicalVsanDisksCompleted;
        
        /// <remarks/>
        public event QueryVsanObjectsCompletedEventHandler QueryVsanObjectsCompleted;
        
        /// <remarks/>
        public event QueryObjectsOnPhysicalVsanDiskCompletedEventHandler QueryObjectsOnPhysicalVsanDiskCompleted;
        
        /// <remarks/>
        public event AbdicateDomOwnershipCompletedEventHandler AbdicateDomOwnershipCompleted;
        
        /// <remarks/>
        public event QueryVsanStatisticsCompletedEventHandler QueryVsanStatisticsCompleted;
        
        /// <remarks/>
        public event ReconfigureDomObjectCompletedEventHandler ReconfigureDomObjectCompleted;
        
        /// <remarks/>
        public event QuerySyncingVsanObjectsCompletedEventHandler QuerySyncingVsanObjectsCompleted;
        
        /// <remarks/>
        public event RunVsanPhysicalDiskDiagnosticsCompletedEventHandler RunVsanPhysicalDiskDiagnosticsCompleted;
        
        /// <remarks/>
        public event GetVsanObjExtAttrsCompletedEventHandler GetVsanObjExtAttrsCompleted;
        
        /// <remarks/>
        public event ReconfigurationSatisfiableCompletedEventHandler ReconfigurationSatisfiableCompleted;
        
        /// <remarks/>
        public event CanProvisionObjectsCompletedEventHandler CanProvisionObjectsCompleted;
        
        /// <remarks/>
        public event DeleteVsanObjectsCompletedEventHandler DeleteVsanObjectsCompleted;
        
        /// <remarks/>
        public event UpgradeVsanObjectsCompletedEventHandler UpgradeVsanObjectsCompleted;
        
        /// <remarks/>
        public event QueryVsanObjectUuidsByFilterCompletedEventHandler QueryVsanObjectUuidsByFilterCompleted;
        
        /// <remarks/>
        public event QueryDisksForVsanCompletedEventHandler QueryDisksForVsanCompleted;
        
        /// <remarks/>
        public event AddDisks_TaskCompletedEventHandler AddDisks_TaskCompleted;
        
        /// <remarks/>
        public event InitializeDisks_TaskCompletedEventHandler InitializeDisks_TaskCompleted;
        
        /// <remarks/>
        public event RemoveDisk_TaskCompletedEventHandler RemoveDisk_TaskCompleted;
        
        /// <remarks/>
        public event RemoveDiskMapping_TaskCompletedEventHandler RemoveDiskMapping_TaskCompleted;
        
        /// <remarks/>
        public event UnmountDiskMapping_TaskCompletedEventHandler UnmountDiskMapping_TaskCompleted;
        
        /// <remarks/>
        public event UpdateVsan_TaskCompletedEventHandler UpdateVsan_TaskCompleted;
        
        /// <remarks/>
        public event QueryHostStatusCompletedEventHandler QueryHostStatusCompleted;
        
        /// <remarks/>
        public event EvacuateVsanNode_TaskCompletedEventHandler EvacuateVsanNode_TaskCompleted;
        
        /// <remarks/>
        public event RecommissionVsanNode_TaskCompletedEventHandler RecommissionVsanNode_TaskCompleted;
        
        /// <remarks/>
        public event QueryOptionsCompletedEventHandler QueryOptionsCompleted;
        
        /// <remarks/>
        public event UpdateOptionsCompletedEventHandler UpdateOptionsCompleted;
        
        /// <remarks/>
        public event CheckCompliance_TaskCompletedEventHandler CheckCompliance_TaskCompleted;
        
        /// <remarks/>
        public event QueryComplianceStatusCompletedEventHandler QueryComplianceStatusCompleted;
        
        /// <remarks/>
        public event ClearComplianceStatusCompletedEventHandler ClearComplianceStatusCompleted;
        
        /// <remarks/>
        public event QueryExpressionMetadataCompletedEventHandler QueryExpressionMetadataCompleted;
    }
}
