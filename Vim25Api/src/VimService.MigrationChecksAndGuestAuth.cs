/*
 * Client-side SOAP calls on VimService that check whether virtual machines can be migrated or
 * relocated, and that add, remove, list and validate guest aliases and credentials. Each call is
 * sent as a document/literal, wrapped message in the urn:vim25 namespace. A synchronous method
 * packs its arguments into an object array in signature order and passes its own name to Invoke,
 * which the protocol base uses to find that method's SOAP metadata. The Begin/End pairs and the
 * Async overloads pass the same name, so they reuse that metadata. Async overloads cache a
 * SendOrPostCallback per operation, start InvokeAsync, and the matching On…Completed handler
 * raises the operation's Completed event.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    public partial class VimService : Microsoft.Web.Services3.WebServicesClientProtocol {
        /// <summary>
        /// Event-based start of ExportSnapshot; userState comes back unchanged in the completed
        /// event args, so callers can tell overlapping calls apart.
        /// </summary>
        public void ExportSnapshotAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExportSnapshotOperationCompleted == null)) {
                // The delegate is built on the first call and kept in the field, so every later
                // call reuses the same callback instead of allocating a new one.
                this.ExportSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportSnapshotOperationCompleted);
            }
            // InvokeAsync returns at once; the callback is posted through the synchronization
            // context captured when the call starts, so a UI caller gets the event on its own
            // thread.
            this.InvokeAsync("ExportSnapshot", new object[] {
                        _this}, this.ExportSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the boxed InvokeCompletedEventArgs from InvokeAsync and converts it into the
        /// operation's own event-args type.
        /// </summary>
        private void OnExportSnapshotOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, so callers that need
            // the result must attach a handler before starting the call.
            if ((this.ExportSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                // Results, Error, Cancelled and UserState are copied straight across; no checking
                // happens here.
                this.ExportSnapshotCompleted(this, new ExportSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first attribute argument is the SOAPAction header value, and both the request and
        /// the response wrappers use the urn:vim25 namespace; changing either alters the wire
        /// format the server sees.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Argument order must match the parameter order of this method, because Invoke pairs
            // array entries with the method's parameters by position when it serializes them.
            object[] results = this.Invoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType});
            // Invoke returns the return value first, followed by any out parameters; there are
            // none here, so the array holds one entry, read from the returnval element.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Starts the same SOAP exchange without blocking; the AsyncCallback fires when the
        /// exchange finishes, and asyncState is kept on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginCheckCompatibility_Task; EndInvoke blocks until
        /// completion and rethrows any fault or transport error from the call.
        /// </summary>
        public ManagedObjectReference EndCheckCompatibility_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState, so these calls share one identity for cancellation and
        /// cannot be told apart in the completed event.
        /// </summary>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            this.CheckCompatibility_TaskAsync(_this, vm, host, pool, testType, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern as the other Async overloads, backed by its own field so
        /// events for different operations never mix.
        /// </summary>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            if ((this.CheckCompatibility_TaskOperationCompleted == null)) {
                this.CheckCompatibility_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompatibility_TaskOperationCompleted);
            }
            // The five arguments travel in the same order as in the synchronous method, so both
            // paths produce an identical request body.
            this.InvokeAsync("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckCompatibility_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results in CheckCompatibility_TaskCompletedEventArgs, which gives handlers
        /// typed access to the first result entry.
        /// </summary>
        private void OnCheckCompatibility_TaskOperationCompleted(object arg) {
            if ((this.CheckCompatibility_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.CheckCompatibility_TaskCompleted(this, new CheckCompatibility_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both arrays carry XmlElement attributes, so each entry becomes its own repeated vm or
        /// host element with no wrapping element; an empty array adds none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // For example, two virtual machines and one host are serialized as two vm elements
            // followed by one host element, in the order the parameters are declared.
            object[] results = this.Invoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host});
            // The ManagedObjectReference is taken from the response as deserialized; a null value
            // passes through the cast unchanged.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// The arrays are captured by reference in the argument array, so changing them before the
        /// request is serialized could change what is sent.
        /// </summary>
        public System.IAsyncResult BeginQueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Same contract as the other End methods: pair it with its own Begin call, and expect any
        /// server fault to surface here rather than in Begin.
        /// </summary>
        public ManagedObjectReference EndQueryVMotionCompatibilityEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Null-userState convenience overload; it delegates so the callback setup happens in a
        /// single place.
        /// </summary>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host) {
            this.QueryVMotionCompatibilityEx_TaskAsync(_this, vm, host, null);
        }
        
        /// <summary>
        /// Shares the vm and host array serialization with the synchronous method, since
        /// InvokeAsync looks up the same method metadata by name.
        /// </summary>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, object userState) {
            if ((this.QueryVMotionCompatibilityEx_TaskOperationCompleted == null)) {
                this.QueryVMotionCompatibilityEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityEx_TaskOperationCompleted);
            }
            this.InvokeAsync("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, this.QueryVMotionCompatibilityEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryVMotionCompatibilityEx_TaskCompleted with typed args; errors reach the
        /// handler through the Error property, not as a thrown exception.
        /// </summary>
        private void OnQueryVMotionCompatibilityEx_TaskOperationCompleted(object arg) {
            if ((this.QueryVMotionCompatibilityEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.QueryVMotionCompatibilityEx_TaskCompleted(this, new QueryVMotionCompatibilityEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// stateSpecified is marked XmlIgnore, so it is never sent as an element; under the
        /// XmlSerializer Specified convention it decides whether the state element is written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // stateSpecified stays in the argument array at its parameter position even though it
            // is not serialized, because the array must line up one to one with the parameters.
            object[] results = this.Invoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType});
            // Single return value, read from element zero as in the other task-style calls in this
            // class.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// When stateSpecified is false, the request carries no state element at all, whatever
        /// value state holds; this holds for the Begin path as well.
        /// </summary>
        public System.IAsyncResult BeginCheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, callback, asyncState);
        }
        
        /// <summary>
        /// Any serialization or server error from CheckMigrate_Task is raised here, on the thread
        /// that calls End.
        /// </summary>
        public ManagedObjectReference EndCheckMigrate_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards all seven operation arguments unchanged plus a null userState.
        /// </summary>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType) {
            this.CheckMigrate_TaskAsync(_this, vm, host, pool, state, stateSpecified, testType, null);
        }
        
        /// <summary>
        /// Callers must pass stateSpecified as true for the state value to reach the server; this
        /// overload passes both values through without checking them.
        /// </summary>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, object userState) {
            if ((this.CheckMigrate_TaskOperationCompleted == null)) {
                this.CheckMigrate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMigrate_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, this.CheckMigrate_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion into CheckMigrate_TaskCompletedEventArgs; nothing is raised when
        /// no handler is attached.
        /// </summary>
        private void OnCheckMigrate_TaskOperationCompleted(object arg) {
            if ((this.CheckMigrate_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.CheckMigrate_TaskCompleted(this, new CheckMigrate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// spec is serialized as a complex element by XmlSerializer, so any of its fields that are
        /// null or not marked as specified are left out of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Argument order is vm, spec, testType after the target reference, matching the method
            // signature that Invoke reflects on.
            object[] results = this.Invoke("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType});
            // The returned reference is cast directly; the response's returnval element holds it.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Asynchronous form of CheckRelocate_Task; spec is serialized only when the request is
        /// written, not when this method is called.
        /// </summary>
        public System.IAsyncResult BeginCheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the exchange is still running, then yields the returned reference or rethrows
        /// the failure.
        /// </summary>
        public ManagedObjectReference EndCheckRelocate_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType) {
            this.CheckRelocate_TaskAsync(_this, vm, spec, testType, null);
        }
        
        /// <summary>
        /// Shares the per-operation callback field pattern; the field is only null before the first
        /// call on this instance.
        /// </summary>
        public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, object userState) {
            if ((this.CheckRelocate_TaskOperationCompleted == null)) {
                this.CheckRelocate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRelocate_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, this.CheckRelocate_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the result in CheckRelocate_TaskCompletedEventArgs for the
        /// CheckRelocate_TaskCompleted event.
        /// </summary>
        private void OnCheckRelocate_TaskOperationCompleted(object arg) {
            if ((this.CheckRelocate_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.CheckRelocate_TaskCompleted(this, new CheckRelocate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute: the operation returns nothing, so the response body is only checked
        /// for faults.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
            // mapCert is a plain bool with no Specified companion, so a false value is still
            // written as an element; base64Cert is sent as the string given, with no encoding done
            // here.
            this.Invoke("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo});
        }
        
        /// <summary>
        /// Starts AddGuestAlias without blocking; the seven arguments are packed in the same order
        /// as in the synchronous method.
        /// </summary>
        public System.IAsyncResult BeginAddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but it still has to be called to finish the exchange and to see any
        /// fault the server returned.
        /// </summary>
        public void EndAddGuestAlias(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState overload; it delegates to the full overload so the callback is set up in
        /// one place.
        /// </summary>
        public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
            this.AddGuestAliasAsync(_this, vm, auth, username, mapCert, base64Cert, aliasInfo, null);
        }
        
        /// <summary>
        /// The credentials in auth are held in the argument array until the request is serialized
        /// on the async path.
        /// </summary>
        public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, object userState) {
            if ((this.AddGuestAliasOperationCompleted == null)) {
                this.AddGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGuestAliasOperationCompleted);
            }
            this.InvokeAsync("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo}, this.AddGuestAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operations have no result, so the plain AsyncCompletedEventArgs carries only the
        /// error, the cancellation flag and the user state.
        /// </summary>
        private void OnAddGuestAliasOperationCompleted(object arg) {
            if ((this.AddGuestAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                // invokeArgs.Results is not used because no return value is expected.
                this.AddGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes both a certificate string and a subject, unlike RemoveGuestAliasByCert, which
        /// sends only the certificate.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
            // The six arguments are serialized in declaration order; a null username, certificate
            // or subject is left out of the request by XmlSerializer.
            this.Invoke("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject});
        }
        
        /// <summary>
        /// Begin form of RemoveGuestAlias; its argument order must stay in step with the
        /// synchronous method above.
        /// </summary>
        public System.IAsyncResult BeginRemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the exchange and rethrows any error; there is no value to return.
        /// </summary>
        public void EndRemoveGuestAlias(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
            this.RemoveGuestAliasAsync(_this, vm, auth, username, base64Cert, subject, null);
        }
        
        /// <summary>
        /// Same lazy callback setup, using the RemoveGuestAlias-specific field and handler.
        /// </summary>
        public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, object userState) {
            if ((this.RemoveGuestAliasOperationCompleted == null)) {
                this.RemoveGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasOperationCompleted);
            }
            this.InvokeAsync("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject}, this.RemoveGuestAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveGuestAliasCompleted with error and cancellation details only.
        /// </summary>
        private void OnRemoveGuestAliasOperationCompleted(object arg) {
            if ((this.RemoveGuestAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.RemoveGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Identifies the aliases to remove by username and certificate alone, with five request
        /// arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
            // The request carries the target reference, the virtual machine, the credentials, the
            // username and the certificate string, in that order.
            this.Invoke("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert});
        }
        
        /// <summary>
        /// Asynchronous start of RemoveGuestAliasByCert with a caller-supplied callback and state.
        /// </summary>
        public System.IAsyncResult BeginRemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes RemoveGuestAliasByCert; a server-side failure surfaces here as an exception.
        /// </summary>
        public void EndRemoveGuestAliasByCert(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
            this.RemoveGuestAliasByCertAsync(_this, vm, auth, username, base64Cert, null);
        }
        
        /// <summary>
        /// Event-based form; results are reported through RemoveGuestAliasByCertCompleted.
        /// </summary>
        public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, object userState) {
            if ((this.RemoveGuestAliasByCertOperationCompleted == null)) {
                this.RemoveGuestAliasByCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasByCertOperationCompleted);
            }
            this.InvokeAsync("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert}, this.RemoveGuestAliasByCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the completion event with AsyncCompletedEventArgs because the operation has no
        /// result.
        /// </summary>
        private void OnRemoveGuestAliasByCertOperationCompleted(object arg) {
            if ((this.RemoveGuestAliasByCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.RemoveGuestAliasByCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an array read from repeated returnval elements, one element per entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestAliases[] ListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
            // username is the only selector beyond the virtual machine and the credentials.
            object[] results = this.Invoke("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username});
            // The cast is the only processing; a null deserialized value comes back as null, so
            // callers should check before iterating.
            return ((GuestAliases[])(results[0]));
        }

        /// <summary>
        /// Begin form of ListGuestAliases; the array result is only available from
        /// EndListGuestAliases.
        /// </summary>
        public System.IAsyncResult BeginListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same first result entry as the synchronous call, after EndInvoke has rethrown
        /// any error.
        /// </summary>
        public GuestAliases[] EndListGuestAliases(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestAliases[])(results[0]));
        }

        public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
            this.ListGuestAliasesAsync(_this, vm, auth, username, null);
        }
        
        /// <summary>
        /// Completion is delivered through ListGuestAliasesCompleted with typed access to the
        /// returned array.
        /// </summary>
        public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, object userState) {
            if ((this.ListGuestAliasesOperationCompleted == null)) {
                this.ListGuestAliasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGuestAliasesOperationCompleted);
            }
            this.InvokeAsync("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username}, this.ListGuestAliasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the array result in ListGuestAliasesCompletedEventArgs.
        /// </summary>
        private void OnListGuestAliasesOperationCompleted(object arg) {
            if ((this.ListGuestAliasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.ListGuestAliasesCompleted(this, new ListGuestAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the virtual machine and the credentials, with no username filter, and returns
        /// an array of GuestMappedAliases.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestMappedAliases[] ListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Three request arguments, in the same order as the signature.
            object[] results = this.Invoke("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth});
            // The array is passed back as deserialized, including a null one, with no copy or
            // check.
            return ((GuestMappedAliases[])(results[0]));
        }

        /// <summary>
        /// Begin form of ListGuestMappedAliases; pair it with EndListGuestMappedAliases.
        /// </summary>
        public System.IAsyncResult BeginListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call completes, then casts the first result entry to the array type.
        /// </summary>
        public GuestMappedAliases[] EndListGuestMappedAliases(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestMappedAliases[])(results[0]));
        }

        public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            this.ListGuestMappedAliasesAsync(_this, vm, auth, null);
        }
        
        /// <summary>
        /// Typed results arrive in ListGuestMappedAliasesCompleted once the exchange finishes.
        /// </summary>
        public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            if ((this.ListGuestMappedAliasesOperationCompleted == null)) {
                this.ListGuestMappedAliasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGuestMappedAliasesOperationCompleted);
            }
            this.InvokeAsync("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth}, this.ListGuestMappedAliasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion into ListGuestMappedAliasesCompletedEventArgs.
        /// </summary>
        private void OnListGuestMappedAliasesOperationCompleted(object arg) {
            if ((this.ListGuestMappedAliasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.ListGuestMappedAliasesCompleted(this, new ListGuestMappedAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A void call whose outcome is carried only by whether it throws: success returns
        /// normally, and rejected credentials come back as a SOAP fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Sends the virtual machine and the credentials; the response body is not read for a
            // value.
            this.Invoke("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth});
        }
        
        /// <summary>
        /// Asynchronous form; the outcome of the check is only visible when
        /// EndValidateCredentialsInGuest is called.
        /// </summary>
        public System.IAsyncResult BeginValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the fault if the server rejected the call; returning normally means the call
        /// succeeded.
        /// </summary>
        public void EndValidateCredentialsInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            this.ValidateCredentialsInGuestAsync(_this, vm, auth, null);
        }
        
        /// <summary>
        /// Event-based form; a handler must inspect Error, because no return value signals success.
        /// </summary>
        public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            if ((this.ValidateCredentialsInGuestOperationCompleted == null)) {
                this.ValidateCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCredentialsInGuestOperationCompleted);
            }
            this.InvokeAsync("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, this.ValidateCredentialsInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ValidateCredentialsInGuestCompleted with the error, if any, as the only outcome
        /// data.
        /// </summary>
        private void OnValidateCredentialsInGuestOperationCompleted(object arg) {
            if ((this.ValidateCredentialsInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg);
                this.ValidateCredentialsInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// sessionIDSpecified is XmlIgnore, so it only controls whether the sessionID element is
        /// written; it is never sent itself.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestAuthentication AcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sessionIDSpecified) {
            // For example, sessionID 42 with sessionIDSpecified false produces a request with no
            // sessionID element, so the 42 never reaches the server.
            object[] results = this.Invoke("AcquireCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        requestedAuth,
                        sessionID,
                        sessionIDSpecified});
            // The returned GuestAuthentication is the deserialized response object, passed back
            // through a direct cast.
            return ((GuestAuthentication)(results[0]));
        }

        /// <summary>
        /// Begin form of AcquireCredentialsInGuest; the sessionIDSpecified rule applies on this
        /// path as well.
        /// </summary>
        public System.IAsyncResult BeginAcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        requestedAuth,
                        sessionID,
                        sessionIDSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the credentials produced by the call, or rethrows the failure raised during the
        /// exchange.
        /// </summary>
        public GuestAuthentication EndAcquireCredentialsInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestAuthentication)(results[0]));
        }
    }
}
