#pragma warning disable 1591

namespace evsatia.EvviTecLocator {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecLocator", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ServerConfigDetail))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Job))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(NameValuePair))]
    public class EvviTecLocator : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ListMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetValidSessionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConfigurationSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConfigurationSettingsSecureOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEndpointOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEndpoint2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllJobsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllJobsWithDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPipelinePilotClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckClientTypeCompatibilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPackageNameMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHWAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRolesMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserRolesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetValidSessionID2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerRootForHostOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EvviTecLocator() {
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
        
        public event ListMethodsCompletedEventHandler ListMethodsCompleted;
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event GetValidSessionIDCompletedEventHandler GetValidSessionIDCompleted;
        
        public event GetConfigurationSettingsCompletedEventHandler GetConfigurationSettingsCompleted;
        
        public event GetConfigurationSettingsSecureCompletedEventHandler GetConfigurationSettingsSecureCompleted;
        
        public event GetEndpointCompletedEventHandler GetEndpointCompleted;
        
        public event GetEndpoint2CompletedEventHandler GetEndpoint2Completed;
        
        public event GetAllJobsCompletedEventHandler GetAllJobsCompleted;
        
        public event GetAllJobsWithDetailsCompletedEventHandler GetAllJobsWithDetailsCompleted;
        
        public event GetMessagesCompletedEventHandler GetMessagesCompleted;
        
        public event CheckPipelinePilotClientVersionCompletedEventHandler CheckPipelinePilotClientVersionCompleted;
        
        public event CheckClientTypeCompatibilityCompletedEventHandler CheckClientTypeCompatibilityCompleted;
        
        public event GetPackageNameMapCompletedEventHandler GetPackageNameMapCompleted;
        
        public event GetHWAddressCompletedEventHandler GetHWAddressCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event GetRolesMapCompletedEventHandler GetRolesMapCompleted;
        
        public event GetUserRolesCompletedEventHandler GetUserRolesCompleted;
        
        public event GetServerConfigCompletedEventHandler GetServerConfigCompleted;
        
        public event GetValidSessionID2CompletedEventHandler GetValidSessionID2Completed;
        
        public event GetServerRootForHostCompletedEventHandler GetServerRootForHostCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("methods")]
        public string ListMethods(string sessionID) {
            object[] results = this.Invoke("ListMethods", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginListMethods(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListMethods", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public string EndListMethods(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ListMethodsAsync(string sessionID) {
            this.ListMethodsAsync(sessionID, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("sessionID")]
        public string Login(string name, string password, string clientType, string clientVersion, string clientMachine) {
            object[] results = this.Invoke("Login", new object[] {
                        name,
                        password,
                        clientType,
                        clientVersion,
                        clientMachine});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginLogin(string name, string password, string clientType, string clientVersion, string clientMachine, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        name,
                        password,
                        clientType,
                        clientVersion,
                        clientMachine}, callback, asyncState);
        }
        
        public string EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void LoginAsync(string name, string password, string clientType, string clientVersion, string clientMachine) {
            this.LoginAsync(name, password, clientType, clientVersion, clientMachine, null);
        }
        
        public void LoginAsync(string name, string password, string clientType, string clientVersion, string clientMachine, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        name,
                        password,
                        clientType,
                        clientVersion,
                        clientMachine}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("validSessionID")]
        public string GetValidSessionID(string sessionID, string clientType, string clientVersion, string clientMachine, out string username) {
            object[] results = this.Invoke("GetValidSessionID", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine});
            username = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetValidSessionID(string sessionID, string clientType, string clientVersion, string clientMachine, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetValidSessionID", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine}, callback, asyncState);
        }
        
        public string EndGetValidSessionID(System.IAsyncResult asyncResult, out string username) {
            object[] results = this.EndInvoke(asyncResult);
            username = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetValidSessionIDAsync(string sessionID, string clientType, string clientVersion, string clientMachine) {
            this.GetValidSessionIDAsync(sessionID, clientType, clientVersion, clientMachine, null);
        }
        
        public void GetValidSessionIDAsync(string sessionID, string clientType, string clientVersion, string clientMachine, object userState) {
            if ((this.GetValidSessionIDOperationCompleted == null)) {
                this.GetValidSessionIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetValidSessionIDOperationCompleted);
            }
            this.InvokeAsync("GetValidSessionID", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine}, this.GetValidSessionIDOperationCompleted, userState);
        }
        
        private void OnGetValidSessionIDOperationCompleted(object arg) {
            if ((this.GetValidSessionIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetValidSessionIDCompleted(this, new GetValidSessionIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("settings")]
        public NameValuePair[] GetConfigurationSettings() {
            object[] results = this.Invoke("GetConfigurationSettings", new object[0]);
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetConfigurationSettings(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConfigurationSettings", new object[0], callback, asyncState);
        }
        
        public NameValuePair[] EndGetConfigurationSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetConfigurationSettingsAsync() {
            this.GetConfigurationSettingsAsync(null);
        }
        
        public void GetConfigurationSettingsAsync(object userState) {
            if ((this.GetConfigurationSettingsOperationCompleted == null)) {
                this.GetConfigurationSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfigurationSettingsOperationCompleted);
            }
            this.InvokeAsync("GetConfigurationSettings", new object[0], this.GetConfigurationSettingsOperationCompleted, userState);
        }
        
        private void OnGetConfigurationSettingsOperationCompleted(object arg) {
            if ((this.GetConfigurationSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetConfigurationSettingsCompleted(this, new GetConfigurationSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("settings")]
        public NameValuePair[] GetConfigurationSettingsSecure(string sessionID, int flags) {
            object[] results = this.Invoke("GetConfigurationSettingsSecure", new object[] {
                        sessionID,
                        flags});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetConfigurationSettingsSecure(string sessionID, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConfigurationSettingsSecure", new object[] {
                        sessionID,
                        flags}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetConfigurationSettingsSecure(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetConfigurationSettingsSecureAsync(string sessionID, int flags) {
            this.GetConfigurationSettingsSecureAsync(sessionID, flags, null);
        }
        
        public void GetConfigurationSettingsSecureAsync(string sessionID, int flags, object userState) {
            if ((this.GetConfigurationSettingsSecureOperationCompleted == null)) {
                this.GetConfigurationSettingsSecureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfigurationSettingsSecureOperationCompleted);
            }
            this.InvokeAsync("GetConfigurationSettingsSecure", new object[] {
                        sessionID,
                        flags}, this.GetConfigurationSettingsSecureOperationCompleted, userState);
        }
        
        private void OnGetConfigurationSettingsSecureOperationCompleted(object arg) {
            if ((this.GetConfigurationSettingsSecureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetConfigurationSettingsSecureCompleted(this, new GetConfigurationSettingsSecureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("url")]
        public string GetEndpoint(string name) {
            object[] results = this.Invoke("GetEndpoint", new object[] {
                        name});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetEndpoint(string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEndpoint", new object[] {
                        name}, callback, asyncState);
        }
        
        public string EndGetEndpoint(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetEndpointAsync(string name) {
            this.GetEndpointAsync(name, null);
        }
        
        public void GetEndpointAsync(string name, object userState) {
            if ((this.GetEndpointOperationCompleted == null)) {
                this.GetEndpointOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEndpointOperationCompleted);
            }
            this.InvokeAsync("GetEndpoint", new object[] {
                        name}, this.GetEndpointOperationCompleted, userState);
        }
        
        private void OnGetEndpointOperationCompleted(object arg) {
            if ((this.GetEndpointCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEndpointCompleted(this, new GetEndpointCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("url")]
        public string GetEndpoint2(string sessionID, string name, int flags) {
            object[] results = this.Invoke("GetEndpoint2", new object[] {
                        sessionID,
                        name,
                        flags});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetEndpoint2(string sessionID, string name, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEndpoint2", new object[] {
                        sessionID,
                        name,
                        flags}, callback, asyncState);
        }
        
        public string EndGetEndpoint2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetEndpoint2Async(string sessionID, string name, int flags) {
            this.GetEndpoint2Async(sessionID, name, flags, null);
        }
        
        public void GetEndpoint2Async(string sessionID, string name, int flags, object userState) {
            if ((this.GetEndpoint2OperationCompleted == null)) {
                this.GetEndpoint2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEndpoint2OperationCompleted);
            }
            this.InvokeAsync("GetEndpoint2", new object[] {
                        sessionID,
                        name,
                        flags}, this.GetEndpoint2OperationCompleted, userState);
        }
        
        private void OnGetEndpoint2OperationCompleted(object arg) {
            if ((this.GetEndpoint2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEndpoint2Completed(this, new GetEndpoint2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobsArray")]
        public Job[] GetAllJobs(string sessionID, string clientType, int flags) {
            object[] results = this.Invoke("GetAllJobs", new object[] {
                        sessionID,
                        clientType,
                        flags});
            return ((Job[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllJobs(string sessionID, string clientType, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllJobs", new object[] {
                        sessionID,
                        clientType,
                        flags}, callback, asyncState);
        }
        
        public Job[] EndGetAllJobs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Job[])(results[0]));
        }
        
        public void GetAllJobsAsync(string sessionID, string clientType, int flags) {
            this.GetAllJobsAsync(sessionID, clientType, flags, null);
        }
        
        public void GetAllJobsAsync(string sessionID, string clientType, int flags, object userState) {
            if ((this.GetAllJobsOperationCompleted == null)) {
                this.GetAllJobsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllJobsOperationCompleted);
            }
            this.InvokeAsync("GetAllJobs", new object[] {
                        sessionID,
                        clientType,
                        flags}, this.GetAllJobsOperationCompleted, userState);
        }
        
        private void OnGetAllJobsOperationCompleted(object arg) {
            if ((this.GetAllJobsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllJobsCompleted(this, new GetAllJobsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobPropLists")]
        public byte[][] GetAllJobsWithDetails(string sessionID, string clientType, int flags) {
            object[] results = this.Invoke("GetAllJobsWithDetails", new object[] {
                        sessionID,
                        clientType,
                        flags});
            return ((byte[][])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllJobsWithDetails(string sessionID, string clientType, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllJobsWithDetails", new object[] {
                        sessionID,
                        clientType,
                        flags}, callback, asyncState);
        }
        
        public byte[][] EndGetAllJobsWithDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[][])(results[0]));
        }
        
        public void GetAllJobsWithDetailsAsync(string sessionID, string clientType, int flags) {
            this.GetAllJobsWithDetailsAsync(sessionID, clientType, flags, null);
        }
        
        public void GetAllJobsWithDetailsAsync(string sessionID, string clientType, int flags, object userState) {
            if ((this.GetAllJobsWithDetailsOperationCompleted == null)) {
                this.GetAllJobsWithDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllJobsWithDetailsOperationCompleted);
            }
            this.InvokeAsync("GetAllJobsWithDetails", new object[] {
                        sessionID,
                        clientType,
                        flags}, this.GetAllJobsWithDetailsOperationCompleted, userState);
        }
        
        private void OnGetAllJobsWithDetailsOperationCompleted(object arg) {
            if ((this.GetAllJobsWithDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllJobsWithDetailsCompleted(this, new GetAllJobsWithDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("messages")]
        public string[] GetMessages(string sessionID) {
            object[] results = this.Invoke("GetMessages", new object[] {
                        sessionID});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetMessages(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMessages", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public string[] EndGetMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetMessagesAsync(string sessionID) {
            this.GetMessagesAsync(sessionID, null);
        }
        
        public void GetMessagesAsync(string sessionID, object userState) {
            if ((this.GetMessagesOperationCompleted == null)) {
                this.GetMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessagesOperationCompleted);
            }
            this.InvokeAsync("GetMessages", new object[] {
                        sessionID}, this.GetMessagesOperationCompleted, userState);
        }
        
        private void OnGetMessagesOperationCompleted(object arg) {
            if ((this.GetMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessagesCompleted(this, new GetMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ServerInfo CheckPipelinePilotClientVersion(string clientVersion) {
            object[] results = this.Invoke("CheckPipelinePilotClientVersion", new object[] {
                        clientVersion});
            return ((ServerInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckPipelinePilotClientVersion(string clientVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckPipelinePilotClientVersion", new object[] {
                        clientVersion}, callback, asyncState);
        }
        
        public ServerInfo EndCheckPipelinePilotClientVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerInfo)(results[0]));
        }
        
        public void CheckPipelinePilotClientVersionAsync(string clientVersion) {
            this.CheckPipelinePilotClientVersionAsync(clientVersion, null);
        }
        
        public void CheckPipelinePilotClientVersionAsync(string clientVersion, object userState) {
            if ((this.CheckPipelinePilotClientVersionOperationCompleted == null)) {
                this.CheckPipelinePilotClientVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckPipelinePilotClientVersionOperationCompleted);
            }
            this.InvokeAsync("CheckPipelinePilotClientVersion", new object[] {
                        clientVersion}, this.CheckPipelinePilotClientVersionOperationCompleted, userState);
        }
        
        private void OnCheckPipelinePilotClientVersionOperationCompleted(object arg) {
            if ((this.CheckPipelinePilotClientVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckPipelinePilotClientVersionCompleted(this, new CheckPipelinePilotClientVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ServerInfo CheckClientTypeCompatibility(string clientType, string clientVersion, int flags) {
            object[] results = this.Invoke("CheckClientTypeCompatibility", new object[] {
                        clientType,
                        clientVersion,
                        flags});
            return ((ServerInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckClientTypeCompatibility(string clientType, string clientVersion, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckClientTypeCompatibility", new object[] {
                        clientType,
                        clientVersion,
                        flags}, callback, asyncState);
        }
        
        public ServerInfo EndCheckClientTypeCompatibility(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerInfo)(results[0]));
        }
        
        public void CheckClientTypeCompatibilityAsync(string clientType, string clientVersion, int flags) {
            this.CheckClientTypeCompatibilityAsync(clientType, clientVersion, flags, null);
        }
        
        public void CheckClientTypeCompatibilityAsync(string clientType, string clientVersion, int flags, object userState) {
            if ((this.CheckClientTypeCompatibilityOperationCompleted == null)) {
                this.CheckClientTypeCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckClientTypeCompatibilityOperationCompleted);
            }
            this.InvokeAsync("CheckClientTypeCompatibility", new object[] {
                        clientType,
                        clientVersion,
                        flags}, this.CheckClientTypeCompatibilityOperationCompleted, userState);
        }
        
        private void OnCheckClientTypeCompatibilityOperationCompleted(object arg) {
            if ((this.CheckClientTypeCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckClientTypeCompatibilityCompleted(this, new CheckClientTypeCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("map")]
        public NameValuePair[] GetPackageNameMap(string sessionID) {
            object[] results = this.Invoke("GetPackageNameMap", new object[] {
                        sessionID});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPackageNameMap(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPackageNameMap", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetPackageNameMap(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetPackageNameMapAsync(string sessionID) {
            this.GetPackageNameMapAsync(sessionID, null);
        }
        
        public void GetPackageNameMapAsync(string sessionID, object userState) {
            if ((this.GetPackageNameMapOperationCompleted == null)) {
                this.GetPackageNameMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPackageNameMapOperationCompleted);
            }
            this.InvokeAsync("GetPackageNameMap", new object[] {
                        sessionID}, this.GetPackageNameMapOperationCompleted, userState);
        }
        
        private void OnGetPackageNameMapOperationCompleted(object arg) {
            if ((this.GetPackageNameMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPackageNameMapCompleted(this, new GetPackageNameMapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("hwAddress")]
        public string GetHWAddress(string sessionID) {
            object[] results = this.Invoke("GetHWAddress", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetHWAddress(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHWAddress", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public string EndGetHWAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetHWAddressAsync(string sessionID) {
            this.GetHWAddressAsync(sessionID, null);
        }
        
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
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void Logout() {
            this.Invoke("Logout", new object[0]);
        }
        
        public System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[0], callback, asyncState);
        }
        
        public void EndLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void LogoutAsync() {
            this.LogoutAsync(null);
        }
        
        public void LogoutAsync(object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[0], this.LogoutOperationCompleted, userState);
        }
        
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("map")]
        public NameValuePair[] GetRolesMap(int flags) {
            object[] results = this.Invoke("GetRolesMap", new object[] {
                        flags});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetRolesMap(int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRolesMap", new object[] {
                        flags}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetRolesMap(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetRolesMapAsync(int flags) {
            this.GetRolesMapAsync(flags, null);
        }
        
        public void GetRolesMapAsync(int flags, object userState) {
            if ((this.GetRolesMapOperationCompleted == null)) {
                this.GetRolesMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRolesMapOperationCompleted);
            }
            this.InvokeAsync("GetRolesMap", new object[] {
                        flags}, this.GetRolesMapOperationCompleted, userState);
        }
        
        private void OnGetRolesMapOperationCompleted(object arg) {
            if ((this.GetRolesMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRolesMapCompleted(this, new GetRolesMapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("roles")]
        public string[] GetUserRoles(string sessionID, int flags) {
            object[] results = this.Invoke("GetUserRoles", new object[] {
                        sessionID,
                        flags});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetUserRoles(string sessionID, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserRoles", new object[] {
                        sessionID,
                        flags}, callback, asyncState);
        }
        
        public string[] EndGetUserRoles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetUserRolesAsync(string sessionID, int flags) {
            this.GetUserRolesAsync(sessionID, flags, null);
        }
        
        public void GetUserRolesAsync(string sessionID, int flags, object userState) {
            if ((this.GetUserRolesOperationCompleted == null)) {
                this.GetUserRolesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserRolesOperationCompleted);
            }
            this.InvokeAsync("GetUserRoles", new object[] {
                        sessionID,
                        flags}, this.GetUserRolesOperationCompleted, userState);
        }
        
        private void OnGetUserRolesOperationCompleted(object arg) {
            if ((this.GetUserRolesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserRolesCompleted(this, new GetUserRolesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ServerConfigDetail[] GetServerConfig(string sessionID, int flags) {
            object[] results = this.Invoke("GetServerConfig", new object[] {
                        sessionID,
                        flags});
            return ((ServerConfigDetail[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetServerConfig(string sessionID, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerConfig", new object[] {
                        sessionID,
                        flags}, callback, asyncState);
        }
        
        public ServerConfigDetail[] EndGetServerConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerConfigDetail[])(results[0]));
        }
        
        public void GetServerConfigAsync(string sessionID, int flags) {
            this.GetServerConfigAsync(sessionID, flags, null);
        }
        
        public void GetServerConfigAsync(string sessionID, int flags, object userState) {
            if ((this.GetServerConfigOperationCompleted == null)) {
                this.GetServerConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerConfigOperationCompleted);
            }
            this.InvokeAsync("GetServerConfig", new object[] {
                        sessionID,
                        flags}, this.GetServerConfigOperationCompleted, userState);
        }
        
        private void OnGetServerConfigOperationCompleted(object arg) {
            if ((this.GetServerConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerConfigCompleted(this, new GetServerConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public NameValuePair[] GetValidSessionID2(string sessionID, string clientType, string clientVersion, string clientMachine, string[] flags) {
            object[] results = this.Invoke("GetValidSessionID2", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine,
                        flags});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetValidSessionID2(string sessionID, string clientType, string clientVersion, string clientMachine, string[] flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetValidSessionID2", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine,
                        flags}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetValidSessionID2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetValidSessionID2Async(string sessionID, string clientType, string clientVersion, string clientMachine, string[] flags) {
            this.GetValidSessionID2Async(sessionID, clientType, clientVersion, clientMachine, flags, null);
        }
        
        public void GetValidSessionID2Async(string sessionID, string clientType, string clientVersion, string clientMachine, string[] flags, object userState) {
            if ((this.GetValidSessionID2OperationCompleted == null)) {
                this.GetValidSessionID2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetValidSessionID2OperationCompleted);
            }
            this.InvokeAsync("GetValidSessionID2", new object[] {
                        sessionID,
                        clientType,
                        clientVersion,
                        clientMachine,
                        flags}, this.GetValidSessionID2OperationCompleted, userState);
        }
        
        private void OnGetValidSessionID2OperationCompleted(object arg) {
            if ((this.GetValidSessionID2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetValidSessionID2Completed(this, new GetValidSessionID2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("out")]
        public string GetServerRootForHost(string host, int flags) {
            object[] results = this.Invoke("GetServerRootForHost", new object[] {
                        host,
                        flags});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServerRootForHost(string host, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerRootForHost", new object[] {
                        host,
                        flags}, callback, asyncState);
        }
        
        public string EndGetServerRootForHost(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetServerRootForHostAsync(string host, int flags) {
            this.GetServerRootForHostAsync(host, flags, null);
        }
        
        public void GetServerRootForHostAsync(string host, int flags, object userState) {
            if ((this.GetServerRootForHostOperationCompleted == null)) {
                this.GetServerRootForHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerRootForHostOperationCompleted);
            }
            this.InvokeAsync("GetServerRootForHost", new object[] {
                        host,
                        flags}, this.GetServerRootForHostOperationCompleted, userState);
        }
        
        private void OnGetServerRootForHostOperationCompleted(object arg) {
            if ((this.GetServerRootForHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerRootForHostCompleted(this, new GetServerRootForHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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

#pragma warning restore 1591
