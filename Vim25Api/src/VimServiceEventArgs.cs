/*
 * Event plumbing for asynchronous service calls: each delegate gives the handler shape for one
 * operation's completion event. Operations without a typed result use the base
 * AsyncCompletedEventArgs, which offers only Error, Cancelled and UserState. The others get a
 * subclass that keeps the raw results array from the call and exposes results[0] through a typed
 * Result. Every Result getter calls RaiseExceptionIfNecessary first. After a failed call, reading
 * Result throws a TargetInvocationException wrapping Error; after cancellation it throws an
 * InvalidOperationException instead of returning a value.
 */
namespace Vim25Api {

    /// <summary>
    /// Handlers of this shape learn only whether the call failed or was cancelled, plus the
    /// caller's UserState; no result value reaches them.
    /// </summary>
    public delegate void AbdicateDomOwnershipCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Despite the _Task suffix, this handler takes the base args, so whatever the operation
    /// returns is not exposed through e.
    /// </summary>
    public delegate void AddDisks_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddGuestAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AttachScsiLunCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AttachScsiLunEx_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CanProvisionObjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ChangeNFSUserPasswordCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Paired with CheckCompatibility_TaskCompletedEventArgs, whose Result yields a
    /// ManagedObjectReference once Error is null and Cancelled is false.
    /// </summary>
    public delegate void CheckCompatibility_TaskCompletedEventHandler(object sender, CheckCompatibility_TaskCompletedEventArgs e);

    public delegate void CheckCompliance_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// CheckMigrate_TaskCompletedEventArgs also yields a ManagedObjectReference; test e.Error and
    /// e.Cancelled before reading e.Result.
    /// </summary>
    public delegate void CheckMigrate_TaskCompletedEventHandler(object sender, CheckMigrate_TaskCompletedEventArgs e);

    public delegate void CheckRelocate_TaskCompletedEventHandler(object sender, CheckRelocate_TaskCompletedEventArgs e);

    public delegate void ClearComplianceStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ClearNFSUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigureVFlashResourceEx_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateCollectorForTasksCompletedEventHandler(object sender, CreateCollectorForTasksCompletedEventArgs e);

    /// <summary>
    /// The args type yields a TaskInfo object rather than a reference, so the handler gets the
    /// object data itself.
    /// </summary>
    public delegate void CreateTaskCompletedEventHandler(object sender, CreateTaskCompletedEventArgs e);

    /// <summary>
    /// CreateVRP's outcome arrives as a string through e.Result.
    /// </summary>
    public delegate void CreateVRPCompletedEventHandler(object sender, CreateVRPCompletedEventArgs e);

    public delegate void DeleteScsiLunStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// DeleteVRP takes base args while CreateVRP has typed ones, so this handler can only check
    /// Error and Cancelled.
    /// </summary>
    public delegate void DeleteVRPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteVffsVolumeStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteVsanObjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeployVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeselectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeselectVnicForNicTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DetachScsiLunCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DetachScsiLunEx_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DiscoverFcoeHbasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EvacuateVsanNode_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// ExportSnapshot's args yield a ManagedObjectReference through e.Result.
    /// </summary>
    public delegate void ExportSnapshotCompletedEventHandler(object sender, ExportSnapshotCompletedEventArgs e);

    public delegate void ExtendVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void FormatVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// e.Result is a string array taken whole from element 0 of the reply.
    /// </summary>
    public delegate void GetAllVRPIdsCompletedEventHandler(object sender, GetAllVRPIdsCompletedEventArgs e);

    public delegate void GetRPSettingsCompletedEventHandler(object sender, GetRPSettingsCompletedEventArgs e);

    public delegate void GetVRPSettingsCompletedEventHandler(object sender, GetVRPSettingsCompletedEventArgs e);

    public delegate void GetVRPUsageCompletedEventHandler(object sender, GetVRPUsageCompletedEventArgs e);

    /// <summary>
    /// OnGetVRPofVMOperationCompleted calls GetVRPofVMCompleted with this and a
    /// GetVRPofVMCompletedEventArgs, the shape this delegate takes, so sender is the VimService
    /// instance.
    /// </summary>
    public delegate void GetVRPofVMCompletedEventHandler(object sender, GetVRPofVMCompletedEventArgs e);

    public delegate void GetVsanObjExtAttrsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostConfigVFlashCacheCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostConfigureVFlashResourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostGetVFlashModuleDefaultConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostRemoveVFlashResourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HttpNfcLeaseAbortCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HttpNfcLeaseCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HttpNfcLeaseProgressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void InitializeDisks_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Pairs with InstallIoFilter_TaskCompletedEventArgs, one of the _Task args that do expose a
    /// Result.
    /// </summary>
    public delegate void InstallIoFilter_TaskCompletedEventHandler(object sender, InstallIoFilter_TaskCompletedEventArgs e);

    /// <summary>
    /// e.Result is an array of GuestAliases rather than a single value.
    /// </summary>
    public delegate void ListGuestAliasesCompletedEventHandler(object sender, ListGuestAliasesCompletedEventArgs e);

    public delegate void ListGuestMappedAliasesCompletedEventHandler(object sender, ListGuestMappedAliasesCompletedEventArgs e);

    public delegate void MarkAsLocal_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MarkAsNonLocal_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MarkAsNonSsd_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MarkAsSsd_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MarkForRemovalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MountVffsVolumeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Although the name reads as a query, the handler gets base args only, so query results can't
    /// be read from e.
    /// </summary>
    public delegate void QueryAvailableSsdsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryCmmdsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryComplianceStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryDisksForVsanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// e.Result is a VirtualDiskId array.
    /// </summary>
    public delegate void QueryDisksUsingFilterCompletedEventHandler(object sender, QueryDisksUsingFilterCompletedEventArgs e);

    public delegate void QueryExpressionMetadataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryHostStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryIoFilterInfoCompletedEventHandler(object sender, QueryIoFilterInfoCompletedEventArgs e);

    /// <summary>
    /// Unlike the neighbouring info query, e.Result here is a single IoFilterQueryIssueResult, not
    /// an array.
    /// </summary>
    public delegate void QueryIoFilterIssuesCompletedEventHandler(object sender, QueryIoFilterIssuesCompletedEventArgs e);

    /// <summary>
    /// e.Result is an IpPool array.
    /// </summary>
    public delegate void QueryIpPoolsCompletedEventHandler(object sender, QueryIpPoolsCompletedEventArgs e);

    public delegate void QueryNFSUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryNetConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryObjectsOnPhysicalVsanDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryPathSelectionPolicyOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryPhysicalVsanDisksCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryStorageArrayTypePolicyOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QuerySyncingVsanObjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Yields a ManagedObjectReference, the same result type as the other typed _Task args here.
    /// </summary>
    public delegate void QueryVMotionCompatibilityEx_TaskCompletedEventHandler(object sender, QueryVMotionCompatibilityEx_TaskCompletedEventArgs e);

    public delegate void QueryVsanObjectUuidsByFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryVsanObjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryVsanStatisticsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RecommissionVsanNode_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigurationSatisfiableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureDomObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshStorageSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveDiskMapping_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveDisk_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveGuestAliasByCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveGuestAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RescanVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// The cluster and host variants each have their own args class, though both yield a
    /// ManagedObjectReference.
    /// </summary>
    public delegate void ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler(object sender, ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs e);

    public delegate void ResolveInstallationErrorsOnHost_TaskCompletedEventHandler(object sender, ResolveInstallationErrorsOnHost_TaskCompletedEventArgs e);

    /// <summary>
    /// e.Result is an array of UserSearchResult.
    /// </summary>
    public delegate void RetrieveUserGroupsCompletedEventHandler(object sender, RetrieveUserGroupsCompletedEventArgs e);

    public delegate void RunVsanPhysicalDiskDiagnosticsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SelectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SelectVnicForNicTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetManagedByVDCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetNFSUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void TurnDiskLocatorLedOff_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void TurnDiskLocatorLedOn_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UndeployVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UninstallIoFilter_TaskCompletedEventHandler(object sender, UninstallIoFilter_TaskCompletedEventArgs e);

    public delegate void UnmountDiskMapping_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnmountVffsVolumeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateIpConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateScsiLunDisplayNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateVRPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateVsan_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpgradeIoFilter_TaskCompletedEventHandler(object sender, UpgradeIoFilter_TaskCompletedEventArgs e);

    public delegate void UpgradeVsanObjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Whether the call succeeded can be told only from e.Error and e.Cancelled; the base args hold
    /// nothing else about the outcome.
    /// </summary>
    public delegate void ValidateCredentialsInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public partial class CheckCompatibility_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Keeps the call's Results array by reference; only element 0 is ever read.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The constructor is internal, so only code in this assembly builds these args. exception,
        /// cancelled and userState go to the base class, which backs Error, Cancelled and
        /// UserState.
        /// </summary>
        internal CheckCompatibility_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                // Throws before any indexing when the call failed or was cancelled, so results is
                // touched only after success.
                this.RaiseExceptionIfNecessary();
                // A reference cast: a null element yields null, and an element of another type
                // throws InvalidCastException.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class CheckMigrate_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckMigrate_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // No copy is made, so a later change to the caller's array shows through Result.
            this.results = results;
        }
        public ManagedObjectReference Result {
            // Result is recomputed on every read: the guard and the cast run again each time, and
            // nothing is cached.
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class CheckRelocate_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRelocate_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                // Handlers that want to avoid the throw should test Error and Cancelled themselves
                // before touching Result.
                this.RaiseExceptionIfNecessary();
                // results needs at least one element here; an empty array would raise
                // IndexOutOfRangeException.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class CreateCollectorForTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateCollectorForTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // A null results array is accepted; Result reaches the index only after the guard
            // passes.
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Example: with results = { r }, Error null and Cancelled false, Result returns r.
                // With the same array and Cancelled true, it throws before results[0] is read.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class CreateTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Unlike most neighbouring args, the value here is a TaskInfo object rather than a
        /// reference.
        /// </summary>
        public TaskInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast succeeds for a TaskInfo or for an instance of any class derived from
                // it.
                return ((TaskInfo)(this.results[0]));
            }
        }
    }

    public partial class CreateVRPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVRPCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A null element gives a null string rather than an exception.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class ExportSnapshotCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportSnapshotCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                // A failure is not consumed: reading Result twice after a failed call throws both
                // times, since Error stays set.
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class GetAllVRPIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllVRPIdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The array itself is returned, not a copy, so changing its items changes what
                // later reads of Result return.
                return ((string[])(this.results[0]));
            }
        }
    }

    public partial class GetRPSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRPSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ResourceConfigSpec Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the element as a ResourceConfigSpec, or null when element 0 is null.
                return ((ResourceConfigSpec)(this.results[0]));
            }
        }
    }

    public partial class GetVRPSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVRPSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The result type is VirtualResourcePoolSpec, distinct from the ResourceConfigSpec that
        /// GetRPSettingsCompletedEventArgs returns, so handlers for the two can't share a cast.
        /// </summary>
        public VirtualResourcePoolSpec Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((VirtualResourcePoolSpec)(this.results[0]));
            }
        }
    }

    public partial class GetVRPUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVRPUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public VirtualResourcePoolUsage Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The element is cast to VirtualResourcePoolUsage; any other type in element 0
                // throws InvalidCastException.
                return ((VirtualResourcePoolUsage)(this.results[0]));
            }
        }
    }

    public partial class GetVRPofVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Built in OnGetVRPofVMOperationCompleted, which passes the InvokeCompletedEventArgs
        /// values Results, Error, Cancelled and UserState straight through.
        /// </summary>
        internal GetVRPofVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The string that the call started by GetVRPofVMAsync returned, read only once the
                // guard confirms success.
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class InstallIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Same layout as its neighbours: a private array, an internal constructor and a guarded,
        /// typed getter.
        /// </summary>
        private object[] results;
        internal InstallIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class ListGuestAliasesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListGuestAliasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public GuestAliases[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An array cast: element 0 must itself be a GuestAliases[] or an array of a
                // derived element type, and an object[] of GuestAliases items would throw
                // InvalidCastException.
                return ((GuestAliases[])(this.results[0]));
            }
        }
    }

    public partial class ListGuestMappedAliasesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListGuestMappedAliasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public GuestMappedAliases[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same array rule applies: element 0 must be a GuestMappedAliases[] instance.
                return ((GuestMappedAliases[])(this.results[0]));
            }
        }
    }

    public partial class QueryDisksUsingFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDisksUsingFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public VirtualDiskId[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 must be a VirtualDiskId[] or null; a null element passes through as a
                // null Result.
                return ((VirtualDiskId[])(this.results[0]));
            }
        }
    }

    public partial class QueryIoFilterInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIoFilterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ClusterIoFilterInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the ClusterIoFilterInfo array as stored, with no copy.
                return ((ClusterIoFilterInfo[])(this.results[0]));
            }
        }
    }

    public partial class QueryIoFilterIssuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIoFilterIssuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public IoFilterQueryIssueResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A single IoFilterQueryIssueResult; an array in element 0 would fail this cast.
                return ((IoFilterQueryIssueResult)(this.results[0]));
            }
        }
    }

    public partial class QueryIpPoolsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIpPoolsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public IpPool[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The IpPool array is handed out as stored, and its items are never inspected
                // here.
                return ((IpPool[])(this.results[0]));
            }
        }
    }

    public partial class QueryVMotionCompatibilityEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Yields a ManagedObjectReference, like the other typed _Task args.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // The userState given here comes back as UserState even when the call failed, so a
            // handler can still match the response to its request.
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The guard runs first, so a failed cluster call never reaches the cast.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class ResolveInstallationErrorsOnHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveInstallationErrorsOnHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                // Shares the ManagedObjectReference result type with the cluster variant; only the
                // delegate and class differ.
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class RetrieveUserGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveUserGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public UserSearchResult[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 must be a UserSearchResult[]; a null element passes through as null.
                return ((UserSearchResult[])(this.results[0]));
            }
        }
    }

    public partial class UninstallIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UninstallIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                // The guard checks Cancelled too, so a cancelled uninstall call never yields a
                // reference.
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }

    public partial class UpgradeIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                // As with the install and uninstall args, the result is a ManagedObjectReference
                // cast from element 0.
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
}
