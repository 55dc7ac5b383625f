namespace Vim25Api {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using Microsoft.Web.Services3;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    public partial class VimService : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter, object userState) {
            if ((this.CreateCollectorForTasksOperationCompleted == null)) {
                this.CreateCollectorForTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForTasksOperationCompleted);
            }
            this.InvokeAsync("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, this.CreateCollectorForTasksOperationCompleted, userState);
        }
        
        private void OnCreateCollectorForTasksOperationCompleted(object arg) {
            if ((this.CreateCollectorForTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateCollectorForTasksCompleted(this, new CreateCollectorForTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo CreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            object[] results = this.Invoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId});
            return ((TaskInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, callback, asyncState);
        }
        
        public TaskInfo EndCreateTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo)(results[0]));
        }
        
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            this.CreateTaskAsync(_this, obj, taskTypeId, initiatedBy, cancelable, parentTaskKey, activationId, null);
        }
        
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, object userState) {
            if ((this.CreateTaskOperationCompleted == null)) {
                this.CreateTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTaskOperationCompleted);
            }
            this.InvokeAsync("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, this.CreateTaskOperationCompleted, userState);
        }
        
        private void OnCreateTaskOperationCompleted(object arg) {
            if ((this.CreateTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateTaskCompleted(this, new CreateTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSearchResult[] RetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            object[] results = this.Invoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups});
            return ((UserSearchResult[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, callback, asyncState);
        }
        
        public UserSearchResult[] EndRetrieveUserGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSearchResult[])(results[0]));
        }
        
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            this.RetrieveUserGroupsAsync(_this, domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups, null);
        }
        
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, object userState) {
            if ((this.RetrieveUserGroupsOperationCompleted == null)) {
                this.RetrieveUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveUserGroupsOperationCompleted);
            }
            this.InvokeAsync("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, this.RetrieveUserGroupsOperationCompleted, userState);
        }
        
        private void OnRetrieveUserGroupsOperationCompleted(object arg) {
            if ((this.RetrieveUserGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveUserGroupsCompleted(this, new RetrieveUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateVRP(ManagedObjectReference _this, VirtualResourcePoolSpec spec) {
            object[] results = this.Invoke("CreateVRP", new object[] {
                        _this,
                        spec});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateVRP(ManagedObjectReference _this, VirtualResourcePoolSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateVRP", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public string EndCreateVRP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void CreateVRPAsync(ManagedObjectReference _this, VirtualResourcePoolSpec spec) {
            this.CreateVRPAsync(_this, spec, null);
        }
        
        public void CreateVRPAsync(ManagedObjectReference _this, VirtualResourcePoolSpec spec, object userState) {
            if ((this.CreateVRPOperationCompleted == null)) {
                this.CreateVRPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVRPOperationCompleted);
            }
            this.InvokeAsync("CreateVRP", new object[] {
                        _this,
                        spec}, this.CreateVRPOperationCompleted, userState);
        }
        
        private void OnCreateVRPOperationCompleted(object arg) {
            if ((this.CreateVRPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateVRPCompleted(this, new CreateVRPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVRP(ManagedObjectReference _this, VRPEditSpec spec) {
            this.Invoke("UpdateVRP", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginUpdateVRP(ManagedObjectReference _this, VRPEditSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVRP", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndUpdateVRP(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateVRPAsync(ManagedObjectReference _this, VRPEditSpec spec) {
            this.UpdateVRPAsync(_this, spec, null);
        }
        
        public void UpdateVRPAsync(ManagedObjectReference _this, VRPEditSpec spec, object userState) {
            if ((this.UpdateVRPOperationCompleted == null)) {
                this.UpdateVRPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVRPOperationCompleted);
            }
            this.InvokeAsync("UpdateVRP", new object[] {
                        _this,
                        spec}, this.UpdateVRPOperationCompleted, userState);
        }
        
        private void OnUpdateVRPOperationCompleted(object arg) {
            if ((this.UpdateVRPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVRPCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteVRP(ManagedObjectReference _this, string vrpId) {
            this.Invoke("DeleteVRP", new object[] {
                        _this,
                        vrpId});
        }
        
        public System.IAsyncResult BeginDeleteVRP(ManagedObjectReference _this, string vrpId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteVRP", new object[] {
                        _this,
                        vrpId}, callback, asyncState);
        }
        
        public void EndDeleteVRP(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteVRPAsync(ManagedObjectReference _this, string vrpId) {
            this.DeleteVRPAsync(_this, vrpId, null);
        }
        
        public void DeleteVRPAsync(ManagedObjectReference _this, string vrpId, object userState) {
            if ((this.DeleteVRPOperationCompleted == null)) {
                this.DeleteVRPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVRPOperationCompleted);
            }
            this.InvokeAsync("DeleteVRP", new object[] {
                        _this,
                        vrpId}, this.DeleteVRPOperationCompleted, userState);
        }
        
        private void OnDeleteVRPOperationCompleted(object arg) {
            if ((this.DeleteVRPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteVRPCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeployVM(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster) {
            this.Invoke("DeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster});
        }
        
        public System.IAsyncResult BeginDeployVM(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster}, callback, asyncState);
        }
        
        public void EndDeployVM(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeployVMAsync(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster) {
            this.DeployVMAsync(_this, vrpId, vm, cluster, null);
        }
        
        public void DeployVMAsync(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster, object userState) {
            if ((this.DeployVMOperationCompleted == null)) {
                this.DeployVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeployVMOperationCompleted);
            }
            this.InvokeAsync("DeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster}, this.DeployVMOperationCompleted, userState);
        }
        
        private void OnDeployVMOperationCompleted(object arg) {
            if ((this.DeployVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeployVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UndeployVM(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster) {
            this.Invoke("UndeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster});
        }
        
        public System.IAsyncResult BeginUndeployVM(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UndeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster}, callback, asyncState);
        }
        
        public void EndUndeployVM(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UndeployVMAsync(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster) {
            this.UndeployVMAsync(_this, vrpId, vm, cluster, null);
        }
        
        public void UndeployVMAsync(ManagedObjectReference _this, string vrpId, ManagedObjectReference vm, ManagedObjectReference cluster, object userState) {
            if ((this.UndeployVMOperationCompleted == null)) {
                this.UndeployVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUndeployVMOperationCompleted);
            }
            this.InvokeAsync("UndeployVM", new object[] {
                        _this,
                        vrpId,
                        vm,
                        cluster}, this.UndeployVMOperationCompleted, userState);
        }
        
        private void OnUndeployVMOperationCompleted(object arg) {
            if ((this.UndeployVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UndeployVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetManagedByVDC(ManagedObjectReference _this, ManagedObjectReference cluster, bool status) {
            this.Invoke("SetManagedByVDC", new object[] {
                        _this,
                        cluster,
                        status});
        }
        
        public System.IAsyncResult BeginSetManagedByVDC(ManagedObjectReference _this, ManagedObjectReference cluster, bool status, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetManagedByVDC", new object[] {
                        _this,
                        cluster,
                        status}, callback, asyncState);
        }
        
        public void EndSetManagedByVDC(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetManagedByVDCAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool status) {
            this.SetManagedByVDCAsync(_this, cluster, status, null);
        }
        
        public void SetManagedByVDCAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool status, object userState) {
            if ((this.SetManagedByVDCOperationCompleted == null)) {
                this.SetManagedByVDCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetManagedByVDCOperationCompleted);
            }
            this.InvokeAsync("SetManagedByVDC", new object[] {
                        _this,
                        cluster,
                        status}, this.SetManagedByVDCOperationCompleted, userState);
        }
        
        private void OnSetManagedByVDCOperationCompleted(object arg) {
            if ((this.SetManagedByVDCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetManagedByVDCCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] GetAllVRPIds(ManagedObjectReference _this) {
            object[] results = this.Invoke("GetAllVRPIds", new object[] {
                        _this});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllVRPIds(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllVRPIds", new object[] {
                        _this}, callback, asyncState);
        }
        
        public string[] EndGetAllVRPIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetAllVRPIdsAsync(ManagedObjectReference _this) {
            this.GetAllVRPIdsAsync(_this, null);
        }
        
        public void GetAllVRPIdsAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetAllVRPIdsOperationCompleted == null)) {
                this.GetAllVRPIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllVRPIdsOperationCompleted);
            }
            this.InvokeAsync("GetAllVRPIds", new object[] {
                        _this}, this.GetAllVRPIdsOperationCompleted, userState);
        }
        
        private void OnGetAllVRPIdsOperationCompleted(object arg) {
            if ((this.GetAllVRPIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllVRPIdsCompleted(this, new GetAllVRPIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ResourceConfigSpec GetRPSettings(ManagedObjectReference _this, ManagedObjectReference resourcePool) {
            object[] results = this.Invoke("GetRPSettings", new object[] {
                        _this,
                        resourcePool});
            return ((ResourceConfigSpec)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRPSettings(ManagedObjectReference _this, ManagedObjectReference resourcePool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRPSettings", new object[] {
                        _this,
                        resourcePool}, callback, asyncState);
        }
        
        public ResourceConfigSpec EndGetRPSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceConfigSpec)(results[0]));
        }
        
        public void GetRPSettingsAsync(ManagedObjectReference _this, ManagedObjectReference resourcePool) {
            this.GetRPSettingsAsync(_this, resourcePool, null);
        }
        
        public void GetRPSettingsAsync(ManagedObjectReference _this, ManagedObjectReference resourcePool, object userState) {
            if ((this.GetRPSettingsOperationCompleted == null)) {
                this.GetRPSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRPSettingsOperationCompleted);
            }
            this.InvokeAsync("GetRPSettings", new object[] {
                        _this,
                        resourcePool}, this.GetRPSettingsOperationCompleted, userState);
        }
        
        private void OnGetRPSettingsOperationCompleted(object arg) {
            if ((this.GetRPSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRPSettingsCompleted(this, new GetRPSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualResourcePoolSpec GetVRPSettings(ManagedObjectReference _this, string vrpId) {
            object[] results = this.Invoke("GetVRPSettings", new object[] {
                        _this,
                        vrpId});
            return ((VirtualResourcePoolSpec)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVRPSettings(ManagedObjectReference _this, string vrpId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVRPSettings", new object[] {
                        _this,
                        vrpId}, callback, asyncState);
        }
        
        public VirtualResourcePoolSpec EndGetVRPSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualResourcePoolSpec)(results[0]));
        }
        
        public void GetVRPSettingsAsync(ManagedObjectReference _this, string vrpId) {
            this.GetVRPSettingsAsync(_this, vrpId, null);
        }
        
        public void GetVRPSettingsAsync(ManagedObjectReference _this, string vrpId, object userState) {
            if ((this.GetVRPSettingsOperationCompleted == null)) {
                this.GetVRPSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVRPSettingsOperationCompleted);
            }
            this.InvokeAsync("GetVRPSettings", new object[] {
                        _this,
                        vrpId}, this.GetVRPSettingsOperationCompleted, userState);
        }
        
        private void OnGetVRPSettingsOperationCompleted(object arg) {
            if ((this.GetVRPSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVRPSettingsCompleted(this, new GetVRPSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualResourcePoolUsage GetVRPUsage(ManagedObjectReference _this, string vrpId) {
            object[] results = this.Invoke("GetVRPUsage", new object[] {
                        _this,
                        vrpId});
            return ((VirtualResourcePoolUsage)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVRPUsage(ManagedObjectReference _this, string vrpId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVRPUsage", new object[] {
                        _this,
                        vrpId}, callback, asyncState);
        }
        
        public VirtualResourcePoolUsage EndGetVRPUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualResourcePoolUsage)(results[0]));
        }
        
        public void GetVRPUsageAsync(ManagedObjectReference _this, string vrpId) {
            this.GetVRPUsageAsync(_this, vrpId, null);
        }
        
        public void GetVRPUsageAsync(ManagedObjectReference _this, string vrpId, object userState) {
            if ((this.GetVRPUsageOperationCompleted == null)) {
                this.GetVRPUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVRPUsageOperationCompleted);
            }
            this.InvokeAsync("GetVRPUsage", new object[] {
                        _this,
                        vrpId}, this.GetVRPUsageOperationCompleted, userState);
        }
        
        private void OnGetVRPUsageOperationCompleted(object arg) {
            if ((this.GetVRPUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVRPUsageCompleted(this, new GetVRPUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GetVRPofVM(ManagedObjectReference _this, ManagedObjectReference vm) {
            object[] results = this.Invoke("GetVRPofVM", new object[] {
                        _this,
                        vm});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVRPofVM(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVRPofVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        public string EndGetVRPofVM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetVRPofVMAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.GetVRPofVMAsync(_this, vm, null);
        }
    }
}
