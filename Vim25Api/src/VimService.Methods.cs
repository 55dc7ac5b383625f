/*
 * Exposes server operations as SOAP document/literal calls in namespace urn:vim25. Each
 * synchronous method puts its arguments into an object array in parameter order, passes that array
 * to Invoke under the operation name, and casts element 0 of the reply to its declared return
 * type. Every call names its target through a ManagedObjectReference _this, and the ServiceContent
 * from RetrieveServiceContent carries values of that type. A RetrieveResult's token is the string
 * that ContinueRetrievePropertiesEx takes. GetVRPofVMAsync instead returns at once and reports
 * through a callback that raises GetVRPofVMCompleted.
 */
namespace Vim25Api {

    public partial class VimService {

        /// <remarks/>
        public VimService() {
            // Only a default: Invoke sends to whatever Url holds at call time, so assign the
            // server's endpoint before the first call.
            this.Url = "https://localhost/sdk/vimService";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            // Arguments go in declaration order because the wrapped binding matches array entries
            // to the method's parameters by position.
            object[] results = this.Invoke("RetrieveServiceContent", new object[] {
                        _this});
            // results[0] holds the deserialized returnval element; later entries would carry out
            // parameters, and this method has none.
            return ((ServiceContent)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale) {
            object[] results = this.Invoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale});
            return ((UserSession)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout(ManagedObjectReference _this) {
            // There is no return attribute and the signature is void, so the reply array is
            // dropped; a SOAP fault still surfaces as an exception from Invoke.
            this.Invoke("Logout", new object[] {
                        _this});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult RetrievePropertiesEx(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet, RetrieveOptions options) {
            // Each PropertyFilterSpec is sent as its own specSet element with no wrapper, as the
            // XmlElement attribute on the parameter directs.
            object[] results = this.Invoke("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options});
            return ((RetrieveResult)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult ContinueRetrievePropertiesEx(ManagedObjectReference _this, string token) {
            object[] results = this.Invoke("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token});
            return ((RetrieveResult)(results[0]));
        }

        /// <remarks/>
        public void GetVRPofVMAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            if ((this.GetVRPofVMOperationCompleted == null)) {
                // The callback is created on first use and reused by later async calls.
                this.GetVRPofVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVRPofVMOperationCompleted);
            }
            // InvokeAsync returns before the reply arrives; userState comes back unchanged in the
            // completion args.
            this.InvokeAsync("GetVRPofVM", new object[] {
                        _this,
                        vm}, this.GetVRPofVMOperationCompleted, userState);
        }

        private void OnGetVRPofVMOperationCompleted(object arg) {
            // With no handler attached, the outcome, including any error, is discarded.
            if ((this.GetVRPofVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results passes through unchanged; reading Result on the new args rethrows Error
                // or reports cancellation instead of returning results[0].
                this.GetVRPofVMCompleted(this, new GetVRPofVMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
