namespace EvteTo.InternalDr55 {
    using System.Diagnostics;
    using System.Xml.Serialization;    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DrBinding", Namespace="urn:dr0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindRemoteSiteByUuidRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindRemoteSiteRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrLogoutRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RemoveRemoteSiteSessionIdRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetRemoteSiteSessionIdRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogoutRemoteSiteRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginRemoteSiteRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrLoginRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrieveContentRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DestroyPropertyCollectorRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreatePropertyCollectorRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelRetrievePropertiesExRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContinueRetrievePropertiesExRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrievePropertiesExRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WaitForUpdatesExRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelWaitForUpdatesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WaitForUpdatesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckForUpdatesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RetrievePropertiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateFilterRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DestroyPropertyFilterRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocalizableMessage[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sbyte[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(bool[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(short[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(int[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(long[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(double[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(string[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectReference[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicProperty[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodFault[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyFilterSpec[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertySpec[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SelectionSpec[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyFilterUpdate[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyChange[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ObjectUpdate[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ObjectContent[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MissingObject[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MissingProperty[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeyAnyValue[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrUserSession[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ObjectSpec[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicArray))]
    public class DrBinding : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DestroyPropertyFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrievePropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelWaitForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForUpdatesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContinueRetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelRetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreatePropertyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyPropertyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DrLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginRemoteSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutRemoteSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetRemoteSiteSessionIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRemoteSiteSessionIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback DrLogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindRemoteSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindRemoteSiteByUuidOperationCompleted;
        
        public DrBinding() {
        }
        
    public event DestroyPropertyFilterCompletedEventHandler DestroyPropertyFilterCompleted;
        
    public event CreateFilterCompletedEventHandler CreateFilterCompleted;
        
    public event RetrievePropertiesCompletedEventHandler RetrievePropertiesCompleted;
        
    public event CheckForUpdatesCompletedEventHandler CheckForUpdatesCompleted;
        
    public event WaitForUpdatesCompletedEventHandler WaitForUpdatesCompleted;
        
    public event CancelWaitForUpdatesCompletedEventHandler CancelWaitForUpdatesCompleted;
        
    public event WaitForUpdatesExCompletedEventHandler WaitForUpdatesExCompleted;
        
    public event RetrievePropertiesExCompletedEventHandler RetrievePropertiesExCompleted;
        
    public event ContinueRetrievePropertiesExCompletedEventHandler ContinueRetrievePropertiesExCompleted;
        
    public event CancelRetrievePropertiesExCompletedEventHandler CancelRetrievePropertiesExCompleted;
        
    public event CreatePropertyCollectorCompletedEventHandler CreatePropertyCollectorCompleted;
        
    public event DestroyPropertyCollectorCompletedEventHandler DestroyPropertyCollectorCompleted;
        
    public event RetrieveContentCompletedEventHandler RetrieveContentCompleted;
        
    public event DrLoginCompletedEventHandler DrLoginCompleted;
        
    public event LoginRemoteSiteCompletedEventHandler LoginRemoteSiteCompleted;
        
    public event LogoutRemoteSiteCompletedEventHandler LogoutRemoteSiteCompleted;
        
    public event SetRemoteSiteSessionIdCompletedEventHandler SetRemoteSiteSessionIdCompleted;
        
    public event RemoveRemoteSiteSessionIdCompletedEventHandler RemoveRemoteSiteSessionIdCompleted;
        
    public event DrLogoutCompletedEventHandler DrLogoutCompleted;
        
    public event FindRemoteSiteCompletedEventHandler FindRemoteSiteCompleted;
        
    public event FindRemoteSiteByUuidCompletedEventHandler FindRemoteSiteByUuidCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyPropertyFilter(ManagedObjectReference _this) {
            this.Invoke("DestroyPropertyFilter", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyPropertyFilter", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDestroyPropertyFilter(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this) {
            this.DestroyPropertyFilterAsync(_this, null);
        }
        
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyPropertyFilterOperationCompleted == null)) {
                this.DestroyPropertyFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyFilterOperationCompleted);
            }
            this.InvokeAsync("DestroyPropertyFilter", new object[] {
                        _this}, this.DestroyPropertyFilterOperationCompleted, userState);
        }
        
        private void OnDestroyPropertyFilterOperationCompleted(object arg) {
            if ((this.DestroyPropertyFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyPropertyFilterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            object[] results = this.Invoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            this.CreateFilterAsync(_this, spec, partialUpdates, null);
        }
        
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, object userState) {
            if ((this.CreateFilterOperationCompleted == null)) {
                this.CreateFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFilterOperationCompleted);
            }
            this.InvokeAsync("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, this.CreateFilterOperationCompleted, userState);
        }
        
        private void OnCreateFilterOperationCompleted(object arg) {
            if ((this.CreateFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFilterCompleted(this, new CreateFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet) {
            object[] results = this.Invoke("RetrieveProperties", new object[] {
                        _this,
                        specSet});
            return ((ObjectContent[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveProperties", new object[] {
                        _this,
                        specSet}, callback, asyncState);
        }
        
        public ObjectContent[] EndRetrieveProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ObjectContent[])(results[0]));
        }
        
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet) {
            this.RetrievePropertiesAsync(_this, specSet, null);
        }
        
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, object userState) {
            if ((this.RetrievePropertiesOperationCompleted == null)) {
                this.RetrievePropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesOperationCompleted);
            }
            this.InvokeAsync("RetrieveProperties", new object[] {
                        _this,
                        specSet}, this.RetrievePropertiesOperationCompleted, userState);
        }
        
        private void OnRetrievePropertiesOperationCompleted(object arg) {
            if ((this.RetrievePropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrievePropertiesCompleted(this, new RetrievePropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet CheckForUpdates(ManagedObjectReference _this, string version) {
            object[] results = this.Invoke("CheckForUpdates", new object[] {
                        _this,
                        version});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        public UpdateSet EndCheckForUpdates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version) {
            this.CheckForUpdatesAsync(_this, version, null);
        }
        
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.CheckForUpdatesOperationCompleted == null)) {
                this.CheckForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForUpdatesOperationCompleted);
            }
            this.InvokeAsync("CheckForUpdates", new object[] {
                        _this,
                        version}, this.CheckForUpdatesOperationCompleted, userState);
        }
        
        private void OnCheckForUpdatesOperationCompleted(object arg) {
            if ((this.CheckForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckForUpdatesCompleted(this, new CheckForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdates(ManagedObjectReference _this, string version) {
            object[] results = this.Invoke("WaitForUpdates", new object[] {
                        _this,
                        version});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        public UpdateSet EndWaitForUpdates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version) {
            this.WaitForUpdatesAsync(_this, version, null);
        }
        
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.WaitForUpdatesOperationCompleted == null)) {
                this.WaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesOperationCompleted);
            }
            this.InvokeAsync("WaitForUpdates", new object[] {
                        _this,
                        version}, this.WaitForUpdatesOperationCompleted, userState);
        }
        
        private void OnWaitForUpdatesOperationCompleted(object arg) {
            if ((this.WaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForUpdatesCompleted(this, new WaitForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelWaitForUpdates(ManagedObjectReference _this) {
            this.Invoke("CancelWaitForUpdates", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginCancelWaitForUpdates(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelWaitForUpdates", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndCancelWaitForUpdates(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this) {
            this.CancelWaitForUpdatesAsync(_this, null);
        }
        
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this, object userState) {
            if ((this.CancelWaitForUpdatesOperationCompleted == null)) {
                this.CancelWaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelWaitForUpdatesOperationCompleted);
            }
            this.InvokeAsync("CancelWaitForUpdates", new object[] {
                        _this}, this.CancelWaitForUpdatesOperationCompleted, userState);
        }
        
        private void OnCancelWaitForUpdatesOperationCompleted(object arg) {
            if ((this.CancelWaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelWaitForUpdatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options) {
            object[] results = this.Invoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options}, callback, asyncState);
        }
        
        public UpdateSet EndWaitForUpdatesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options) {
            this.WaitForUpdatesExAsync(_this, version, options, null);
        }
        
        public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options, object userState) {
            if ((this.WaitForUpdatesExOperationCompleted == null)) {
                this.WaitForUpdatesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesExOperationCompleted);
            }
            this.InvokeAsync("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options}, this.WaitForUpdatesExOperationCompleted, userState);
        }
        
        private void OnWaitForUpdatesExOperationCompleted(object arg) {
            if ((this.WaitForUpdatesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForUpdatesExCompleted(this, new WaitForUpdatesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult RetrievePropertiesEx(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet, RetrieveOptions options) {
            object[] results = this.Invoke("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options});
            return ((RetrieveResult)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrievePropertiesEx(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options}, callback, asyncState);
        }
        
        public RetrieveResult EndRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RetrieveResult)(results[0]));
        }
        
        public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options) {
            this.RetrievePropertiesExAsync(_this, specSet, options, null);
        }
        
        public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, object userState) {
            if ((this.RetrievePropertiesExOperationCompleted == null)) {
                this.RetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options}, this.RetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.RetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrievePropertiesExCompleted(this, new RetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult ContinueRetrievePropertiesEx(ManagedObjectReference _this, string token) {
            object[] results = this.Invoke("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token});
            return ((RetrieveResult)(results[0]));
        }
        
        public System.IAsyncResult BeginContinueRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token}, callback, asyncState);
        }
        
        public RetrieveResult EndContinueRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RetrieveResult)(results[0]));
        }
        
        public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
            this.ContinueRetrievePropertiesExAsync(_this, token, null);
        }
        
        public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
            if ((this.ContinueRetrievePropertiesExOperationCompleted == null)) {
                this.ContinueRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContinueRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token}, this.ContinueRetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnContinueRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.ContinueRetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContinueRetrievePropertiesExCompleted(this, new ContinueRetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelRetrievePropertiesEx(ManagedObjectReference _this, string token) {
            this.Invoke("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token});
        }
        
        public System.IAsyncResult BeginCancelRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token}, callback, asyncState);
        }
        
        public void EndCancelRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
            this.CancelRetrievePropertiesExAsync(_this, token, null);
        }
        
        public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
            if ((this.CancelRetrievePropertiesExOperationCompleted == null)) {
                this.CancelRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token}, this.CancelRetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnCancelRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.CancelRetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelRetrievePropertiesExCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreatePropertyCollector(ManagedObjectReference _this) {
            object[] results = this.Invoke("CreatePropertyCollector", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreatePropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePropertyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreatePropertyCollector(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreatePropertyCollectorAsync(ManagedObjectReference _this) {
            this.CreatePropertyCollectorAsync(_this, null);
        }
        
        public void CreatePropertyCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.CreatePropertyCollectorOperationCompleted == null)) {
                this.CreatePropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePropertyCollectorOperationCompleted);
            }
            this.InvokeAsync("CreatePropertyCollector", new object[] {
                        _this}, this.CreatePropertyCollectorOperationCompleted, userState);
        }
        
        private void OnCreatePropertyCollectorOperationCompleted(object arg) {
            if ((this.CreatePropertyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePropertyCollectorCompleted(this, new CreatePropertyCollectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyPropertyCollector(ManagedObjectReference _this) {
            this.Invoke("DestroyPropertyCollector", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyPropertyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDestroyPropertyCollector(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DestroyPropertyCollectorAsync(ManagedObjectReference _this) {
            this.DestroyPropertyCollectorAsync(_this, null);
        }
        
        public void DestroyPropertyCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyPropertyCollectorOperationCompleted == null)) {
                this.DestroyPropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyCollectorOperationCompleted);
            }
            this.InvokeAsync("DestroyPropertyCollector", new object[] {
                        _this}, this.DestroyPropertyCollectorOperationCompleted, userState);
        }
        
        private void OnDestroyPropertyCollectorOperationCompleted(object arg) {
            if ((this.DestroyPropertyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyPropertyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DrServiceInstanceContent RetrieveContent(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveContent", new object[] {
                        _this});
            return ((DrServiceInstanceContent)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveContent", new object[] {
                        _this}, callback, asyncState);
        }
        
        public DrServiceInstanceContent EndRetrieveContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DrServiceInstanceContent)(results[0]));
        }
        
        public void RetrieveContentAsync(ManagedObjectReference _this) {
            this.RetrieveContentAsync(_this, null);
        }
        
        public void RetrieveContentAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveContentOperationCompleted == null)) {
                this.RetrieveContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveContentOperationCompleted);
            }
            this.InvokeAsync("RetrieveContent", new object[] {
                        _this}, this.RetrieveContentOperationCompleted, userState);
        }
        
        private void OnRetrieveContentOperationCompleted(object arg) {
            if ((this.RetrieveContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveContentCompleted(this, new RetrieveContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DrUserSession DrLogin(ManagedObjectReference _this, string vcSessionId, string username, string locale) {
            object[] results = this.Invoke("DrLogin", new object[] {
                        _this,
                        vcSessionId,
                        username,
                        locale});
            return ((DrUserSession)(results[0]));
        }
        
        public System.IAsyncResult BeginDrLogin(ManagedObjectReference _this, string vcSessionId, string username, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DrLogin", new object[] {
                        _this,
                        vcSessionId,
                        username,
                        locale}, callback, asyncState);
        }
        
        public DrUserSession EndDrLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DrUserSession)(results[0]));
        }
        
        public void DrLoginAsync(ManagedObjectReference _this, string vcSessionId, string username, string locale) {
            this.DrLoginAsync(_this, vcSessionId, username, locale, null);
        }
        
        public void DrLoginAsync(ManagedObjectReference _this, string vcSessionId, string username, string locale, object userState) {
            if ((this.DrLoginOperationCompleted == null)) {
                this.DrLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDrLoginOperationCompleted);
            }
            this.InvokeAsync("DrLogin", new object[] {
                        _this,
                        vcSessionId,
                        username,
                        locale}, this.DrLoginOperationCompleted, userState);
        }
        
        private void OnDrLoginOperationCompleted(object arg) {
            if ((this.DrLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DrLoginCompleted(this, new DrLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LoginRemoteSite(ManagedObjectReference _this, ManagedObjectReference site, string remoteVcSessionId, string remoteUsername, string locale) {
            this.Invoke("LoginRemoteSite", new object[] {
                        _this,
                        site,
                        remoteVcSessionId,
                        remoteUsername,
                        locale});
        }
        
        public System.IAsyncResult BeginLoginRemoteSite(ManagedObjectReference _this, ManagedObjectReference site, string remoteVcSessionId, string remoteUsername, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginRemoteSite", new object[] {
                        _this,
                        site,
                        remoteVcSessionId,
                        remoteUsername,
                        locale}, callback, asyncState);
        }
        
        public void EndLoginRemoteSite(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void LoginRemoteSiteAsync(ManagedObjectReference _this, ManagedObjectReference site, string remoteVcSessionId, string remoteUsername, string locale) {
            this.LoginRemoteSiteAsync(_this, site, remoteVcSessionId, remoteUsername, locale, null);
        }
        
        public void LoginRemoteSiteAsync(ManagedObjectReference _this, ManagedObjectReference site, string remoteVcSessionId, string remoteUsername, string locale, object userState) {
            if ((this.LoginRemoteSiteOperationCompleted == null)) {
                this.LoginRemoteSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginRemoteSiteOperationCompleted);
            }
            this.InvokeAsync("LoginRemoteSite", new object[] {
                        _this,
                        site,
                        remoteVcSessionId,
                        remoteUsername,
                        locale}, this.LoginRemoteSiteOperationCompleted, userState);
        }
        
        private void OnLoginRemoteSiteOperationCompleted(object arg) {
            if ((this.LoginRemoteSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginRemoteSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogoutRemoteSite(ManagedObjectReference _this, ManagedObjectReference site) {
            this.Invoke("LogoutRemoteSite", new object[] {
                        _this,
                        site});
        }
        
        public System.IAsyncResult BeginLogoutRemoteSite(ManagedObjectReference _this, ManagedObjectReference site, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogoutRemoteSite", new object[] {
                        _this,
                        site}, callback, asyncState);
        }
        
        public void EndLogoutRemoteSite(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void LogoutRemoteSiteAsync(ManagedObjectReference _this, ManagedObjectReference site) {
            this.LogoutRemoteSiteAsync(_this, site, null);
        }
        
        public void LogoutRemoteSiteAsync(ManagedObjectReference _this, ManagedObjectReference site, object userState) {
            if ((this.LogoutRemoteSiteOperationCompleted == null)) {
                this.LogoutRemoteSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutRemoteSiteOperationCompleted);
            }
            this.InvokeAsync("LogoutRemoteSite", new object[] {
                        _this,
                        site}, this.LogoutRemoteSiteOperationCompleted, userState);
        }
        
        private void OnLogoutRemoteSiteOperationCompleted(object arg) {
            if ((this.LogoutRemoteSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutRemoteSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetRemoteSiteSessionId(ManagedObjectReference _this, ManagedObjectReference site, string remoteUsername, string vcSessionId, string locale) {
            this.Invoke("SetRemoteSiteSessionId", new object[] {
                        _this,
                        site,
                        remoteUsername,
                        vcSessionId,
                        locale});
        }
        
        public System.IAsyncResult BeginSetRemoteSiteSessionId(ManagedObjectReference _this, ManagedObjectReference site, string remoteUsername, string vcSessionId, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetRemoteSiteSessionId", new object[] {
                        _this,
                        site,
                        remoteUsername,
                        vcSessionId,
                        locale}, callback, asyncState);
        }
        
        public void EndSetRemoteSiteSessionId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetRemoteSiteSessionIdAsync(ManagedObjectReference _this, ManagedObjectReference site, string remoteUsername, string vcSessionId, string locale) {
            this.SetRemoteSiteSessionIdAsync(_this, site, remoteUsername, vcSessionId, locale, null);
        }
        
        public void SetRemoteSiteSessionIdAsync(ManagedObjectReference _this, ManagedObjectReference site, string remoteUsername, string vcSessionId, string locale, object userState) {
            if ((this.SetRemoteSiteSessionIdOperationCompleted == null)) {
                this.SetRemoteSiteSessionIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRemoteSiteSessionIdOperationCompleted);
            }
            this.InvokeAsync("SetRemoteSiteSessionId", new object[] {
                        _this,
                        site,
                        remoteUsername,
                        vcSessionId,
                        locale}, this.SetRemoteSiteSessionIdOperationCompleted, userState);
        }
        
        private void OnSetRemoteSiteSessionIdOperationCompleted(object arg) {
            if ((this.SetRemoteSiteSessionIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetRemoteSiteSessionIdCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveRemoteSiteSessionId(ManagedObjectReference _this, ManagedObjectReference site) {
            this.Invoke("RemoveRemoteSiteSessionId", new object[] {
                        _this,
                        site});
        }
        
        public System.IAsyncResult BeginRemoveRemoteSiteSessionId(ManagedObjectReference _this, ManagedObjectReference site, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveRemoteSiteSessionId", new object[] {
                        _this,
                        site}, callback, asyncState);
        }
        
        public void EndRemoveRemoteSiteSessionId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveRemoteSiteSessionIdAsync(ManagedObjectReference _this, ManagedObjectReference site) {
            this.RemoveRemoteSiteSessionIdAsync(_this, site, null);
        }
        
        public void RemoveRemoteSiteSessionIdAsync(ManagedObjectReference _this, ManagedObjectReference site, object userState) {
            if ((this.RemoveRemoteSiteSessionIdOperationCompleted == null)) {
                this.RemoveRemoteSiteSessionIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveRemoteSiteSessionIdOperationCompleted);
            }
            this.InvokeAsync("RemoveRemoteSiteSessionId", new object[] {
                        _this,
                        site}, this.RemoveRemoteSiteSessionIdOperationCompleted, userState);
        }
        
        private void OnRemoveRemoteSiteSessionIdOperationCompleted(object arg) {
            if ((this.RemoveRemoteSiteSessionIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveRemoteSiteSessionIdCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DrLogout(ManagedObjectReference _this) {
            this.Invoke("DrLogout", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDrLogout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DrLogout", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDrLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DrLogoutAsync(ManagedObjectReference _this) {
            this.DrLogoutAsync(_this, null);
        }
        
        public void DrLogoutAsync(ManagedObjectReference _this, object userState) {
            if ((this.DrLogoutOperationCompleted == null)) {
                this.DrLogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDrLogoutOperationCompleted);
            }
            this.InvokeAsync("DrLogout", new object[] {
                        _this}, this.DrLogoutOperationCompleted, userState);
        }
        
        private void OnDrLogoutOperationCompleted(object arg) {
            if ((this.DrLogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DrLogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindRemoteSite(ManagedObjectReference _this, string name) {
            object[] results = this.Invoke("FindRemoteSite", new object[] {
                        _this,
                        name});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginFindRemoteSite(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindRemoteSite", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        public ManagedObjectReference EndFindRemoteSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void FindRemoteSiteAsync(ManagedObjectReference _this, string name) {
            this.FindRemoteSiteAsync(_this, name, null);
        }
        
        public void FindRemoteSiteAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.FindRemoteSiteOperationCompleted == null)) {
                this.FindRemoteSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindRemoteSiteOperationCompleted);
            }
            this.InvokeAsync("FindRemoteSite", new object[] {
                        _this,
                        name}, this.FindRemoteSiteOperationCompleted, userState);
        }
        
        private void OnFindRemoteSiteOperationCompleted(object arg) {
            if ((this.FindRemoteSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindRemoteSiteCompleted(this, new FindRemoteSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:dr0", ResponseNamespace="urn:dr0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindRemoteSiteByUuid(ManagedObjectReference _this, string uuid) {
            object[] results = this.Invoke("FindRemoteSiteByUuid", new object[] {
                        _this,
                        uuid});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginFindRemoteSiteByUuid(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindRemoteSiteByUuid", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        public ManagedObjectReference EndFindRemoteSiteByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void FindRemoteSiteByUuidAsync(ManagedObjectReference _this, string uuid) {
            this.FindRemoteSiteByUuidAsync(_this, uuid, null);
        }
        
        public void FindRemoteSiteByUuidAsync(ManagedObjectReference _this, string uuid, object userState) {
            if ((this.FindRemoteSiteByUuidOperationCompleted == null)) {
                this.FindRemoteSiteByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindRemoteSiteByUuidOperationCompleted);
            }
            this.InvokeAsync("FindRemoteSiteByUuid", new object[] {
                        _this,
                        uuid}, this.FindRemoteSiteByUuidOperationCompleted, userState);
        }
        
        private void OnFindRemoteSiteByUuidOperationCompleted(object arg) {
            if ((this.FindRemoteSiteByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindRemoteSiteByUuidCompleted(this, new FindRemoteSiteByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }    
}
