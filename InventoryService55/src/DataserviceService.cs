namespace InventoryService_55 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataserviceBinding", Namespace="urn:inventoryservice")]
    public class DataserviceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback InventoryServiceSamlLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureProviderIndexOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveProviderConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveProviderConfigsByProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveAllProviderConfigsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInventoryServiceCategoryDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInventoryServiceCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateInventoryServiceTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInventoryServiceTagInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInventoryServiceTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateInventoryServiceCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachInventoryServiceTagsToObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachInventoryServiceTagsFromObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnumerateInventoryServiceTagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnumerateInventoryServiceCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAttachableInventoryServiceTagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAttachedInventoryServiceObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAttachedInventoryServiceTagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryInventoryServiceTagsByCategoryOperationCompleted;
        
        public event InventoryServiceSamlLoginCompletedEventHandler InventoryServiceSamlLoginCompleted;
        
        public event RegisterProviderCompletedEventHandler RegisterProviderCompleted;
        
        public event UnregisterProviderCompletedEventHandler UnregisterProviderCompleted;
        
        public event ReconfigureProviderIndexCompletedEventHandler ReconfigureProviderIndexCompleted;
        
        public event RetrieveProviderConfigCompletedEventHandler RetrieveProviderConfigCompleted;
        
        public event RetrieveProviderConfigsByProductCompletedEventHandler RetrieveProviderConfigsByProductCompleted;
        
        public event RetrieveAllProviderConfigsCompletedEventHandler RetrieveAllProviderConfigsCompleted;
        
        public event ReconfigureProviderCompletedEventHandler ReconfigureProviderCompleted;
        
        public event UpdateInventoryServiceCategoryDescriptionCompletedEventHandler UpdateInventoryServiceCategoryDescriptionCompleted;
        
        public event DeleteInventoryServiceCategoryCompletedEventHandler DeleteInventoryServiceCategoryCompleted;
        
        public event CreateInventoryServiceTagCompletedEventHandler CreateInventoryServiceTagCompleted;
        
        public event UpdateInventoryServiceTagInfoCompletedEventHandler UpdateInventoryServiceTagInfoCompleted;
        
        public event DeleteInventoryServiceTagCompletedEventHandler DeleteInventoryServiceTagCompleted;
        
        public event CreateInventoryServiceCategoryCompletedEventHandler CreateInventoryServiceCategoryCompleted;
        
        public event AttachInventoryServiceTagsToObjectCompletedEventHandler AttachInventoryServiceTagsToObjectCompleted;
        
        public event DetachInventoryServiceTagsFromObjectCompletedEventHandler DetachInventoryServiceTagsFromObjectCompleted;
        
        public event EnumerateInventoryServiceTagsCompletedEventHandler EnumerateInventoryServiceTagsCompleted;
        
        public event EnumerateInventoryServiceCategoriesCompletedEventHandler EnumerateInventoryServiceCategoriesCompleted;
        
        public event QueryAttachableInventoryServiceTagsCompletedEventHandler QueryAttachableInventoryServiceTagsCompleted;
        
        public event QueryAttachedInventoryServiceObjectsCompletedEventHandler QueryAttachedInventoryServiceObjectsCompleted;
        
        public event QueryAttachedInventoryServiceTagsCompletedEventHandler QueryAttachedInventoryServiceTagsCompleted;
        
        public event QueryInventoryServiceTagsByCategoryCompletedEventHandler QueryInventoryServiceTagsByCategoryCompleted;

        public DataserviceService() {
            this.Url = "https://localhost/sdk/dataservice";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InventoryServiceSamlLogin(ManagedObjectReference _this) {
            this.Invoke("InventoryServiceSamlLogin", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginInventoryServiceSamlLogin(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InventoryServiceSamlLogin", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndInventoryServiceSamlLogin(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void InventoryServiceSamlLoginAsync(ManagedObjectReference _this) {
            this.InventoryServiceSamlLoginAsync(_this, null);
        }
        
        public void InventoryServiceSamlLoginAsync(ManagedObjectReference _this, object userState) {
            if ((this.InventoryServiceSamlLoginOperationCompleted == null)) {
                this.InventoryServiceSamlLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInventoryServiceSamlLoginOperationCompleted);
            }
            this.InvokeAsync("InventoryServiceSamlLogin", new object[] {
                        _this}, this.InventoryServiceSamlLoginOperationCompleted, userState);
        }
        
        private void OnInventoryServiceSamlLoginOperationCompleted(object arg) {
            if ((this.InventoryServiceSamlLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InventoryServiceSamlLoginCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterProvider(ManagedObjectReference _this, InventoryServiceProviderConfiguration config) {
            this.Invoke("RegisterProvider", new object[] {
                        _this,
                        config});
        }
        
        public System.IAsyncResult BeginRegisterProvider(ManagedObjectReference _this, InventoryServiceProviderConfiguration config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterProvider", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        public void EndRegisterProvider(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RegisterProviderAsync(ManagedObjectReference _this, InventoryServiceProviderConfiguration config) {
            this.RegisterProviderAsync(_this, config, null);
        }
        
        public void RegisterProviderAsync(ManagedObjectReference _this, InventoryServiceProviderConfiguration config, object userState) {
            if ((this.RegisterProviderOperationCompleted == null)) {
                this.RegisterProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterProviderOperationCompleted);
            }
            this.InvokeAsync("RegisterProvider", new object[] {
                        _this,
                        config}, this.RegisterProviderOperationCompleted, userState);
        }
        
        private void OnRegisterProviderOperationCompleted(object arg) {
            if ((this.RegisterProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterProviderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterProvider(ManagedObjectReference _this, string uuid) {
            this.Invoke("UnregisterProvider", new object[] {
                        _this,
                        uuid});
        }
        
        public System.IAsyncResult BeginUnregisterProvider(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterProvider", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        public void EndUnregisterProvider(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UnregisterProviderAsync(ManagedObjectReference _this, string uuid) {
            this.UnregisterProviderAsync(_this, uuid, null);
        }
        
        public void UnregisterProviderAsync(ManagedObjectReference _this, string uuid, object userState) {
            if ((this.UnregisterProviderOperationCompleted == null)) {
                this.UnregisterProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterProviderOperationCompleted);
            }
            this.InvokeAsync("UnregisterProvider", new object[] {
                        _this,
                        uuid}, this.UnregisterProviderOperationCompleted, userState);
        }
        
        private void OnUnregisterProviderOperationCompleted(object arg) {
            if ((this.UnregisterProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterProviderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureProviderIndex(ManagedObjectReference _this, string uuid, [System.Xml.Serialization.XmlElementAttribute("config")] InventoryServiceProviderConfigurationIndexConfiguration[] config) {
            this.Invoke("ReconfigureProviderIndex", new object[] {
                        _this,
                        uuid,
                        config});
        }
        
        public System.IAsyncResult BeginReconfigureProviderIndex(ManagedObjectReference _this, string uuid, InventoryServiceProviderConfigurationIndexConfiguration[] config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureProviderIndex", new object[] {
                        _this,
                        uuid,
                        config}, callback, asyncState);
        }
        
        public void EndReconfigureProviderIndex(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureProviderIndexAsync(ManagedObjectReference _this, string uuid, InventoryServiceProviderConfigurationIndexConfiguration[] config) {
            this.ReconfigureProviderIndexAsync(_this, uuid, config, null);
        }
        
        public void ReconfigureProviderIndexAsync(ManagedObjectReference _this, string uuid, InventoryServiceProviderConfigurationIndexConfiguration[] config, object userState) {
            if ((this.ReconfigureProviderIndexOperationCompleted == null)) {
                this.ReconfigureProviderIndexOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureProviderIndexOperationCompleted);
            }
            this.InvokeAsync("ReconfigureProviderIndex", new object[] {
                        _this,
                        uuid,
                        config}, this.ReconfigureProviderIndexOperationCompleted, userState);
        }
        
        private void OnReconfigureProviderIndexOperationCompleted(object arg) {
            if ((this.ReconfigureProviderIndexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureProviderIndexCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public InventoryServiceProviderConfiguration RetrieveProviderConfig(ManagedObjectReference _this, string uuid) {
            object[] results = this.Invoke("RetrieveProviderConfig", new object[] {
                        _this,
                        uuid});
            return ((InventoryServiceProviderConfiguration)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveProviderConfig(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveProviderConfig", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        public InventoryServiceProviderConfiguration EndRetrieveProviderConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InventoryServiceProviderConfiguration)(results[0]));
        }
        
        public void RetrieveProviderConfigAsync(ManagedObjectReference _this, string uuid) {
            this.RetrieveProviderConfigAsync(_this, uuid, null);
        }
        
        public void RetrieveProviderConfigAsync(ManagedObjectReference _this, string uuid, object userState) {
            if ((this.RetrieveProviderConfigOperationCompleted == null)) {
                this.RetrieveProviderConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveProviderConfigOperationCompleted);
            }
            this.InvokeAsync("RetrieveProviderConfig", new object[] {
                        _this,
                        uuid}, this.RetrieveProviderConfigOperationCompleted, userState);
        }
        
        private void OnRetrieveProviderConfigOperationCompleted(object arg) {
            if ((this.RetrieveProviderConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveProviderConfigCompleted(this, new RetrieveProviderConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public InventoryServiceProviderConfiguration[] RetrieveProviderConfigsByProduct(ManagedObjectReference _this, string product) {
            object[] results = this.Invoke("RetrieveProviderConfigsByProduct", new object[] {
                        _this,
                        product});
            return ((InventoryServiceProviderConfiguration[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveProviderConfigsByProduct(ManagedObjectReference _this, string product, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveProviderConfigsByProduct", new object[] {
                        _this,
                        product}, callback, asyncState);
        }
        
        public InventoryServiceProviderConfiguration[] EndRetrieveProviderConfigsByProduct(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InventoryServiceProviderConfiguration[])(results[0]));
        }
        
        public void RetrieveProviderConfigsByProductAsync(ManagedObjectReference _this, string product) {
            this.RetrieveProviderConfigsByProductAsync(_this, product, null);
        }
        
        public void RetrieveProviderConfigsByProductAsync(ManagedObjectReference _this, string product, object userState) {
            if ((this.RetrieveProviderConfigsByProductOperationCompleted == null)) {
                this.RetrieveProviderConfigsByProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveProviderConfigsByProductOperationCompleted);
            }
            this.InvokeAsync("RetrieveProviderConfigsByProduct", new object[] {
                        _this,
                        product}, this.RetrieveProviderConfigsByProductOperationCompleted, userState);
        }
        
        private void OnRetrieveProviderConfigsByProductOperationCompleted(object arg) {
            if ((this.RetrieveProviderConfigsByProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveProviderConfigsByProductCompleted(this, new RetrieveProviderConfigsByProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public InventoryServiceProviderConfiguration[] RetrieveAllProviderConfigs(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveAllProviderConfigs", new object[] {
                        _this});
            return ((InventoryServiceProviderConfiguration[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveAllProviderConfigs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveAllProviderConfigs", new object[] {
                        _this}, callback, asyncState);
        }
        
        public InventoryServiceProviderConfiguration[] EndRetrieveAllProviderConfigs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InventoryServiceProviderConfiguration[])(results[0]));
        }
        
        public void RetrieveAllProviderConfigsAsync(ManagedObjectReference _this) {
            this.RetrieveAllProviderConfigsAsync(_this, null);
        }
        
        public void RetrieveAllProviderConfigsAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveAllProviderConfigsOperationCompleted == null)) {
                this.RetrieveAllProviderConfigsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAllProviderConfigsOperationCompleted);
            }
            this.InvokeAsync("RetrieveAllProviderConfigs", new object[] {
                        _this}, this.RetrieveAllProviderConfigsOperationCompleted, userState);
        }
        
        private void OnRetrieveAllProviderConfigsOperationCompleted(object arg) {
            if ((this.RetrieveAllProviderConfigsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveAllProviderConfigsCompleted(this, new RetrieveAllProviderConfigsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureProvider(ManagedObjectReference _this, InventoryServiceProviderConfiguration config) {
            this.Invoke("ReconfigureProvider", new object[] {
                        _this,
                        config});
        }
        
        public System.IAsyncResult BeginReconfigureProvider(ManagedObjectReference _this, InventoryServiceProviderConfiguration config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureProvider", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        public void EndReconfigureProvider(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureProviderAsync(ManagedObjectReference _this, InventoryServiceProviderConfiguration config) {
            this.ReconfigureProviderAsync(_this, config, null);
        }
        
        public void ReconfigureProviderAsync(ManagedObjectReference _this, InventoryServiceProviderConfiguration config, object userState) {
            if ((this.ReconfigureProviderOperationCompleted == null)) {
                this.ReconfigureProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureProviderOperationCompleted);
            }
            this.InvokeAsync("ReconfigureProvider", new object[] {
                        _this,
                        config}, this.ReconfigureProviderOperationCompleted, userState);
        }
        
        private void OnReconfigureProviderOperationCompleted(object arg) {
            if ((this.ReconfigureProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureProviderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInventoryServiceCategoryDescription(ManagedObjectReference _this, InventoryServiceCategoryInfo newInfo) {
            this.Invoke("UpdateInventoryServiceCategoryDescription", new object[] {
                        _this,
                        newInfo});
        }
        
        public System.IAsyncResult BeginUpdateInventoryServiceCategoryDescription(ManagedObjectReference _this, InventoryServiceCategoryInfo newInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInventoryServiceCategoryDescription", new object[] {
                        _this,
                        newInfo}, callback, asyncState);
        }
        
        public void EndUpdateInventoryServiceCategoryDescription(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateInventoryServiceCategoryDescriptionAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo newInfo) {
            this.UpdateInventoryServiceCategoryDescriptionAsync(_this, newInfo, null);
        }
        
        public void UpdateInventoryServiceCategoryDescriptionAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo newInfo, object userState) {
            if ((this.UpdateInventoryServiceCategoryDescriptionOperationCompleted == null)) {
                this.UpdateInventoryServiceCategoryDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInventoryServiceCategoryDescriptionOperationCompleted);
            }
            this.InvokeAsync("UpdateInventoryServiceCategoryDescription", new object[] {
                        _this,
                        newInfo}, this.UpdateInventoryServiceCategoryDescriptionOperationCompleted, userState);
        }
        
        private void OnUpdateInventoryServiceCategoryDescriptionOperationCompleted(object arg) {
            if ((this.UpdateInventoryServiceCategoryDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInventoryServiceCategoryDescriptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteInventoryServiceCategory(ManagedObjectReference _this) {
            this.Invoke("DeleteInventoryServiceCategory", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDeleteInventoryServiceCategory(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteInventoryServiceCategory", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDeleteInventoryServiceCategory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteInventoryServiceCategoryAsync(ManagedObjectReference _this) {
            this.DeleteInventoryServiceCategoryAsync(_this, null);
        }
        
        public void DeleteInventoryServiceCategoryAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeleteInventoryServiceCategoryOperationCompleted == null)) {
                this.DeleteInventoryServiceCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteInventoryServiceCategoryOperationCompleted);
            }
            this.InvokeAsync("DeleteInventoryServiceCategory", new object[] {
                        _this}, this.DeleteInventoryServiceCategoryOperationCompleted, userState);
        }
        
        private void OnDeleteInventoryServiceCategoryOperationCompleted(object arg) {
            if ((this.DeleteInventoryServiceCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteInventoryServiceCategoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryServiceTag(ManagedObjectReference _this, InventoryServiceTagInfo info) {
            object[] results = this.Invoke("CreateInventoryServiceTag", new object[] {
                        _this,
                        info});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateInventoryServiceTag(ManagedObjectReference _this, InventoryServiceTagInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInventoryServiceTag", new object[] {
                        _this,
                        info}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateInventoryServiceTag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateInventoryServiceTagAsync(ManagedObjectReference _this, InventoryServiceTagInfo info) {
            this.CreateInventoryServiceTagAsync(_this, info, null);
        }
        
        public void CreateInventoryServiceTagAsync(ManagedObjectReference _this, InventoryServiceTagInfo info, object userState) {
            if ((this.CreateInventoryServiceTagOperationCompleted == null)) {
                this.CreateInventoryServiceTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryServiceTagOperationCompleted);
            }
            this.InvokeAsync("CreateInventoryServiceTag", new object[] {
                        _this,
                        info}, this.CreateInventoryServiceTagOperationCompleted, userState);
        }
        
        private void OnCreateInventoryServiceTagOperationCompleted(object arg) {
            if ((this.CreateInventoryServiceTagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateInventoryServiceTagCompleted(this, new CreateInventoryServiceTagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInventoryServiceTagInfo(ManagedObjectReference _this, InventoryServiceTagInfo newInfo) {
            this.Invoke("UpdateInventoryServiceTagInfo", new object[] {
                        _this,
                        newInfo});
        }
        
        public System.IAsyncResult BeginUpdateInventoryServiceTagInfo(ManagedObjectReference _this, InventoryServiceTagInfo newInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInventoryServiceTagInfo", new object[] {
                        _this,
                        newInfo}, callback, asyncState);
        }
        
        public void EndUpdateInventoryServiceTagInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateInventoryServiceTagInfoAsync(ManagedObjectReference _this, InventoryServiceTagInfo newInfo) {
            this.UpdateInventoryServiceTagInfoAsync(_this, newInfo, null);
        }
        
        public void UpdateInventoryServiceTagInfoAsync(ManagedObjectReference _this, InventoryServiceTagInfo newInfo, object userState) {
            if ((this.UpdateInventoryServiceTagInfoOperationCompleted == null)) {
                this.UpdateInventoryServiceTagInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInventoryServiceTagInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateInventoryServiceTagInfo", new object[] {
                        _this,
                        newInfo}, this.UpdateInventoryServiceTagInfoOperationCompleted, userState);
        }
        
        private void OnUpdateInventoryServiceTagInfoOperationCompleted(object arg) {
            if ((this.UpdateInventoryServiceTagInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInventoryServiceTagInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteInventoryServiceTag(ManagedObjectReference _this) {
            this.Invoke("DeleteInventoryServiceTag", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDeleteInventoryServiceTag(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteInventoryServiceTag", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDeleteInventoryServiceTag(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteInventoryServiceTagAsync(ManagedObjectReference _this) {
            this.DeleteInventoryServiceTagAsync(_this, null);
        }
        
        public void DeleteInventoryServiceTagAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeleteInventoryServiceTagOperationCompleted == null)) {
                this.DeleteInventoryServiceTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteInventoryServiceTagOperationCompleted);
            }
            this.InvokeAsync("DeleteInventoryServiceTag", new object[] {
                        _this}, this.DeleteInventoryServiceTagOperationCompleted, userState);
        }
        
        private void OnDeleteInventoryServiceTagOperationCompleted(object arg) {
            if ((this.DeleteInventoryServiceTagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteInventoryServiceTagCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryServiceCategory(ManagedObjectReference _this, InventoryServiceCategoryInfo info) {
            object[] results = this.Invoke("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateInventoryServiceCategory(ManagedObjectReference _this, InventoryServiceCategoryInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateInventoryServiceCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateInventoryServiceCategoryAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo info) {
            this.CreateInventoryServiceCategoryAsync(_this, info, null);
        }
        
        public void CreateInventoryServiceCategoryAsync(ManagedObjectReference _this, InventoryServiceCategoryInfo info, object userState) {
            if ((this.CreateInventoryServiceCategoryOperationCompleted == null)) {
                this.CreateInventoryServiceCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryServiceCategoryOperationCompleted);
            }
            this.InvokeAsync("CreateInventoryServiceCategory", new object[] {
                        _this,
                        info}, this.CreateInventoryServiceCategoryOperationCompleted, userState);
        }
        
        private void OnCreateInventoryServiceCategoryOperationCompleted(object arg) {
            if ((this.CreateInventoryServiceCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateInventoryServiceCategoryCompleted(this, new CreateInventoryServiceCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AttachInventoryServiceTagsToObject(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")] string @object, [System.Xml.Serialization.XmlElementAttribute("tag")] ManagedObjectReference[] tag) {
            this.Invoke("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag});
        }
        
        public System.IAsyncResult BeginAttachInventoryServiceTagsToObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag}, callback, asyncState);
        }
        
        public void EndAttachInventoryServiceTagsToObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AttachInventoryServiceTagsToObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag) {
            this.AttachInventoryServiceTagsToObjectAsync(_this, @object, tag, null);
        }
        
        public void AttachInventoryServiceTagsToObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, object userState) {
            if ((this.AttachInventoryServiceTagsToObjectOperationCompleted == null)) {
                this.AttachInventoryServiceTagsToObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachInventoryServiceTagsToObjectOperationCompleted);
            }
            this.InvokeAsync("AttachInventoryServiceTagsToObject", new object[] {
                        _this,
                        @object,
                        tag}, this.AttachInventoryServiceTagsToObjectOperationCompleted, userState);
        }
        
        private void OnAttachInventoryServiceTagsToObjectOperationCompleted(object arg) {
            if ((this.AttachInventoryServiceTagsToObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachInventoryServiceTagsToObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DetachInventoryServiceTagsFromObject(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")] string @object, [System.Xml.Serialization.XmlElementAttribute("tag")] ManagedObjectReference[] tag) {
            this.Invoke("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag});
        }
        
        public System.IAsyncResult BeginDetachInventoryServiceTagsFromObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag}, callback, asyncState);
        }
        
        public void EndDetachInventoryServiceTagsFromObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DetachInventoryServiceTagsFromObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag) {
            this.DetachInventoryServiceTagsFromObjectAsync(_this, @object, tag, null);
        }
        
        public void DetachInventoryServiceTagsFromObjectAsync(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag, object userState) {
            if ((this.DetachInventoryServiceTagsFromObjectOperationCompleted == null)) {
                this.DetachInventoryServiceTagsFromObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachInventoryServiceTagsFromObjectOperationCompleted);
            }
            this.InvokeAsync("DetachInventoryServiceTagsFromObject", new object[] {
                        _this,
                        @object,
                        tag}, this.DetachInventoryServiceTagsFromObjectOperationCompleted, userState);
        }
        
        private void OnDetachInventoryServiceTagsFromObjectOperationCompleted(object arg) {
            if ((this.DetachInventoryServiceTagsFromObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetachInventoryServiceTagsFromObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] EnumerateInventoryServiceTags(ManagedObjectReference _this) {
            object[] results = this.Invoke("EnumerateInventoryServiceTags", new object[] {
                        _this});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginEnumerateInventoryServiceTags(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumerateInventoryServiceTags", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndEnumerateInventoryServiceTags(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void EnumerateInventoryServiceTagsAsync(ManagedObjectReference _this) {
            this.EnumerateInventoryServiceTagsAsync(_this, null);
        }
        
        public void EnumerateInventoryServiceTagsAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnumerateInventoryServiceTagsOperationCompleted == null)) {
                this.EnumerateInventoryServiceTagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumerateInventoryServiceTagsOperationCompleted);
            }
            this.InvokeAsync("EnumerateInventoryServiceTags", new object[] {
                        _this}, this.EnumerateInventoryServiceTagsOperationCompleted, userState);
        }
        
        private void OnEnumerateInventoryServiceTagsOperationCompleted(object arg) {
            if ((this.EnumerateInventoryServiceTagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumerateInventoryServiceTagsCompleted(this, new EnumerateInventoryServiceTagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] EnumerateInventoryServiceCategories(ManagedObjectReference _this) {
            object[] results = this.Invoke("EnumerateInventoryServiceCategories", new object[] {
                        _this});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginEnumerateInventoryServiceCategories(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnumerateInventoryServiceCategories", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndEnumerateInventoryServiceCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void EnumerateInventoryServiceCategoriesAsync(ManagedObjectReference _this) {
            this.EnumerateInventoryServiceCategoriesAsync(_this, null);
        }
        
        public void EnumerateInventoryServiceCategoriesAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnumerateInventoryServiceCategoriesOperationCompleted == null)) {
                this.EnumerateInventoryServiceCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnumerateInventoryServiceCategoriesOperationCompleted);
            }
            this.InvokeAsync("EnumerateInventoryServiceCategories", new object[] {
                        _this}, this.EnumerateInventoryServiceCategoriesOperationCompleted, userState);
        }
        
        private void OnEnumerateInventoryServiceCategoriesOperationCompleted(object arg) {
            if ((this.EnumerateInventoryServiceCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnumerateInventoryServiceCategoriesCompleted(this, new EnumerateInventoryServiceCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryAttachableInventoryServiceTags(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("object", DataType="anyURI")] string[] @object) {
            object[] results = this.Invoke("QueryAttachableInventoryServiceTags", new object[] {
                        _this,
                        @object});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryAttachableInventoryServiceTags(ManagedObjectReference _this, string[] @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAttachableInventoryServiceTags", new object[] {
                        _this,
                        @object}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryAttachableInventoryServiceTags(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryAttachableInventoryServiceTagsAsync(ManagedObjectReference _this, string[] @object) {
            this.QueryAttachableInventoryServiceTagsAsync(_this, @object, null);
        }
        
        public void QueryAttachableInventoryServiceTagsAsync(ManagedObjectReference _this, string[] @object, object userState) {
            if ((this.QueryAttachableInventoryServiceTagsOperationCompleted == null)) {
                this.QueryAttachableInventoryServiceTagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAttachableInventoryServiceTagsOperationCompleted);
            }
            this.InvokeAsync("QueryAttachableInventoryServiceTags", new object[] {
                        _this,
                        @object}, this.QueryAttachableInventoryServiceTagsOperationCompleted, userState);
        }
        
        private void OnQueryAttachableInventoryServiceTagsOperationCompleted(object arg) {
            if ((this.QueryAttachableInventoryServiceTagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAttachableInventoryServiceTagsCompleted(this, new QueryAttachableInventoryServiceTagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval", DataType="anyURI")]
        public string[] QueryAttachedInventoryServiceObjects(ManagedObjectReference _this, ManagedObjectReference tag) {
            object[] results = this.Invoke("QueryAttachedInventoryServiceObjects", new object[] {
                        _this,
                        tag});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryAttachedInventoryServiceObjects(ManagedObjectReference _this, ManagedObjectReference tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAttachedInventoryServiceObjects", new object[] {
                        _this,
                        tag}, callback, asyncState);
        }
        
        public string[] EndQueryAttachedInventoryServiceObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void QueryAttachedInventoryServiceObjectsAsync(ManagedObjectReference _this, ManagedObjectReference tag) {
            this.QueryAttachedInventoryServiceObjectsAsync(_this, tag, null);
        }
        
        public void QueryAttachedInventoryServiceObjectsAsync(ManagedObjectReference _this, ManagedObjectReference tag, object userState) {
            if ((this.QueryAttachedInventoryServiceObjectsOperationCompleted == null)) {
                this.QueryAttachedInventoryServiceObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAttachedInventoryServiceObjectsOperationCompleted);
            }
            this.InvokeAsync("QueryAttachedInventoryServiceObjects", new object[] {
                        _this,
                        tag}, this.QueryAttachedInventoryServiceObjectsOperationCompleted, userState);
        }
        
        private void OnQueryAttachedInventoryServiceObjectsOperationCompleted(object arg) {
            if ((this.QueryAttachedInventoryServiceObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAttachedInventoryServiceObjectsCompleted(this, new QueryAttachedInventoryServiceObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryAttachedInventoryServiceTags(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")] string @object) {
            object[] results = this.Invoke("QueryAttachedInventoryServiceTags", new object[] {
                        _this,
                        @object});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryAttachedInventoryServiceTags(ManagedObjectReference _this, string @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAttachedInventoryServiceTags", new object[] {
                        _this,
                        @object}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryAttachedInventoryServiceTags(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryAttachedInventoryServiceTagsAsync(ManagedObjectReference _this, string @object) {
            this.QueryAttachedInventoryServiceTagsAsync(_this, @object, null);
        }
        
        public void QueryAttachedInventoryServiceTagsAsync(ManagedObjectReference _this, string @object, object userState) {
            if ((this.QueryAttachedInventoryServiceTagsOperationCompleted == null)) {
                this.QueryAttachedInventoryServiceTagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAttachedInventoryServiceTagsOperationCompleted);
            }
            this.InvokeAsync("QueryAttachedInventoryServiceTags", new object[] {
                        _this,
                        @object}, this.QueryAttachedInventoryServiceTagsOperationCompleted, userState);
        }
        
        private void OnQueryAttachedInventoryServiceTagsOperationCompleted(object arg) {
            if ((this.QueryAttachedInventoryServiceTagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAttachedInventoryServiceTagsCompleted(this, new QueryAttachedInventoryServiceTagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:inventoryservice/2.0", RequestNamespace="urn:inventoryservice", ResponseNamespace="urn:inventoryservice", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryInventoryServiceTagsByCategory(ManagedObjectReference _this, ManagedObjectReference category) {
            object[] results = this.Invoke("QueryInventoryServiceTagsByCategory", new object[] {
                        _this,
                        category});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryInventoryServiceTagsByCategory(ManagedObjectReference _this, ManagedObjectReference category, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryInventoryServiceTagsByCategory", new object[] {
                        _this,
                        category}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryInventoryServiceTagsByCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryInventoryServiceTagsByCategoryAsync(ManagedObjectReference _this, ManagedObjectReference category) {
            this.QueryInventoryServiceTagsByCategoryAsync(_this, category, null);
        }
        
        public void QueryInventoryServiceTagsByCategoryAsync(ManagedObjectReference _this, ManagedObjectReference category, object userState) {
            if ((this.QueryInventoryServiceTagsByCategoryOperationCompleted == null)) {
                this.QueryInventoryServiceTagsByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryInventoryServiceTagsByCategoryOperationCompleted);
            }
            this.InvokeAsync("QueryInventoryServiceTagsByCategory", new object[] {
                        _this,
                        category}, this.QueryInventoryServiceTagsByCategoryOperationCompleted, userState);
        }
        
        private void OnQueryInventoryServiceTagsByCategoryOperationCompleted(object arg) {
            if ((this.QueryInventoryServiceTagsByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryInventoryServiceTagsByCategoryCompleted(this, new QueryInventoryServiceTagsByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
