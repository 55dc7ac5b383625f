namespace Vim25Api {

    public partial class VimService {

        /// <summary>
        /// Each field starts null because none has an initializer. Being private, it can only be
        /// assigned by members of VimService, which may sit in any of this class's partial files.
        /// Each field matches by name one public event declared below, with "OperationCompleted" in
        /// place of "Completed". Keep that naming when adding an operation so the pair stays easy
        /// to find.
        /// </summary>
        private System.Threading.SendOrPostCallback AddGuestAliasOperationCompleted;
        private System.Threading.SendOrPostCallback CheckCompatibility_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CheckMigrate_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CheckRelocate_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateCollectorForTasksOperationCompleted;
        private System.Threading.SendOrPostCallback CreateTaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateVRPOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteVRPOperationCompleted;
        private System.Threading.SendOrPostCallback DeployVMOperationCompleted;
        private System.Threading.SendOrPostCallback ExportSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllVRPIdsOperationCompleted;
        private System.Threading.SendOrPostCallback GetRPSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback GetVRPSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback GetVRPUsageOperationCompleted;
        private System.Threading.SendOrPostCallback GetVRPofVMOperationCompleted;
        private System.Threading.SendOrPostCallback HttpNfcLeaseAbortOperationCompleted;
        private System.Threading.SendOrPostCallback HttpNfcLeaseCompleteOperationCompleted;
        private System.Threading.SendOrPostCallback HttpNfcLeaseProgressOperationCompleted;
        private System.Threading.SendOrPostCallback InstallIoFilter_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ListGuestAliasesOperationCompleted;
        private System.Threading.SendOrPostCallback ListGuestMappedAliasesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryDisksUsingFilterOperationCompleted;
        private System.Threading.SendOrPostCallback QueryIoFilterInfoOperationCompleted;
        private System.Threading.SendOrPostCallback QueryIoFilterIssuesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryIpPoolsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityEx_TaskOperationCompleted;
        /// <summary>
        /// The order here differs from the event list below, where RemoveGuestAlias comes before
        /// RemoveGuestAliasByCert. None of these fields has an initializer, so their declaration
        /// order has no effect on behaviour.
        /// </summary>
        private System.Threading.SendOrPostCallback RemoveGuestAliasByCertOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveGuestAliasOperationCompleted;
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnCluster_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveUserGroupsOperationCompleted;
        private System.Threading.SendOrPostCallback SetManagedByVDCOperationCompleted;
        private System.Threading.SendOrPostCallback UndeployVMOperationCompleted;
        private System.Threading.SendOrPostCallback UninstallIoFilter_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateVRPOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeIoFilter_TaskOperationCompleted;
        /// <summary>
        /// Renaming or removing any of these private fields forces a matching edit wherever another
        /// part of this partial class uses it. Such a change cannot reach callers outside the
        /// class, because they can only see the public events.
        /// </summary>
        private System.Threading.SendOrPostCallback ValidateCredentialsInGuestOperationCompleted;

        /// <remarks/>
        public event AddGuestAliasCompletedEventHandler AddGuestAliasCompleted;

        /// <remarks/>
        public event CheckCompatibility_TaskCompletedEventHandler CheckCompatibility_TaskCompleted;

        /// <remarks/>
        public event CheckMigrate_TaskCompletedEventHandler CheckMigrate_TaskCompleted;

        /// <remarks/>
        public event CheckRelocate_TaskCompletedEventHandler CheckRelocate_TaskCompleted;

        /// <remarks/>
        public event CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompleted;

        /// <remarks/>
        public event CreateTaskCompletedEventHandler CreateTaskCompleted;

        /// <remarks/>
        public event CreateVRPCompletedEventHandler CreateVRPCompleted;

        /// <remarks/>
        public event DeleteVRPCompletedEventHandler DeleteVRPCompleted;

        /// <remarks/>
        public event DeployVMCompletedEventHandler DeployVMCompleted;

        /// <remarks/>
        public event ExportSnapshotCompletedEventHandler ExportSnapshotCompleted;

        /// <remarks/>
        public event GetAllVRPIdsCompletedEventHandler GetAllVRPIdsCompleted;

        /// <remarks/>
        public event GetRPSettingsCompletedEventHandler GetRPSettingsCompleted;

        /// <remarks/>
        public event GetVRPSettingsCompletedEventHandler GetVRPSettingsCompleted;

        /// <remarks/>
        public event GetVRPUsageCompletedEventHandler GetVRPUsageCompleted;

        /// <remarks/>
        public event GetVRPofVMCompletedEventHandler GetVRPofVMCompleted;

        /// <remarks/>
        public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted;

        /// <remarks/>
        public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted;

        /// <remarks/>
        public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted;

        /// <remarks/>
        public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted;

        /// <remarks/>
        public event ListGuestAliasesCompletedEventHandler ListGuestAliasesCompleted;

        /// <remarks/>
        public event ListGuestMappedAliasesCompletedEventHandler ListGuestMappedAliasesCompleted;

        /// <remarks/>
        public event QueryDisksUsingFilterCompletedEventHandler QueryDisksUsingFilterCompleted;

        /// <remarks/>
        public event QueryIoFilterInfoCompletedEventHandler QueryIoFilterInfoCompleted;

        /// <remarks/>
        public event QueryIoFilterIssuesCompletedEventHandler QueryIoFilterIssuesCompleted;

        /// <remarks/>
        public event QueryIpPoolsCompletedEventHandler QueryIpPoolsCompleted;

        /// <remarks/>
        public event QueryVMotionCompatibilityEx_TaskCompletedEventHandler QueryVMotionCompatibilityEx_TaskCompleted;

        /// <remarks/>
        public event RemoveGuestAliasCompletedEventHandler RemoveGuestAliasCompleted;

        /// <remarks/>
        public event RemoveGuestAliasByCertCompletedEventHandler RemoveGuestAliasByCertCompleted;

        /// <remarks/>
        public event ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler ResolveInstallationErrorsOnCluster_TaskCompleted;

        /// <remarks/>
        public event ResolveInstallationErrorsOnHost_TaskCompletedEventHandler ResolveInstallationErrorsOnHost_TaskCompleted;

        /// <remarks/>
        public event RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompleted;

        /// <remarks/>
        public event SetManagedByVDCCompletedEventHandler SetManagedByVDCCompleted;

        /// <remarks/>
        public event UndeployVMCompletedEventHandler UndeployVMCompleted;

        /// <remarks/>
        public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted;

        /// <remarks/>
        public event UpdateVRPCompletedEventHandler UpdateVRPCompleted;

        /// <remarks/>
        public event UpgradeIoFilter_TaskCompletedEventHandler UpgradeIoFilter_TaskCompleted;

        /// <remarks/>
        public event ValidateCredentialsInGuestCompletedEventHandler ValidateCredentialsInGuestCompleted;
    }
}
