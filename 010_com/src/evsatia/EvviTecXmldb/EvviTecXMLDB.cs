namespace evsatia.EvviTecXmldb {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecXMLDBBinding", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ValidateParametersInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ParameterInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(NameValuePair))]
    public class EvviTecXMLDB : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ListMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentXMLZippedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentTopLevelXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentTopLevelXMLZippedOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderStateTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderStateTreeZippedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentOwnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentStateInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentVersionZippedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterComponentZippedOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterComponentZipped2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UnRegisterComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLastModifiedStampOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDataObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoesDataObjectExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProtocolNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXMLDBFolderContentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindComponentPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCalculablePropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindComponentsForCalculablePropertyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentInfo2OperationCompleted;
        
        private System.Threading.SendOrPostCallback FindParameterInfo2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateParametersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHWAddressOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public EvviTecXMLDB() {
            this.Url = "http://evvitec.com/soap";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ListMethodsCompletedEventHandler ListMethodsCompleted;
        
        /// <remarks/>
        public event FindUserCompletedEventHandler FindUserCompleted;
        
        /// <remarks/>
        public event GetComponentXMLCompletedEventHandler GetComponentXMLCompleted;
        
        /// <remarks/>
        public event GetComponentXMLZippedCompletedEventHandler GetComponentXMLZippedCompleted;
        
        /// <remarks/>
        public event GetComponentTopLevelXMLCompletedEventHandler GetComponentTopLevelXMLCompleted;
        
        /// <remarks/>
        public event GetComponentTopLevelXMLZippedCompletedEventHandler GetComponentTopLevelXMLZippedCompleted;
        
        /// <remarks/>
        public event CreateFolderCompletedEventHandler CreateFolderCompleted;
        
        /// <remarks/>
        public event DeleteFolderCompletedEventHandler DeleteFolderCompleted;
        
        /// <remarks/>
        public event MoveFolderCompletedEventHandler MoveFolderCompleted;
        
        /// <remarks/>
        public event MoveComponentCompletedEventHandler MoveComponentCompleted;
        
        /// <remarks/>
        public event GetFolderStateTreeCompletedEventHandler GetFolderStateTreeCompleted;
        
        /// <remarks/>
        public event GetFolderStateTreeZippedCompletedEventHandler GetFolderStateTreeZippedCompleted;
        
        /// <remarks/>
        public event GetComponentOwnerCompletedEventHandler GetComponentOwnerCompleted;
        
        /// <remarks/>
        public event GetComponentStateInfoCompletedEventHandler GetComponentStateInfoCompleted;
        
        /// <remarks/>
        public event GetComponentVersionCompletedEventHandler GetComponentVersionCompleted;
        
        /// <remarks/>
        public event GetComponentVersionZippedCompletedEventHandler GetComponentVersionZippedCompleted;
        
        /// <remarks/>
        public event GetComponentVersionsCompletedEventHandler GetComponentVersionsCompleted;
        
        /// <remarks/>
        public event RegisterComponentCompletedEventHandler RegisterComponentCompleted;
        
        /// <remarks/>
        public event RegisterComponentZippedCompletedEventHandler RegisterComponentZippedCompleted;
        
        /// <remarks/>
        public event RegisterComponentZipped2CompletedEventHandler RegisterComponentZipped2Completed;
        
        /// <remarks/>
        public event UnRegisterComponentCompletedEventHandler UnRegisterComponentCompleted;
        
        /// <remarks/>
        public event GetLastModifiedStampCompletedEventHandler GetLastModifiedStampCompleted;
        
        /// <remarks/>
        public event GetDataObjectCompletedEventHandler GetDataObjectCompleted;
        
        /// <remarks/>
        public event SaveDataObjectCompletedEventHandler SaveDataObjectCompleted;
        
        /// <remarks/>
        public event DoesDataObjectExistCompletedEventHandler DoesDataObjectExistCompleted;
        
        /// <remarks/>
        public event GetComponentNamesCompletedEventHandler GetComponentNamesCompleted;
        
        /// <remarks/>
        public event GetProtocolNamesCompletedEventHandler GetProtocolNamesCompleted;
        
        /// <remarks/>
        public event GetFolderNamesCompletedEventHandler GetFolderNamesCompleted;
        
        /// <remarks/>
        public event GetXMLDBFolderContentsCompletedEventHandler GetXMLDBFolderContentsCompleted;
        
        /// <remarks/>
        public event GetUserNamesCompletedEventHandler GetUserNamesCompleted;
        
        /// <remarks/>
        public event FindComponentPathCompletedEventHandler FindComponentPathCompleted;
        
        /// <remarks/>
        public event GetCalculablePropertiesCompletedEventHandler GetCalculablePropertiesCompleted;
        
        /// <remarks/>
        public event FindComponentsForCalculablePropertyCompletedEventHandler FindComponentsForCalculablePropertyCompleted;
        
        /// <remarks/>
        public event GetComponentInfoCompletedEventHandler GetComponentInfoCompleted;
        
        /// <remarks/>
        public event GetComponentInfo2CompletedEventHandler GetComponentInfo2Completed;
        
        /// <remarks/>
        public event FindParameterInfo2CompletedEventHandler FindParameterInfo2Completed;
        
        /// <remarks/>
        public event ValidateParametersCompletedEventHandler ValidateParametersCompleted;
        
        /// <remarks/>
        public event GetHWAddressCompletedEventHandler GetHWAddressCompleted;

        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("methods")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string ListMethods(string sessionID) {
            object[] results = this.Invoke("ListMethods", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListMethods(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListMethods", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndListMethods(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ListMethodsAsync(string sessionID) {
            this.ListMethodsAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void ListMethodsAsync(string sessionID, object userState) {
            if ((this.ListMethodsOperationCompleted == null)) {
                this.ListMethodsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListMethodsOperationCompleted);
            }
            this.InvokeAsync("ListMethods", new object[] {
                        sessionID}, this.ListMethodsOperationCompleted, userState);
        }
        
        private void OnListMethodsOperationCompleted(object arg) {
            if ((this.ListMethodsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListMethodsCompleted(this, new ListMethodsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("user")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string FindUser(string sessionID) {
            object[] results = this.Invoke("FindUser", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindUser(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUser", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndFindUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void FindUserAsync(string sessionID) {
            this.FindUserAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void FindUserAsync(string sessionID, object userState) {
            if ((this.FindUserOperationCompleted == null)) {
                this.FindUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindUserOperationCompleted);
            }
            this.InvokeAsync("FindUser", new object[] {
                        sessionID}, this.FindUserOperationCompleted, userState);
        }
        
        private void OnFindUserOperationCompleted(object arg) {
            if ((this.FindUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindUserCompleted(this, new FindUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetComponentXML(string sessionID, string componentName) {
            object[] results = this.Invoke("GetComponentXML", new object[] {
                        sessionID,
                        componentName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentXML(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentXML", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetComponentXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentXMLAsync(string sessionID, string componentName) {
            this.GetComponentXMLAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void GetComponentXMLAsync(string sessionID, string componentName, object userState) {
            if ((this.GetComponentXMLOperationCompleted == null)) {
                this.GetComponentXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentXMLOperationCompleted);
            }
            this.InvokeAsync("GetComponentXML", new object[] {
                        sessionID,
                        componentName}, this.GetComponentXMLOperationCompleted, userState);
        }
        
        private void OnGetComponentXMLOperationCompleted(object arg) {
            if ((this.GetComponentXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentXMLCompleted(this, new GetComponentXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetComponentXMLZipped(string sessionID, string componentName) {
            object[] results = this.Invoke("GetComponentXMLZipped", new object[] {
                        sessionID,
                        componentName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentXMLZipped(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentXMLZipped", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetComponentXMLZipped(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentXMLZippedAsync(string sessionID, string componentName) {
            this.GetComponentXMLZippedAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void GetComponentXMLZippedAsync(string sessionID, string componentName, object userState) {
            if ((this.GetComponentXMLZippedOperationCompleted == null)) {
                this.GetComponentXMLZippedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentXMLZippedOperationCompleted);
            }
            this.InvokeAsync("GetComponentXMLZipped", new object[] {
                        sessionID,
                        componentName}, this.GetComponentXMLZippedOperationCompleted, userState);
        }
        
        private void OnGetComponentXMLZippedOperationCompleted(object arg) {
            if ((this.GetComponentXMLZippedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentXMLZippedCompleted(this, new GetComponentXMLZippedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetComponentTopLevelXML(string sessionID, string componentName, int componentVersion) {
            object[] results = this.Invoke("GetComponentTopLevelXML", new object[] {
                        sessionID,
                        componentName,
                        componentVersion});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentTopLevelXML(string sessionID, string componentName, int componentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentTopLevelXML", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetComponentTopLevelXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentTopLevelXMLAsync(string sessionID, string componentName, int componentVersion) {
            this.GetComponentTopLevelXMLAsync(sessionID, componentName, componentVersion, null);
        }
        
        /// <remarks/>
        public void GetComponentTopLevelXMLAsync(string sessionID, string componentName, int componentVersion, object userState) {
            if ((this.GetComponentTopLevelXMLOperationCompleted == null)) {
                this.GetComponentTopLevelXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentTopLevelXMLOperationCompleted);
            }
            this.InvokeAsync("GetComponentTopLevelXML", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, this.GetComponentTopLevelXMLOperationCompleted, userState);
        }
        
        private void OnGetComponentTopLevelXMLOperationCompleted(object arg) {
            if ((this.GetComponentTopLevelXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentTopLevelXMLCompleted(this, new GetComponentTopLevelXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetComponentTopLevelXMLZipped(string sessionID, string componentName, int componentVersion) {
            object[] results = this.Invoke("GetComponentTopLevelXMLZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentTopLevelXMLZipped(string sessionID, string componentName, int componentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentTopLevelXMLZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetComponentTopLevelXMLZipped(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentTopLevelXMLZippedAsync(string sessionID, string componentName, int componentVersion) {
            this.GetComponentTopLevelXMLZippedAsync(sessionID, componentName, componentVersion, null);
        }
        
        /// <remarks/>
        public void GetComponentTopLevelXMLZippedAsync(string sessionID, string componentName, int componentVersion, object userState) {
            if ((this.GetComponentTopLevelXMLZippedOperationCompleted == null)) {
                this.GetComponentTopLevelXMLZippedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentTopLevelXMLZippedOperationCompleted);
            }
            this.InvokeAsync("GetComponentTopLevelXMLZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, this.GetComponentTopLevelXMLZippedOperationCompleted, userState);
        }
        
        private void OnGetComponentTopLevelXMLZippedOperationCompleted(object arg) {
            if ((this.GetComponentTopLevelXMLZippedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentTopLevelXMLZippedCompleted(this, new GetComponentTopLevelXMLZippedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void CreateFolder(string sessionID, string folder) {
            this.Invoke("CreateFolder", new object[] {
                        sessionID,
                        folder});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFolder(string sessionID, string folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFolder", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateFolderAsync(string sessionID, string folder) {
            this.CreateFolderAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void CreateFolderAsync(string sessionID, string folder, object userState) {
            if ((this.CreateFolderOperationCompleted == null)) {
                this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
            }
            this.InvokeAsync("CreateFolder", new object[] {
                        sessionID,
                        folder}, this.CreateFolderOperationCompleted, userState);
        }
        
        private void OnCreateFolderOperationCompleted(object arg) {
            if ((this.CreateFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void DeleteFolder(string sessionID, string folder, bool checkCanDeleteAll) {
            this.Invoke("DeleteFolder", new object[] {
                        sessionID,
                        folder,
                        checkCanDeleteAll});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFolder(string sessionID, string folder, bool checkCanDeleteAll, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFolder", new object[] {
                        sessionID,
                        folder,
                        checkCanDeleteAll}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(string sessionID, string folder, bool checkCanDeleteAll) {
            this.DeleteFolderAsync(sessionID, folder, checkCanDeleteAll, null);
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(string sessionID, string folder, bool checkCanDeleteAll, object userState) {
            if ((this.DeleteFolderOperationCompleted == null)) {
                this.DeleteFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolderOperationCompleted);
            }
            this.InvokeAsync("DeleteFolder", new object[] {
                        sessionID,
                        folder,
                        checkCanDeleteAll}, this.DeleteFolderOperationCompleted, userState);
        }
        
        private void OnDeleteFolderOperationCompleted(object arg) {
            if ((this.DeleteFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void MoveFolder(string sessionID, string oldFolderLocation, string newFolderLocation) {
            this.Invoke("MoveFolder", new object[] {
                        sessionID,
                        oldFolderLocation,
                        newFolderLocation});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveFolder(string sessionID, string oldFolderLocation, string newFolderLocation, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveFolder", new object[] {
                        sessionID,
                        oldFolderLocation,
                        newFolderLocation}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveFolderAsync(string sessionID, string oldFolderLocation, string newFolderLocation) {
            this.MoveFolderAsync(sessionID, oldFolderLocation, newFolderLocation, null);
        }
        
        /// <remarks/>
        public void MoveFolderAsync(string sessionID, string oldFolderLocation, string newFolderLocation, object userState) {
            if ((this.MoveFolderOperationCompleted == null)) {
                this.MoveFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveFolderOperationCompleted);
            }
            this.InvokeAsync("MoveFolder", new object[] {
                        sessionID,
                        oldFolderLocation,
                        newFolderLocation}, this.MoveFolderOperationCompleted, userState);
        }
        
        private void OnMoveFolderOperationCompleted(object arg) {
            if ((this.MoveFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void MoveComponent(string sessionID, string oldComponentLocation, string newComponentLocation) {
            this.Invoke("MoveComponent", new object[] {
                        sessionID,
                        oldComponentLocation,
                        newComponentLocation});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveComponent(string sessionID, string oldComponentLocation, string newComponentLocation, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveComponent", new object[] {
                        sessionID,
                        oldComponentLocation,
                        newComponentLocation}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveComponent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveComponentAsync(string sessionID, string oldComponentLocation, string newComponentLocation) {
            this.MoveComponentAsync(sessionID, oldComponentLocation, newComponentLocation, null);
        }
        
        /// <remarks/>
        public void MoveComponentAsync(string sessionID, string oldComponentLocation, string newComponentLocation, object userState) {
            if ((this.MoveComponentOperationCompleted == null)) {
                this.MoveComponentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveComponentOperationCompleted);
            }
            this.InvokeAsync("MoveComponent", new object[] {
                        sessionID,
                        oldComponentLocation,
                        newComponentLocation}, this.MoveComponentOperationCompleted, userState);
        }
        
        private void OnMoveComponentOperationCompleted(object arg) {
            if ((this.MoveComponentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveComponentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("folderXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetFolderStateTree(string sessionID, string folder) {
            object[] results = this.Invoke("GetFolderStateTree", new object[] {
                        sessionID,
                        folder});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderStateTree(string sessionID, string folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderStateTree", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetFolderStateTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderStateTreeAsync(string sessionID, string folder) {
            this.GetFolderStateTreeAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void GetFolderStateTreeAsync(string sessionID, string folder, object userState) {
            if ((this.GetFolderStateTreeOperationCompleted == null)) {
                this.GetFolderStateTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderStateTreeOperationCompleted);
            }
            this.InvokeAsync("GetFolderStateTree", new object[] {
                        sessionID,
                        folder}, this.GetFolderStateTreeOperationCompleted, userState);
        }
        
        private void OnGetFolderStateTreeOperationCompleted(object arg) {
            if ((this.GetFolderStateTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderStateTreeCompleted(this, new GetFolderStateTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("folderXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetFolderStateTreeZipped(string sessionID, string folder) {
            object[] results = this.Invoke("GetFolderStateTreeZipped", new object[] {
                        sessionID,
                        folder});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderStateTreeZipped(string sessionID, string folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderStateTreeZipped", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetFolderStateTreeZipped(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderStateTreeZippedAsync(string sessionID, string folder) {
            this.GetFolderStateTreeZippedAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void GetFolderStateTreeZippedAsync(string sessionID, string folder, object userState) {
            if ((this.GetFolderStateTreeZippedOperationCompleted == null)) {
                this.GetFolderStateTreeZippedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderStateTreeZippedOperationCompleted);
            }
            this.InvokeAsync("GetFolderStateTreeZipped", new object[] {
                        sessionID,
                        folder}, this.GetFolderStateTreeZippedOperationCompleted, userState);
        }
        
        private void OnGetFolderStateTreeZippedOperationCompleted(object arg) {
            if ((this.GetFolderStateTreeZippedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderStateTreeZippedCompleted(this, new GetFolderStateTreeZippedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("owner")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string GetComponentOwner(string sessionID, string componentName) {
            object[] results = this.Invoke("GetComponentOwner", new object[] {
                        sessionID,
                        componentName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentOwner(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentOwner", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetComponentOwner(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentOwnerAsync(string sessionID, string componentName) {
            this.GetComponentOwnerAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void GetComponentOwnerAsync(string sessionID, string componentName, object userState) {
            if ((this.GetComponentOwnerOperationCompleted == null)) {
                this.GetComponentOwnerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentOwnerOperationCompleted);
            }
            this.InvokeAsync("GetComponentOwner", new object[] {
                        sessionID,
                        componentName}, this.GetComponentOwnerOperationCompleted, userState);
        }
        
        private void OnGetComponentOwnerOperationCompleted(object arg) {
            if ((this.GetComponentOwnerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentOwnerCompleted(this, new GetComponentOwnerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("stateInfo")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string GetComponentStateInfo(string sessionID, string componentName, string key) {
            object[] results = this.Invoke("GetComponentStateInfo", new object[] {
                        sessionID,
                        componentName,
                        key});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentStateInfo(string sessionID, string componentName, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentStateInfo", new object[] {
                        sessionID,
                        componentName,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetComponentStateInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentStateInfoAsync(string sessionID, string componentName, string key) {
            this.GetComponentStateInfoAsync(sessionID, componentName, key, null);
        }
        
        /// <remarks/>
        public void GetComponentStateInfoAsync(string sessionID, string componentName, string key, object userState) {
            if ((this.GetComponentStateInfoOperationCompleted == null)) {
                this.GetComponentStateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentStateInfoOperationCompleted);
            }
            this.InvokeAsync("GetComponentStateInfo", new object[] {
                        sessionID,
                        componentName,
                        key}, this.GetComponentStateInfoOperationCompleted, userState);
        }
        
        private void OnGetComponentStateInfoOperationCompleted(object arg) {
            if ((this.GetComponentStateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentStateInfoCompleted(this, new GetComponentStateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ComponentVersion GetComponentVersion(string sessionID, string componentName, int componentVersion) {
            object[] results = this.Invoke("GetComponentVersion", new object[] {
                        sessionID,
                        componentName,
                        componentVersion});
            return ((ComponentVersion)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentVersion(string sessionID, string componentName, int componentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentVersion", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComponentVersion EndGetComponentVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ComponentVersion)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentVersionAsync(string sessionID, string componentName, int componentVersion) {
            this.GetComponentVersionAsync(sessionID, componentName, componentVersion, null);
        }
        
        /// <remarks/>
        public void GetComponentVersionAsync(string sessionID, string componentName, int componentVersion, object userState) {
            if ((this.GetComponentVersionOperationCompleted == null)) {
                this.GetComponentVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentVersionOperationCompleted);
            }
            this.InvokeAsync("GetComponentVersion", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, this.GetComponentVersionOperationCompleted, userState);
        }
        
        private void OnGetComponentVersionOperationCompleted(object arg) {
            if ((this.GetComponentVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentVersionCompleted(this, new GetComponentVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ComponentVersion GetComponentVersionZipped(string sessionID, string componentName, int componentVersion) {
            object[] results = this.Invoke("GetComponentVersionZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion});
            return ((ComponentVersion)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentVersionZipped(string sessionID, string componentName, int componentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentVersionZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComponentVersion EndGetComponentVersionZipped(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ComponentVersion)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentVersionZippedAsync(string sessionID, string componentName, int componentVersion) {
            this.GetComponentVersionZippedAsync(sessionID, componentName, componentVersion, null);
        }
        
        /// <remarks/>
        public void GetComponentVersionZippedAsync(string sessionID, string componentName, int componentVersion, object userState) {
            if ((this.GetComponentVersionZippedOperationCompleted == null)) {
                this.GetComponentVersionZippedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentVersionZippedOperationCompleted);
            }
            this.InvokeAsync("GetComponentVersionZipped", new object[] {
                        sessionID,
                        componentName,
                        componentVersion}, this.GetComponentVersionZippedOperationCompleted, userState);
        }
        
        private void OnGetComponentVersionZippedOperationCompleted(object arg) {
            if ((this.GetComponentVersionZippedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentVersionZippedCompleted(this, new GetComponentVersionZippedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("versions")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public int[] GetComponentVersions(string sessionID, string componentName) {
            object[] results = this.Invoke("GetComponentVersions", new object[] {
                        sessionID,
                        componentName});
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentVersions(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentVersions", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndGetComponentVersions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentVersionsAsync(string sessionID, string componentName) {
            this.GetComponentVersionsAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void GetComponentVersionsAsync(string sessionID, string componentName, object userState) {
            if ((this.GetComponentVersionsOperationCompleted == null)) {
                this.GetComponentVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentVersionsOperationCompleted);
            }
            this.InvokeAsync("GetComponentVersions", new object[] {
                        sessionID,
                        componentName}, this.GetComponentVersionsOperationCompleted, userState);
        }
        
        private void OnGetComponentVersionsOperationCompleted(object arg) {
            if ((this.GetComponentVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentVersionsCompleted(this, new GetComponentVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("newComponentGUID")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string RegisterComponent(string sessionID, string folder, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] componentXML) {
            object[] results = this.Invoke("RegisterComponent", new object[] {
                        sessionID,
                        folder,
                        componentXML});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterComponent(string sessionID, string folder, byte[] componentXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterComponent", new object[] {
                        sessionID,
                        folder,
                        componentXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterComponent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterComponentAsync(string sessionID, string folder, byte[] componentXML) {
            this.RegisterComponentAsync(sessionID, folder, componentXML, null);
        }
        
        /// <remarks/>
        public void RegisterComponentAsync(string sessionID, string folder, byte[] componentXML, object userState) {
            if ((this.RegisterComponentOperationCompleted == null)) {
                this.RegisterComponentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterComponentOperationCompleted);
            }
            this.InvokeAsync("RegisterComponent", new object[] {
                        sessionID,
                        folder,
                        componentXML}, this.RegisterComponentOperationCompleted, userState);
        }
        
        private void OnRegisterComponentOperationCompleted(object arg) {
            if ((this.RegisterComponentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterComponentCompleted(this, new RegisterComponentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("newComponentGUID")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string RegisterComponentZipped(string sessionID, string folder, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] componentXML) {
            object[] results = this.Invoke("RegisterComponentZipped", new object[] {
                        sessionID,
                        folder,
                        componentXML});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterComponentZipped(string sessionID, string folder, byte[] componentXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterComponentZipped", new object[] {
                        sessionID,
                        folder,
                        componentXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterComponentZipped(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterComponentZippedAsync(string sessionID, string folder, byte[] componentXML) {
            this.RegisterComponentZippedAsync(sessionID, folder, componentXML, null);
        }
        
        /// <remarks/>
        public void RegisterComponentZippedAsync(string sessionID, string folder, byte[] componentXML, object userState) {
            if ((this.RegisterComponentZippedOperationCompleted == null)) {
                this.RegisterComponentZippedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterComponentZippedOperationCompleted);
            }
            this.InvokeAsync("RegisterComponentZipped", new object[] {
                        sessionID,
                        folder,
                        componentXML}, this.RegisterComponentZippedOperationCompleted, userState);
        }
        
        private void OnRegisterComponentZippedOperationCompleted(object arg) {
            if ((this.RegisterComponentZippedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterComponentZippedCompleted(this, new RegisterComponentZippedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("serverReturns")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public NameValuePair[] RegisterComponentZipped2(string sessionID, string folder, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] componentXML) {
            object[] results = this.Invoke("RegisterComponentZipped2", new object[] {
                        sessionID,
                        folder,
                        componentXML});
            return ((NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterComponentZipped2(string sessionID, string folder, byte[] componentXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterComponentZipped2", new object[] {
                        sessionID,
                        folder,
                        componentXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public NameValuePair[] EndRegisterComponentZipped2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public void RegisterComponentZipped2Async(string sessionID, string folder, byte[] componentXML) {
            this.RegisterComponentZipped2Async(sessionID, folder, componentXML, null);
        }
        
        /// <remarks/>
        public void RegisterComponentZipped2Async(string sessionID, string folder, byte[] componentXML, object userState) {
            if ((this.RegisterComponentZipped2OperationCompleted == null)) {
                this.RegisterComponentZipped2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterComponentZipped2OperationCompleted);
            }
            this.InvokeAsync("RegisterComponentZipped2", new object[] {
                        sessionID,
                        folder,
                        componentXML}, this.RegisterComponentZipped2OperationCompleted, userState);
        }
        
        private void OnRegisterComponentZipped2OperationCompleted(object arg) {
            if ((this.RegisterComponentZipped2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterComponentZipped2Completed(this, new RegisterComponentZipped2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void UnRegisterComponent(string sessionID, string fullComponentPath) {
            this.Invoke("UnRegisterComponent", new object[] {
                        sessionID,
                        fullComponentPath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnRegisterComponent(string sessionID, string fullComponentPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnRegisterComponent", new object[] {
                        sessionID,
                        fullComponentPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnRegisterComponent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnRegisterComponentAsync(string sessionID, string fullComponentPath) {
            this.UnRegisterComponentAsync(sessionID, fullComponentPath, null);
        }
        
        /// <remarks/>
        public void UnRegisterComponentAsync(string sessionID, string fullComponentPath, object userState) {
            if ((this.UnRegisterComponentOperationCompleted == null)) {
                this.UnRegisterComponentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnRegisterComponentOperationCompleted);
            }
            this.InvokeAsync("UnRegisterComponent", new object[] {
                        sessionID,
                        fullComponentPath}, this.UnRegisterComponentOperationCompleted, userState);
        }
        
        private void OnUnRegisterComponentOperationCompleted(object arg) {
            if ((this.UnRegisterComponentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnRegisterComponentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("lastModified")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public int GetLastModifiedStamp(string sessionID, string category) {
            object[] results = this.Invoke("GetLastModifiedStamp", new object[] {
                        sessionID,
                        category});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLastModifiedStamp(string sessionID, string category, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLastModifiedStamp", new object[] {
                        sessionID,
                        category}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetLastModifiedStamp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetLastModifiedStampAsync(string sessionID, string category) {
            this.GetLastModifiedStampAsync(sessionID, category, null);
        }
        
        /// <remarks/>
        public void GetLastModifiedStampAsync(string sessionID, string category, object userState) {
            if ((this.GetLastModifiedStampOperationCompleted == null)) {
                this.GetLastModifiedStampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLastModifiedStampOperationCompleted);
            }
            this.InvokeAsync("GetLastModifiedStamp", new object[] {
                        sessionID,
                        category}, this.GetLastModifiedStampOperationCompleted, userState);
        }
        
        private void OnGetLastModifiedStampOperationCompleted(object arg) {
            if ((this.GetLastModifiedStampCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLastModifiedStampCompleted(this, new GetLastModifiedStampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("objectXML", DataType="base64Binary")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public byte[] GetDataObject(string sessionID, string name) {
            object[] results = this.Invoke("GetDataObject", new object[] {
                        sessionID,
                        name});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataObject(string sessionID, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataObject", new object[] {
                        sessionID,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetDataObject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDataObjectAsync(string sessionID, string name) {
            this.GetDataObjectAsync(sessionID, name, null);
        }
        
        /// <remarks/>
        public void GetDataObjectAsync(string sessionID, string name, object userState) {
            if ((this.GetDataObjectOperationCompleted == null)) {
                this.GetDataObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataObjectOperationCompleted);
            }
            this.InvokeAsync("GetDataObject", new object[] {
                        sessionID,
                        name}, this.GetDataObjectOperationCompleted, userState);
        }
        
        private void OnGetDataObjectOperationCompleted(object arg) {
            if ((this.GetDataObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataObjectCompleted(this, new GetDataObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void SaveDataObject(string sessionID, string name, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] objectXML) {
            this.Invoke("SaveDataObject", new object[] {
                        sessionID,
                        name,
                        objectXML});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveDataObject(string sessionID, string name, byte[] objectXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveDataObject", new object[] {
                        sessionID,
                        name,
                        objectXML}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSaveDataObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SaveDataObjectAsync(string sessionID, string name, byte[] objectXML) {
            this.SaveDataObjectAsync(sessionID, name, objectXML, null);
        }
        
        /// <remarks/>
        public void SaveDataObjectAsync(string sessionID, string name, byte[] objectXML, object userState) {
            if ((this.SaveDataObjectOperationCompleted == null)) {
                this.SaveDataObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDataObjectOperationCompleted);
            }
            this.InvokeAsync("SaveDataObject", new object[] {
                        sessionID,
                        name,
                        objectXML}, this.SaveDataObjectOperationCompleted, userState);
        }
        
        private void OnSaveDataObjectOperationCompleted(object arg) {
            if ((this.SaveDataObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDataObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("exists")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public int DoesDataObjectExist(string sessionID, string name) {
            object[] results = this.Invoke("DoesDataObjectExist", new object[] {
                        sessionID,
                        name});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDoesDataObjectExist(string sessionID, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DoesDataObjectExist", new object[] {
                        sessionID,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDoesDataObjectExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DoesDataObjectExistAsync(string sessionID, string name) {
            this.DoesDataObjectExistAsync(sessionID, name, null);
        }
        
        /// <remarks/>
        public void DoesDataObjectExistAsync(string sessionID, string name, object userState) {
            if ((this.DoesDataObjectExistOperationCompleted == null)) {
                this.DoesDataObjectExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesDataObjectExistOperationCompleted);
            }
            this.InvokeAsync("DoesDataObjectExist", new object[] {
                        sessionID,
                        name}, this.DoesDataObjectExistOperationCompleted, userState);
        }
        
        private void OnDoesDataObjectExistOperationCompleted(object arg) {
            if ((this.DoesDataObjectExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoesDataObjectExistCompleted(this, new DoesDataObjectExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentNames")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] GetComponentNames(string sessionID, string folder) {
            object[] results = this.Invoke("GetComponentNames", new object[] {
                        sessionID,
                        folder});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentNames(string sessionID, string folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentNames", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetComponentNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentNamesAsync(string sessionID, string folder) {
            this.GetComponentNamesAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void GetComponentNamesAsync(string sessionID, string folder, object userState) {
            if ((this.GetComponentNamesOperationCompleted == null)) {
                this.GetComponentNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentNamesOperationCompleted);
            }
            this.InvokeAsync("GetComponentNames", new object[] {
                        sessionID,
                        folder}, this.GetComponentNamesOperationCompleted, userState);
        }
        
        private void OnGetComponentNamesOperationCompleted(object arg) {
            if ((this.GetComponentNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentNamesCompleted(this, new GetComponentNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("protocolNames")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] GetProtocolNames(string sessionID, string folder, int flags) {
            object[] results = this.Invoke("GetProtocolNames", new object[] {
                        sessionID,
                        folder,
                        flags});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProtocolNames(string sessionID, string folder, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProtocolNames", new object[] {
                        sessionID,
                        folder,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetProtocolNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetProtocolNamesAsync(string sessionID, string folder, int flags) {
            this.GetProtocolNamesAsync(sessionID, folder, flags, null);
        }
        
        /// <remarks/>
        public void GetProtocolNamesAsync(string sessionID, string folder, int flags, object userState) {
            if ((this.GetProtocolNamesOperationCompleted == null)) {
                this.GetProtocolNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProtocolNamesOperationCompleted);
            }
            this.InvokeAsync("GetProtocolNames", new object[] {
                        sessionID,
                        folder,
                        flags}, this.GetProtocolNamesOperationCompleted, userState);
        }
        
        private void OnGetProtocolNamesOperationCompleted(object arg) {
            if ((this.GetProtocolNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProtocolNamesCompleted(this, new GetProtocolNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("folderNames")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] GetFolderNames(string sessionID, string folder) {
            object[] results = this.Invoke("GetFolderNames", new object[] {
                        sessionID,
                        folder});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderNames(string sessionID, string folder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderNames", new object[] {
                        sessionID,
                        folder}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetFolderNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderNamesAsync(string sessionID, string folder) {
            this.GetFolderNamesAsync(sessionID, folder, null);
        }
        
        /// <remarks/>
        public void GetFolderNamesAsync(string sessionID, string folder, object userState) {
            if ((this.GetFolderNamesOperationCompleted == null)) {
                this.GetFolderNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderNamesOperationCompleted);
            }
            this.InvokeAsync("GetFolderNames", new object[] {
                        sessionID,
                        folder}, this.GetFolderNamesOperationCompleted, userState);
        }
        
        private void OnGetFolderNamesOperationCompleted(object arg) {
            if ((this.GetFolderNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderNamesCompleted(this, new GetFolderNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("folderContents")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string GetXMLDBFolderContents(string sessionID, string folder, int flags) {
            object[] results = this.Invoke("GetXMLDBFolderContents", new object[] {
                        sessionID,
                        folder,
                        flags});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetXMLDBFolderContents(string sessionID, string folder, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetXMLDBFolderContents", new object[] {
                        sessionID,
                        folder,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetXMLDBFolderContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetXMLDBFolderContentsAsync(string sessionID, string folder, int flags) {
            this.GetXMLDBFolderContentsAsync(sessionID, folder, flags, null);
        }
        
        /// <remarks/>
        public void GetXMLDBFolderContentsAsync(string sessionID, string folder, int flags, object userState) {
            if ((this.GetXMLDBFolderContentsOperationCompleted == null)) {
                this.GetXMLDBFolderContentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetXMLDBFolderContentsOperationCompleted);
            }
            this.InvokeAsync("GetXMLDBFolderContents", new object[] {
                        sessionID,
                        folder,
                        flags}, this.GetXMLDBFolderContentsOperationCompleted, userState);
        }
        
        private void OnGetXMLDBFolderContentsOperationCompleted(object arg) {
            if ((this.GetXMLDBFolderContentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetXMLDBFolderContentsCompleted(this, new GetXMLDBFolderContentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("userNames")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] GetUserNames(string sessionID) {
            object[] results = this.Invoke("GetUserNames", new object[] {
                        sessionID});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserNames(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserNames", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetUserNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUserNamesAsync(string sessionID) {
            this.GetUserNamesAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetUserNamesAsync(string sessionID, object userState) {
            if ((this.GetUserNamesOperationCompleted == null)) {
                this.GetUserNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserNamesOperationCompleted);
            }
            this.InvokeAsync("GetUserNames", new object[] {
                        sessionID}, this.GetUserNamesOperationCompleted, userState);
        }
        
        private void OnGetUserNamesOperationCompleted(object arg) {
            if ((this.GetUserNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserNamesCompleted(this, new GetUserNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("fullPath")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string FindComponentPath(string sessionID, string componentName) {
            object[] results = this.Invoke("FindComponentPath", new object[] {
                        sessionID,
                        componentName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindComponentPath(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindComponentPath", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndFindComponentPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void FindComponentPathAsync(string sessionID, string componentName) {
            this.FindComponentPathAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void FindComponentPathAsync(string sessionID, string componentName, object userState) {
            if ((this.FindComponentPathOperationCompleted == null)) {
                this.FindComponentPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindComponentPathOperationCompleted);
            }
            this.InvokeAsync("FindComponentPath", new object[] {
                        sessionID,
                        componentName}, this.FindComponentPathOperationCompleted, userState);
        }
        
        private void OnFindComponentPathOperationCompleted(object arg) {
            if ((this.FindComponentPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindComponentPathCompleted(this, new FindComponentPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("calcProperties")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] GetCalculableProperties(string sessionID) {
            object[] results = this.Invoke("GetCalculableProperties", new object[] {
                        sessionID});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCalculableProperties(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCalculableProperties", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetCalculableProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCalculablePropertiesAsync(string sessionID) {
            this.GetCalculablePropertiesAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetCalculablePropertiesAsync(string sessionID, object userState) {
            if ((this.GetCalculablePropertiesOperationCompleted == null)) {
                this.GetCalculablePropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCalculablePropertiesOperationCompleted);
            }
            this.InvokeAsync("GetCalculableProperties", new object[] {
                        sessionID}, this.GetCalculablePropertiesOperationCompleted, userState);
        }
        
        private void OnGetCalculablePropertiesOperationCompleted(object arg) {
            if ((this.GetCalculablePropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCalculablePropertiesCompleted(this, new GetCalculablePropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("componentNames")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string[] FindComponentsForCalculableProperty(string sessionID, string propertyName) {
            object[] results = this.Invoke("FindComponentsForCalculableProperty", new object[] {
                        sessionID,
                        propertyName});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindComponentsForCalculableProperty(string sessionID, string propertyName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindComponentsForCalculableProperty", new object[] {
                        sessionID,
                        propertyName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndFindComponentsForCalculableProperty(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void FindComponentsForCalculablePropertyAsync(string sessionID, string propertyName) {
            this.FindComponentsForCalculablePropertyAsync(sessionID, propertyName, null);
        }
        
        /// <remarks/>
        public void FindComponentsForCalculablePropertyAsync(string sessionID, string propertyName, object userState) {
            if ((this.FindComponentsForCalculablePropertyOperationCompleted == null)) {
                this.FindComponentsForCalculablePropertyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindComponentsForCalculablePropertyOperationCompleted);
            }
            this.InvokeAsync("FindComponentsForCalculableProperty", new object[] {
                        sessionID,
                        propertyName}, this.FindComponentsForCalculablePropertyOperationCompleted, userState);
        }
        
        private void OnFindComponentsForCalculablePropertyOperationCompleted(object arg) {
            if ((this.FindComponentsForCalculablePropertyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindComponentsForCalculablePropertyCompleted(this, new FindComponentsForCalculablePropertyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ComponentInfo GetComponentInfo(string sessionID, string componentName) {
            object[] results = this.Invoke("GetComponentInfo", new object[] {
                        sessionID,
                        componentName});
            return ((ComponentInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentInfo(string sessionID, string componentName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentInfo", new object[] {
                        sessionID,
                        componentName}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComponentInfo EndGetComponentInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ComponentInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentInfoAsync(string sessionID, string componentName) {
            this.GetComponentInfoAsync(sessionID, componentName, null);
        }
        
        /// <remarks/>
        public void GetComponentInfoAsync(string sessionID, string componentName, object userState) {
            if ((this.GetComponentInfoOperationCompleted == null)) {
                this.GetComponentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentInfoOperationCompleted);
            }
            this.InvokeAsync("GetComponentInfo", new object[] {
                        sessionID,
                        componentName}, this.GetComponentInfoOperationCompleted, userState);
        }
        
        private void OnGetComponentInfoOperationCompleted(object arg) {
            if ((this.GetComponentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentInfoCompleted(this, new GetComponentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ComponentInfo2 GetComponentInfo2(string sessionID, string componentName, int flags) {
            object[] results = this.Invoke("GetComponentInfo2", new object[] {
                        sessionID,
                        componentName,
                        flags});
            return ((ComponentInfo2)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetComponentInfo2(string sessionID, string componentName, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetComponentInfo2", new object[] {
                        sessionID,
                        componentName,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComponentInfo2 EndGetComponentInfo2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ComponentInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void GetComponentInfo2Async(string sessionID, string componentName, int flags) {
            this.GetComponentInfo2Async(sessionID, componentName, flags, null);
        }
        
        /// <remarks/>
        public void GetComponentInfo2Async(string sessionID, string componentName, int flags, object userState) {
            if ((this.GetComponentInfo2OperationCompleted == null)) {
                this.GetComponentInfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetComponentInfo2OperationCompleted);
            }
            this.InvokeAsync("GetComponentInfo2", new object[] {
                        sessionID,
                        componentName,
                        flags}, this.GetComponentInfo2OperationCompleted, userState);
        }
        
        private void OnGetComponentInfo2OperationCompleted(object arg) {
            if ((this.GetComponentInfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetComponentInfo2Completed(this, new GetComponentInfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ParameterInfo2 FindParameterInfo2(string sessionID, string componentName, string parameterName, int flags) {
            object[] results = this.Invoke("FindParameterInfo2", new object[] {
                        sessionID,
                        componentName,
                        parameterName,
                        flags});
            return ((ParameterInfo2)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindParameterInfo2(string sessionID, string componentName, string parameterName, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindParameterInfo2", new object[] {
                        sessionID,
                        componentName,
                        parameterName,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public ParameterInfo2 EndFindParameterInfo2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ParameterInfo2)(results[0]));
        }
        
        /// <remarks/>
        public void FindParameterInfo2Async(string sessionID, string componentName, string parameterName, int flags) {
            this.FindParameterInfo2Async(sessionID, componentName, parameterName, flags, null);
        }
        
        /// <remarks/>
        public void FindParameterInfo2Async(string sessionID, string componentName, string parameterName, int flags, object userState) {
            if ((this.FindParameterInfo2OperationCompleted == null)) {
                this.FindParameterInfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindParameterInfo2OperationCompleted);
            }
            this.InvokeAsync("FindParameterInfo2", new object[] {
                        sessionID,
                        componentName,
                        parameterName,
                        flags}, this.FindParameterInfo2OperationCompleted, userState);
        }
        
        private void OnFindParameterInfo2OperationCompleted(object arg) {
            if ((this.FindParameterInfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindParameterInfo2Completed(this, new FindParameterInfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public ValidateParametersInfo[] ValidateParameters(string sessionID, string componentName, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] ref byte[] validationState, NameValuePair[] parameterValues) {
            object[] results = this.Invoke("ValidateParameters", new object[] {
                        sessionID,
                        componentName,
                        validationState,
                        parameterValues});
            validationState = ((byte[])(results[1]));
            return ((ValidateParametersInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateParameters(string sessionID, string componentName, byte[] validationState, NameValuePair[] parameterValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateParameters", new object[] {
                        sessionID,
                        componentName,
                        validationState,
                        parameterValues}, callback, asyncState);
        }
        
        /// <remarks/>
        public ValidateParametersInfo[] EndValidateParameters(System.IAsyncResult asyncResult, out byte[] validationState) {
            object[] results = this.EndInvoke(asyncResult);
            validationState = ((byte[])(results[1]));
            return ((ValidateParametersInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ValidateParametersAsync(string sessionID, string componentName, byte[] validationState, NameValuePair[] parameterValues) {
            this.ValidateParametersAsync(sessionID, componentName, validationState, parameterValues, null);
        }
        
        /// <remarks/>
        public void ValidateParametersAsync(string sessionID, string componentName, byte[] validationState, NameValuePair[] parameterValues, object userState) {
            if ((this.ValidateParametersOperationCompleted == null)) {
                this.ValidateParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateParametersOperationCompleted);
            }
            this.InvokeAsync("ValidateParameters", new object[] {
                        sessionID,
                        componentName,
                        validationState,
                        parameterValues}, this.ValidateParametersOperationCompleted, userState);
        }
        
        private void OnValidateParametersOperationCompleted(object arg) {
            if ((this.ValidateParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateParametersCompleted(this, new ValidateParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.SoapElementAttribute("hwAddress")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public string GetHWAddress(string sessionID) {
            object[] results = this.Invoke("GetHWAddress", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetHWAddress(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHWAddress", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetHWAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetHWAddressAsync(string sessionID) {
            this.GetHWAddressAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetHWAddressAsync(string sessionID, object userState) {
            if ((this.GetHWAddressOperationCompleted == null)) {
                this.GetHWAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHWAddressOperationCompleted);
            }
            this.InvokeAsync("GetHWAddress", new object[] {
                        sessionID}, this.GetHWAddressOperationCompleted, userState);
        }
        
        private void OnGetHWAddressOperationCompleted(object arg) {
            if ((this.GetHWAddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHWAddressCompleted(this, new GetHWAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
