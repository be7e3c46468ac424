namespace evsatia.Version4_5_Xmldb {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecXMLDBBinding", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ParameterInfo))]
    public partial class EvviTecXMLDB : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SetUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentTopLevelXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderStateTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentOwnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnRegisterComponentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLastModifiedStampOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDataObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoesDataObjectExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindComponentPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCalculablePropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindComponentsForCalculablePropertyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetComponentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserFolderOperationCompleted;
        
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public event SetUserCompletedEventHandler SetUserCompleted;
        
        /// <remarks/>
        public event FindUserCompletedEventHandler FindUserCompleted;
        
        /// <remarks/>
        public event GetComponentXMLCompletedEventHandler GetComponentXMLCompleted;
        
        /// <remarks/>
        public event GetComponentTopLevelXMLCompletedEventHandler GetComponentTopLevelXMLCompleted;
        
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
        public event GetComponentOwnerCompletedEventHandler GetComponentOwnerCompleted;
        
        /// <remarks/>
        public event GetComponentVersionCompletedEventHandler GetComponentVersionCompleted;
        
        /// <remarks/>
        public event GetComponentVersionsCompletedEventHandler GetComponentVersionsCompleted;
        
        /// <remarks/>
        public event RegisterComponentCompletedEventHandler RegisterComponentCompleted;
        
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
        public event GetFolderNamesCompletedEventHandler GetFolderNamesCompleted;
        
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
        public event GetUserFolderCompletedEventHandler GetUserFolderCompleted;
        
        /// <remarks/>
        public event SetUserFolderCompletedEventHandler SetUserFolderCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void SetUser(string sessionID, string username) {
            this.Invoke("SetUser", new object[] {
                        sessionID,
                        username});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetUser(string sessionID, string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUser", new object[] {
                        sessionID,
                        username}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetUserAsync(string sessionID, string username) {
            this.SetUserAsync(sessionID, username, null);
        }
        
        /// <remarks/>
        public void SetUserAsync(string sessionID, string username, object userState) {
            if ((this.SetUserOperationCompleted == null)) {
                this.SetUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserOperationCompleted);
            }
            this.InvokeAsync("SetUser", new object[] {
                        sessionID,
                        username}, this.SetUserOperationCompleted, userState);
        }
        
        private void OnSetUserOperationCompleted(object arg) {
            if ((this.SetUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("user")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("componentXML", DataType="base64Binary")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("folderXML", DataType="base64Binary")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("owner")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("versions")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("newComponentGUID")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("lastModified")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("objectXML", DataType="base64Binary")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("exists")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("componentNames")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("folderNames")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("userNames")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("fullPath")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("calcProperties")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("componentNames")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("userDB", DataType="base64Binary")]
        public byte[] GetUserFolder(string sessionID, int flags) {
            object[] results = this.Invoke("GetUserFolder", new object[] {
                        sessionID,
                        flags});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserFolder(string sessionID, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserFolder", new object[] {
                        sessionID,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetUserFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUserFolderAsync(string sessionID, int flags) {
            this.GetUserFolderAsync(sessionID, flags, null);
        }
        
        /// <remarks/>
        public void GetUserFolderAsync(string sessionID, int flags, object userState) {
            if ((this.GetUserFolderOperationCompleted == null)) {
                this.GetUserFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserFolderOperationCompleted);
            }
            this.InvokeAsync("GetUserFolder", new object[] {
                        sessionID,
                        flags}, this.GetUserFolderOperationCompleted, userState);
        }
        
        private void OnGetUserFolderOperationCompleted(object arg) {
            if ((this.GetUserFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserFolderCompleted(this, new GetUserFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void SetUserFolder(string sessionID, int flags, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] userDB) {
            this.Invoke("SetUserFolder", new object[] {
                        sessionID,
                        flags,
                        userDB});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetUserFolder(string sessionID, int flags, byte[] userDB, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserFolder", new object[] {
                        sessionID,
                        flags,
                        userDB}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetUserFolder(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetUserFolderAsync(string sessionID, int flags, byte[] userDB) {
            this.SetUserFolderAsync(sessionID, flags, userDB, null);
        }
        
        /// <remarks/>
        public void SetUserFolderAsync(string sessionID, int flags, byte[] userDB, object userState) {
            if ((this.SetUserFolderOperationCompleted == null)) {
                this.SetUserFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserFolderOperationCompleted);
            }
            this.InvokeAsync("SetUserFolder", new object[] {
                        sessionID,
                        flags,
                        userDB}, this.SetUserFolderOperationCompleted, userState);
        }
        
        private void OnSetUserFolderOperationCompleted(object arg) {
            if ((this.SetUserFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserFolderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
