namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Xml;
    using Microsoft.Web.Services3;

    public partial class VimService : Microsoft.Web.Services3.WebServicesClientProtocol {

        public System.IAsyncResult BeginHttpNfcLeaseComplete(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseComplete", new object[] {
                        _this}, callback, asyncState);
        }

        public void EndHttpNfcLeaseComplete(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this) {
            this.HttpNfcLeaseCompleteAsync(_this, null);
        }

        public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this, object userState) {
            if ((this.HttpNfcLeaseCompleteOperationCompleted == null)) {
                this.HttpNfcLeaseCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseCompleteOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseComplete", new object[] {
                        _this}, this.HttpNfcLeaseCompleteOperationCompleted, userState);
        }

        private void OnHttpNfcLeaseCompleteOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault) {
            this.Invoke("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault});
        }

        public System.IAsyncResult BeginHttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault}, callback, asyncState);
        }

        public void EndHttpNfcLeaseAbort(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault) {
            this.HttpNfcLeaseAbortAsync(_this, fault, null);
        }

        public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault, object userState) {
            if ((this.HttpNfcLeaseAbortOperationCompleted == null)) {
                this.HttpNfcLeaseAbortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseAbortOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault}, this.HttpNfcLeaseAbortOperationCompleted, userState);
        }

        private void OnHttpNfcLeaseAbortOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseAbortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseAbortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseProgress(ManagedObjectReference _this, int percent) {
            this.Invoke("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent});
        }

        public System.IAsyncResult BeginHttpNfcLeaseProgress(ManagedObjectReference _this, int percent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent}, callback, asyncState);
        }

        public void EndHttpNfcLeaseProgress(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent) {
            this.HttpNfcLeaseProgressAsync(_this, percent, null);
        }

        public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent, object userState) {
            if ((this.HttpNfcLeaseProgressOperationCompleted == null)) {
                this.HttpNfcLeaseProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseProgressOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent}, this.HttpNfcLeaseProgressOperationCompleted, userState);
        }

        private void OnHttpNfcLeaseProgressOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
            object[] results = this.Invoke("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginInstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes}, callback, asyncState);
        }

        public ManagedObjectReference EndInstallIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
            this.InstallIoFilter_TaskAsync(_this, vibUrl, compRes, null);
        }

        public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, object userState) {
            if ((this.InstallIoFilter_TaskOperationCompleted == null)) {
                this.InstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes}, this.InstallIoFilter_TaskOperationCompleted, userState);
        }

        private void OnInstallIoFilter_TaskOperationCompleted(object arg) {
            if ((this.InstallIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallIoFilter_TaskCompleted(this, new InstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            object[] results = this.Invoke("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginUninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }

        public ManagedObjectReference EndUninstallIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.UninstallIoFilter_TaskAsync(_this, filterId, compRes, null);
        }

        public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.UninstallIoFilter_TaskOperationCompleted == null)) {
                this.UninstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes}, this.UninstallIoFilter_TaskOperationCompleted, userState);
        }

        private void OnUninstallIoFilter_TaskOperationCompleted(object arg) {
            if ((this.UninstallIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UninstallIoFilter_TaskCompleted(this, new UninstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
            object[] results = this.Invoke("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginUpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl}, callback, asyncState);
        }

        public ManagedObjectReference EndUpgradeIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
            this.UpgradeIoFilter_TaskAsync(_this, filterId, compRes, vibUrl, null);
        }

        public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, object userState) {
            if ((this.UpgradeIoFilter_TaskOperationCompleted == null)) {
                this.UpgradeIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl}, this.UpgradeIoFilter_TaskOperationCompleted, userState);
        }

        private void OnUpgradeIoFilter_TaskOperationCompleted(object arg) {
            if ((this.UpgradeIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeIoFilter_TaskCompleted(this, new UpgradeIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IoFilterQueryIssueResult QueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            object[] results = this.Invoke("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes});
            return ((IoFilterQueryIssueResult)(results[0]));
        }

        public System.IAsyncResult BeginQueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }

        public IoFilterQueryIssueResult EndQueryIoFilterIssues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IoFilterQueryIssueResult)(results[0]));
        }

        public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.QueryIoFilterIssuesAsync(_this, filterId, compRes, null);
        }

        public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.QueryIoFilterIssuesOperationCompleted == null)) {
                this.QueryIoFilterIssuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterIssuesOperationCompleted);
            }
            this.InvokeAsync("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes}, this.QueryIoFilterIssuesOperationCompleted, userState);
        }

        private void OnQueryIoFilterIssuesOperationCompleted(object arg) {
            if ((this.QueryIoFilterIssuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIoFilterIssuesCompleted(this, new QueryIoFilterIssuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterIoFilterInfo[] QueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes) {
            object[] results = this.Invoke("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes});
            return ((ClusterIoFilterInfo[])(results[0]));
        }

        public System.IAsyncResult BeginQueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes}, callback, asyncState);
        }

        public ClusterIoFilterInfo[] EndQueryIoFilterInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterIoFilterInfo[])(results[0]));
        }

        public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes) {
            this.QueryIoFilterInfoAsync(_this, compRes, null);
        }

        public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes, object userState) {
            if ((this.QueryIoFilterInfoOperationCompleted == null)) {
                this.QueryIoFilterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterInfoOperationCompleted);
            }
            this.InvokeAsync("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes}, this.QueryIoFilterInfoOperationCompleted, userState);
        }

        private void OnQueryIoFilterInfoOperationCompleted(object arg) {
            if ((this.QueryIoFilterInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIoFilterInfoCompleted(this, new QueryIoFilterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
            object[] results = this.Invoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host}, callback, asyncState);
        }

        public ManagedObjectReference EndResolveInstallationErrorsOnHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
            this.ResolveInstallationErrorsOnHost_TaskAsync(_this, filterId, host, null);
        }

        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host, object userState) {
            if ((this.ResolveInstallationErrorsOnHost_TaskOperationCompleted == null)) {
                this.ResolveInstallationErrorsOnHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveInstallationErrorsOnHost_TaskOperationCompleted);
            }
            this.InvokeAsync("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host}, this.ResolveInstallationErrorsOnHost_TaskOperationCompleted, userState);
        }

        private void OnResolveInstallationErrorsOnHost_TaskOperationCompleted(object arg) {
            if ((this.ResolveInstallationErrorsOnHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResolveInstallationErrorsOnHost_TaskCompleted(this, new ResolveInstallationErrorsOnHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            object[] results = this.Invoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster}, callback, asyncState);
        }

        public ManagedObjectReference EndResolveInstallationErrorsOnCluster_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            this.ResolveInstallationErrorsOnCluster_TaskAsync(_this, filterId, cluster, null);
        }

        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, object userState) {
            if ((this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted == null)) {
                this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveInstallationErrorsOnCluster_TaskOperationCompleted);
            }
            this.InvokeAsync("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster}, this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted, userState);
        }

        private void OnResolveInstallationErrorsOnCluster_TaskOperationCompleted(object arg) {
            if ((this.ResolveInstallationErrorsOnCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResolveInstallationErrorsOnCluster_TaskCompleted(this, new ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualDiskId[] QueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            object[] results = this.Invoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes});
            return ((VirtualDiskId[])(results[0]));
        }

        public System.IAsyncResult BeginQueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }

        public VirtualDiskId[] EndQueryDisksUsingFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualDiskId[])(results[0]));
        }

        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.QueryDisksUsingFilterAsync(_this, filterId, compRes, null);
        }

        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.QueryDisksUsingFilterOperationCompleted == null)) {
                this.QueryDisksUsingFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDisksUsingFilterOperationCompleted);
            }
            this.InvokeAsync("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes}, this.QueryDisksUsingFilterOperationCompleted, userState);
        }

        private void OnQueryDisksUsingFilterOperationCompleted(object arg) {
            if ((this.QueryDisksUsingFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDisksUsingFilterCompleted(this, new QueryDisksUsingFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IpPool[] QueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc) {
            object[] results = this.Invoke("QueryIpPools", new object[] {
                        _this,
                        dc});
            return ((IpPool[])(results[0]));
        }

        public System.IAsyncResult BeginQueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIpPools", new object[] {
                        _this,
                        dc}, callback, asyncState);
        }

        public IpPool[] EndQueryIpPools(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IpPool[])(results[0]));
        }

        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc) {
            this.QueryIpPoolsAsync(_this, dc, null);
        }

        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc, object userState) {
            if ((this.QueryIpPoolsOperationCompleted == null)) {
                this.QueryIpPoolsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIpPoolsOperationCompleted);
            }
            this.InvokeAsync("QueryIpPools", new object[] {
                        _this,
                        dc}, this.QueryIpPoolsOperationCompleted, userState);
        }

        private void OnQueryIpPoolsOperationCompleted(object arg) {
            if ((this.QueryIpPoolsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIpPoolsCompleted(this, new QueryIpPoolsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int CreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            object[] results = this.Invoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool});
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginCreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, callback, asyncState);
        }

        public int EndCreateIpPool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
}
