namespace evsatia.EvviTecRunner {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecRunnerBinding", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ParameterInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(NameValuePair))]
    public class EvviTecRunner : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ListMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LaunchProtocolFromXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback LaunchProtocolOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback LaunchJobFromXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback LaunchJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback LaunchBlockingJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetJobStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobStatisticsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobErrorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBasicJobInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobInfoExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobResults2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseJobOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseJobLaterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHWAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobComponentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJobDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutJobDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EvviTecRunner() {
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
        
        public event LaunchProtocolFromXMLCompletedEventHandler LaunchProtocolFromXMLCompleted;
        
        public event LaunchProtocolCompletedEventHandler LaunchProtocolCompleted;
        
        public event CreateJobCompletedEventHandler CreateJobCompleted;
        
        public event ClearJobCompletedEventHandler ClearJobCompleted;
        
        public event IsValidJobCompletedEventHandler IsValidJobCompleted;
        
        public event LaunchJobFromXMLCompletedEventHandler LaunchJobFromXMLCompleted;
        
        public event LaunchJobCompletedEventHandler LaunchJobCompleted;
        
        public event LaunchBlockingJobCompletedEventHandler LaunchBlockingJobCompleted;
        
        public event StopJobCompletedEventHandler StopJobCompleted;
        
        public event SetJobStatusCompletedEventHandler SetJobStatusCompleted;
        
        public event GetJobStatusCompletedEventHandler GetJobStatusCompleted;
        
        public event GetJobStatisticsCompletedEventHandler GetJobStatisticsCompleted;
        
        public event GetJobErrorsCompletedEventHandler GetJobErrorsCompleted;
        
        public event GetJobInfoCompletedEventHandler GetJobInfoCompleted;
        
        public event GetBasicJobInfoCompletedEventHandler GetBasicJobInfoCompleted;
        
        public event GetJobInfoExCompletedEventHandler GetJobInfoExCompleted;
        
        public event GetJobResultsCompletedEventHandler GetJobResultsCompleted;
        
        public event GetJobResults2CompletedEventHandler GetJobResults2Completed;
        
        public event ReleaseJobCompletedEventHandler ReleaseJobCompleted;
        
        public event ReleaseJobLaterCompletedEventHandler ReleaseJobLaterCompleted;
        
        public event GetHWAddressCompletedEventHandler GetHWAddressCompleted;
        
        public event GetJobComponentInfoCompletedEventHandler GetJobComponentInfoCompleted;
        
        public event GetJobDataCompletedEventHandler GetJobDataCompleted;
        
        public event PutJobDataCompletedEventHandler PutJobDataCompleted;
        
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
        [return: System.Xml.Serialization.SoapElementAttribute("jobID")]
        public string LaunchProtocolFromXML(string sessionID, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] componentXML, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] globalPropXML) {
            object[] results = this.Invoke("LaunchProtocolFromXML", new object[] {
                        sessionID,
                        componentXML,
                        globalPropXML});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginLaunchProtocolFromXML(string sessionID, byte[] componentXML, byte[] globalPropXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchProtocolFromXML", new object[] {
                        sessionID,
                        componentXML,
                        globalPropXML}, callback, asyncState);
        }
        
        public string EndLaunchProtocolFromXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void LaunchProtocolFromXMLAsync(string sessionID, byte[] componentXML, byte[] globalPropXML) {
            this.LaunchProtocolFromXMLAsync(sessionID, componentXML, globalPropXML, null);
        }
        
        public void LaunchProtocolFromXMLAsync(string sessionID, byte[] componentXML, byte[] globalPropXML, object userState) {
            if ((this.LaunchProtocolFromXMLOperationCompleted == null)) {
                this.LaunchProtocolFromXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLaunchProtocolFromXMLOperationCompleted);
            }
            this.InvokeAsync("LaunchProtocolFromXML", new object[] {
                        sessionID,
                        componentXML,
                        globalPropXML}, this.LaunchProtocolFromXMLOperationCompleted, userState);
        }
        
        private void OnLaunchProtocolFromXMLOperationCompleted(object arg) {
            if ((this.LaunchProtocolFromXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LaunchProtocolFromXMLCompleted(this, new LaunchProtocolFromXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobID")]
        public string LaunchProtocol(string sessionID, string protocolName, NameValuePair[] parameters) {
            object[] results = this.Invoke("LaunchProtocol", new object[] {
                        sessionID,
                        protocolName,
                        parameters});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginLaunchProtocol(string sessionID, string protocolName, NameValuePair[] parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchProtocol", new object[] {
                        sessionID,
                        protocolName,
                        parameters}, callback, asyncState);
        }
        
        public string EndLaunchProtocol(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void LaunchProtocolAsync(string sessionID, string protocolName, NameValuePair[] parameters) {
            this.LaunchProtocolAsync(sessionID, protocolName, parameters, null);
        }

        public void LaunchProtocolAsync(string sessionID, string protocolName, NameValuePair[] parameters, object userState) {
            if ((this.LaunchProtocolOperationCompleted == null)) {
                this.LaunchProtocolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLaunchProtocolOperationCompleted);
            }
            this.InvokeAsync("LaunchProtocol", new object[] {
                        sessionID,
                        protocolName,
                        parameters}, this.LaunchProtocolOperationCompleted, userState);
        }

        private void OnLaunchProtocolOperationCompleted(object arg) {
            if ((this.LaunchProtocolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LaunchProtocolCompleted(this, new LaunchProtocolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobID")]
        public string CreateJob(string sessionID) {
            object[] results = this.Invoke("CreateJob", new object[] {
                        sessionID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateJob(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateJob", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public string EndCreateJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void CreateJobAsync(string sessionID) {
            this.CreateJobAsync(sessionID, null);
        }
        
        public void CreateJobAsync(string sessionID, object userState) {
            if ((this.CreateJobOperationCompleted == null)) {
                this.CreateJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateJobOperationCompleted);
            }
            this.InvokeAsync("CreateJob", new object[] {
                        sessionID}, this.CreateJobOperationCompleted, userState);
        }
        
        private void OnCreateJobOperationCompleted(object arg) {
            if ((this.CreateJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateJobCompleted(this, new CreateJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("success")]
        public int ClearJob(string sessionID, string jobID, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] zippedSettings) {
            object[] results = this.Invoke("ClearJob", new object[] {
                        sessionID,
                        jobID,
                        zippedSettings});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginClearJob(string sessionID, string jobID, byte[] zippedSettings, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearJob", new object[] {
                        sessionID,
                        jobID,
                        zippedSettings}, callback, asyncState);
        }
        
        public int EndClearJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ClearJobAsync(string sessionID, string jobID, byte[] zippedSettings) {
            this.ClearJobAsync(sessionID, jobID, zippedSettings, null);
        }
        
        public void ClearJobAsync(string sessionID, string jobID, byte[] zippedSettings, object userState) {
            if ((this.ClearJobOperationCompleted == null)) {
                this.ClearJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearJobOperationCompleted);
            }
            this.InvokeAsync("ClearJob", new object[] {
                        sessionID,
                        jobID,
                        zippedSettings}, this.ClearJobOperationCompleted, userState);
        }
        
        private void OnClearJobOperationCompleted(object arg) {
            if ((this.ClearJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearJobCompleted(this, new ClearJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("isValid")]
        public bool IsValidJob(string sessionID, string jobID) {
            object[] results = this.Invoke("IsValidJob", new object[] {
                        sessionID,
                        jobID});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginIsValidJob(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsValidJob", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public bool EndIsValidJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void IsValidJobAsync(string sessionID, string jobID) {
            this.IsValidJobAsync(sessionID, jobID, null);
        }
        
        public void IsValidJobAsync(string sessionID, string jobID, object userState) {
            if ((this.IsValidJobOperationCompleted == null)) {
                this.IsValidJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidJobOperationCompleted);
            }
            this.InvokeAsync("IsValidJob", new object[] {
                        sessionID,
                        jobID}, this.IsValidJobOperationCompleted, userState);
        }
        
        private void OnIsValidJobOperationCompleted(object arg) {
            if ((this.IsValidJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsValidJobCompleted(this, new IsValidJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobID")]
        public string LaunchJobFromXML(string sessionID, string jobIDHint, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] zippedProtocolXML, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] zippedGlobalXML) {
            object[] results = this.Invoke("LaunchJobFromXML", new object[] {
                        sessionID,
                        jobIDHint,
                        zippedProtocolXML,
                        zippedGlobalXML});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginLaunchJobFromXML(string sessionID, string jobIDHint, byte[] zippedProtocolXML, byte[] zippedGlobalXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchJobFromXML", new object[] {
                        sessionID,
                        jobIDHint,
                        zippedProtocolXML,
                        zippedGlobalXML}, callback, asyncState);
        }
        
        public string EndLaunchJobFromXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void LaunchJobFromXMLAsync(string sessionID, string jobIDHint, byte[] zippedProtocolXML, byte[] zippedGlobalXML) {
            this.LaunchJobFromXMLAsync(sessionID, jobIDHint, zippedProtocolXML, zippedGlobalXML, null);
        }
        
        public void LaunchJobFromXMLAsync(string sessionID, string jobIDHint, byte[] zippedProtocolXML, byte[] zippedGlobalXML, object userState) {
            if ((this.LaunchJobFromXMLOperationCompleted == null)) {
                this.LaunchJobFromXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLaunchJobFromXMLOperationCompleted);
            }
            this.InvokeAsync("LaunchJobFromXML", new object[] {
                        sessionID,
                        jobIDHint,
                        zippedProtocolXML,
                        zippedGlobalXML}, this.LaunchJobFromXMLOperationCompleted, userState);
        }
        
        private void OnLaunchJobFromXMLOperationCompleted(object arg) {
            if ((this.LaunchJobFromXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LaunchJobFromXMLCompleted(this, new LaunchJobFromXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobID")]
        public string LaunchJob(string sessionID, string jobIDHint, string protocolName, NameValuePair[] parameters) {
            object[] results = this.Invoke("LaunchJob", new object[] {
                        sessionID,
                        jobIDHint,
                        protocolName,
                        parameters});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginLaunchJob(string sessionID, string jobIDHint, string protocolName, NameValuePair[] parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchJob", new object[] {
                        sessionID,
                        jobIDHint,
                        protocolName,
                        parameters}, callback, asyncState);
        }
        
        public string EndLaunchJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void LaunchJobAsync(string sessionID, string jobIDHint, string protocolName, NameValuePair[] parameters) {
            this.LaunchJobAsync(sessionID, jobIDHint, protocolName, parameters, null);
        }
        
        public void LaunchJobAsync(string sessionID, string jobIDHint, string protocolName, NameValuePair[] parameters, object userState) {
            if ((this.LaunchJobOperationCompleted == null)) {
                this.LaunchJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLaunchJobOperationCompleted);
            }
            this.InvokeAsync("LaunchJob", new object[] {
                        sessionID,
                        jobIDHint,
                        protocolName,
                        parameters}, this.LaunchJobOperationCompleted, userState);
        }
        
        private void OnLaunchJobOperationCompleted(object arg) {
            if ((this.LaunchJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LaunchJobCompleted(this, new LaunchJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public BlockingJobData LaunchBlockingJob(string sessionID, string protocolName, NameValuePair[] parameters, int msTimeout, int flags) {
            object[] results = this.Invoke("LaunchBlockingJob", new object[] {
                        sessionID,
                        protocolName,
                        parameters,
                        msTimeout,
                        flags});
            return ((BlockingJobData)(results[0]));
        }
        
        public System.IAsyncResult BeginLaunchBlockingJob(string sessionID, string protocolName, NameValuePair[] parameters, int msTimeout, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchBlockingJob", new object[] {
                        sessionID,
                        protocolName,
                        parameters,
                        msTimeout,
                        flags}, callback, asyncState);
        }
        
        public BlockingJobData EndLaunchBlockingJob(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BlockingJobData)(results[0]));
        }
        
        public void LaunchBlockingJobAsync(string sessionID, string protocolName, NameValuePair[] parameters, int msTimeout, int flags) {
            this.LaunchBlockingJobAsync(sessionID, protocolName, parameters, msTimeout, flags, null);
        }
        
        public void LaunchBlockingJobAsync(string sessionID, string protocolName, NameValuePair[] parameters, int msTimeout, int flags, object userState) {
            if ((this.LaunchBlockingJobOperationCompleted == null)) {
                this.LaunchBlockingJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLaunchBlockingJobOperationCompleted);
            }
            this.InvokeAsync("LaunchBlockingJob", new object[] {
                        sessionID,
                        protocolName,
                        parameters,
                        msTimeout,
                        flags}, this.LaunchBlockingJobOperationCompleted, userState);
        }
        
        private void OnLaunchBlockingJobOperationCompleted(object arg) {
            if ((this.LaunchBlockingJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LaunchBlockingJobCompleted(this, new LaunchBlockingJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void StopJob(string sessionID, string jobID) {
            this.Invoke("StopJob", new object[] {
                        sessionID,
                        jobID});
        }
        
        public System.IAsyncResult BeginStopJob(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StopJob", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public void EndStopJob(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void StopJobAsync(string sessionID, string jobID) {
            this.StopJobAsync(sessionID, jobID, null);
        }
        
        public void StopJobAsync(string sessionID, string jobID, object userState) {
            if ((this.StopJobOperationCompleted == null)) {
                this.StopJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopJobOperationCompleted);
            }
            this.InvokeAsync("StopJob", new object[] {
                        sessionID,
                        jobID}, this.StopJobOperationCompleted, userState);
        }
        
        private void OnStopJobOperationCompleted(object arg) {
            if ((this.StopJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopJobCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void SetJobStatus(string sessionID, string jobID, int status) {
            this.Invoke("SetJobStatus", new object[] {
                        sessionID,
                        jobID,
                        status});
        }
        
        public System.IAsyncResult BeginSetJobStatus(string sessionID, string jobID, int status, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetJobStatus", new object[] {
                        sessionID,
                        jobID,
                        status}, callback, asyncState);
        }
        
        public void EndSetJobStatus(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetJobStatusAsync(string sessionID, string jobID, int status) {
            this.SetJobStatusAsync(sessionID, jobID, status, null);
        }
        
        public void SetJobStatusAsync(string sessionID, string jobID, int status, object userState) {
            if ((this.SetJobStatusOperationCompleted == null)) {
                this.SetJobStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetJobStatusOperationCompleted);
            }
            this.InvokeAsync("SetJobStatus", new object[] {
                        sessionID,
                        jobID,
                        status}, this.SetJobStatusOperationCompleted, userState);
        }
        
        private void OnSetJobStatusOperationCompleted(object arg) {
            if ((this.SetJobStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetJobStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public int GetJobStatus(string sessionID, string jobID) {
            object[] results = this.Invoke("GetJobStatus", new object[] {
                        sessionID,
                        jobID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobStatus(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobStatus", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public int EndGetJobStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void GetJobStatusAsync(string sessionID, string jobID) {
            this.GetJobStatusAsync(sessionID, jobID, null);
        }
        
        public void GetJobStatusAsync(string sessionID, string jobID, object userState) {
            if ((this.GetJobStatusOperationCompleted == null)) {
                this.GetJobStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobStatusOperationCompleted);
            }
            this.InvokeAsync("GetJobStatus", new object[] {
                        sessionID,
                        jobID}, this.GetJobStatusOperationCompleted, userState);
        }
        
        private void OnGetJobStatusOperationCompleted(object arg) {
            if ((this.GetJobStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobStatusCompleted(this, new GetJobStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public JobData GetJobStatistics(string sessionID, string jobID, string hint) {
            object[] results = this.Invoke("GetJobStatistics", new object[] {
                        sessionID,
                        jobID,
                        hint});
            return ((JobData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobStatistics(string sessionID, string jobID, string hint, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobStatistics", new object[] {
                        sessionID,
                        jobID,
                        hint}, callback, asyncState);
        }
        
        public JobData EndGetJobStatistics(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobData)(results[0]));
        }
        
        public void GetJobStatisticsAsync(string sessionID, string jobID, string hint) {
            this.GetJobStatisticsAsync(sessionID, jobID, hint, null);
        }
        
        public void GetJobStatisticsAsync(string sessionID, string jobID, string hint, object userState) {
            if ((this.GetJobStatisticsOperationCompleted == null)) {
                this.GetJobStatisticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobStatisticsOperationCompleted);
            }
            this.InvokeAsync("GetJobStatistics", new object[] {
                        sessionID,
                        jobID,
                        hint}, this.GetJobStatisticsOperationCompleted, userState);
        }
        
        private void OnGetJobStatisticsOperationCompleted(object arg) {
            if ((this.GetJobStatisticsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobStatisticsCompleted(this, new GetJobStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public JobErrors GetJobErrors(string sessionID, string jobID) {
            object[] results = this.Invoke("GetJobErrors", new object[] {
                        sessionID,
                        jobID});
            return ((JobErrors)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobErrors(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobErrors", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public JobErrors EndGetJobErrors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobErrors)(results[0]));
        }
        
        public void GetJobErrorsAsync(string sessionID, string jobID) {
            this.GetJobErrorsAsync(sessionID, jobID, null);
        }
        
        public void GetJobErrorsAsync(string sessionID, string jobID, object userState) {
            if ((this.GetJobErrorsOperationCompleted == null)) {
                this.GetJobErrorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobErrorsOperationCompleted);
            }
            this.InvokeAsync("GetJobErrors", new object[] {
                        sessionID,
                        jobID}, this.GetJobErrorsOperationCompleted, userState);
        }
        
        private void OnGetJobErrorsOperationCompleted(object arg) {
            if ((this.GetJobErrorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobErrorsCompleted(this, new GetJobErrorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public JobInfoDetail GetJobInfo(string sessionID, string jobID) {
            object[] results = this.Invoke("GetJobInfo", new object[] {
                        sessionID,
                        jobID});
            return ((JobInfoDetail)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobInfo(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobInfo", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public JobInfoDetail EndGetJobInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobInfoDetail)(results[0]));
        }
        
        public void GetJobInfoAsync(string sessionID, string jobID) {
            this.GetJobInfoAsync(sessionID, jobID, null);
        }
        
        public void GetJobInfoAsync(string sessionID, string jobID, object userState) {
            if ((this.GetJobInfoOperationCompleted == null)) {
                this.GetJobInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobInfoOperationCompleted);
            }
            this.InvokeAsync("GetJobInfo", new object[] {
                        sessionID,
                        jobID}, this.GetJobInfoOperationCompleted, userState);
        }
        
        private void OnGetJobInfoOperationCompleted(object arg) {
            if ((this.GetJobInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobInfoCompleted(this, new GetJobInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public JobInfoDetail GetBasicJobInfo(string sessionID, string jobID) {
            object[] results = this.Invoke("GetBasicJobInfo", new object[] {
                        sessionID,
                        jobID});
            return ((JobInfoDetail)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBasicJobInfo(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBasicJobInfo", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public JobInfoDetail EndGetBasicJobInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((JobInfoDetail)(results[0]));
        }
        
        public void GetBasicJobInfoAsync(string sessionID, string jobID) {
            this.GetBasicJobInfoAsync(sessionID, jobID, null);
        }
        
        public void GetBasicJobInfoAsync(string sessionID, string jobID, object userState) {
            if ((this.GetBasicJobInfoOperationCompleted == null)) {
                this.GetBasicJobInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBasicJobInfoOperationCompleted);
            }
            this.InvokeAsync("GetBasicJobInfo", new object[] {
                        sessionID,
                        jobID}, this.GetBasicJobInfoOperationCompleted, userState);
        }
        
        private void OnGetBasicJobInfoOperationCompleted(object arg) {
            if ((this.GetBasicJobInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBasicJobInfoCompleted(this, new GetBasicJobInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("jobInfoEx", DataType="base64Binary")]
        public byte[] GetJobInfoEx(string sessionID, string jobID, string[] description) {
            object[] results = this.Invoke("GetJobInfoEx", new object[] {
                        sessionID,
                        jobID,
                        description});
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobInfoEx(string sessionID, string jobID, string[] description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobInfoEx", new object[] {
                        sessionID,
                        jobID,
                        description}, callback, asyncState);
        }
        
        public byte[] EndGetJobInfoEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        public void GetJobInfoExAsync(string sessionID, string jobID, string[] description) {
            this.GetJobInfoExAsync(sessionID, jobID, description, null);
        }
        
        public void GetJobInfoExAsync(string sessionID, string jobID, string[] description, object userState) {
            if ((this.GetJobInfoExOperationCompleted == null)) {
                this.GetJobInfoExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobInfoExOperationCompleted);
            }
            this.InvokeAsync("GetJobInfoEx", new object[] {
                        sessionID,
                        jobID,
                        description}, this.GetJobInfoExOperationCompleted, userState);
        }
        
        private void OnGetJobInfoExOperationCompleted(object arg) {
            if ((this.GetJobInfoExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobInfoExCompleted(this, new GetJobInfoExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("runResults")]
        public NameValuePair[] GetJobResults(string sessionID, string jobID) {
            object[] results = this.Invoke("GetJobResults", new object[] {
                        sessionID,
                        jobID});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobResults(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobResults", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetJobResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetJobResultsAsync(string sessionID, string jobID) {
            this.GetJobResultsAsync(sessionID, jobID, null);
        }
        
        public void GetJobResultsAsync(string sessionID, string jobID, object userState) {
            if ((this.GetJobResultsOperationCompleted == null)) {
                this.GetJobResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobResultsOperationCompleted);
            }
            this.InvokeAsync("GetJobResults", new object[] {
                        sessionID,
                        jobID}, this.GetJobResultsOperationCompleted, userState);
        }
        
        private void OnGetJobResultsOperationCompleted(object arg) {
            if ((this.GetJobResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobResultsCompleted(this, new GetJobResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("runResults")]
        public NameValuePair[] GetJobResults2(string sessionID, string jobID, int flags) {
            object[] results = this.Invoke("GetJobResults2", new object[] {
                        sessionID,
                        jobID,
                        flags});
            return ((NameValuePair[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobResults2(string sessionID, string jobID, int flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobResults2", new object[] {
                        sessionID,
                        jobID,
                        flags}, callback, asyncState);
        }
        
        public NameValuePair[] EndGetJobResults2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((NameValuePair[])(results[0]));
        }

        public void GetJobResults2Async(string sessionID, string jobID, int flags) {
            this.GetJobResults2Async(sessionID, jobID, flags, null);
        }

        public void GetJobResults2Async(string sessionID, string jobID, int flags, object userState) {
            if ((this.GetJobResults2OperationCompleted == null)) {
                this.GetJobResults2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobResults2OperationCompleted);
            }
            this.InvokeAsync("GetJobResults2", new object[] {
                        sessionID,
                        jobID,
                        flags}, this.GetJobResults2OperationCompleted, userState);
        }
        
        private void OnGetJobResults2OperationCompleted(object arg) {
            if ((this.GetJobResults2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobResults2Completed(this, new GetJobResults2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void ReleaseJob(string sessionID, string jobID) {
            this.Invoke("ReleaseJob", new object[] {
                        sessionID,
                        jobID});
        }
        
        public System.IAsyncResult BeginReleaseJob(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseJob", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public void EndReleaseJob(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReleaseJobAsync(string sessionID, string jobID) {
            this.ReleaseJobAsync(sessionID, jobID, null);
        }
        
        public void ReleaseJobAsync(string sessionID, string jobID, object userState) {
            if ((this.ReleaseJobOperationCompleted == null)) {
                this.ReleaseJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseJobOperationCompleted);
            }
            this.InvokeAsync("ReleaseJob", new object[] {
                        sessionID,
                        jobID}, this.ReleaseJobOperationCompleted, userState);
        }
        
        private void OnReleaseJobOperationCompleted(object arg) {
            if ((this.ReleaseJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseJobCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void ReleaseJobLater(string sessionID, string jobID, int timeToWait) {
            this.Invoke("ReleaseJobLater", new object[] {
                        sessionID,
                        jobID,
                        timeToWait});
        }
        
        public System.IAsyncResult BeginReleaseJobLater(string sessionID, string jobID, int timeToWait, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseJobLater", new object[] {
                        sessionID,
                        jobID,
                        timeToWait}, callback, asyncState);
        }
        
        public void EndReleaseJobLater(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReleaseJobLaterAsync(string sessionID, string jobID, int timeToWait) {
            this.ReleaseJobLaterAsync(sessionID, jobID, timeToWait, null);
        }
        
        public void ReleaseJobLaterAsync(string sessionID, string jobID, int timeToWait, object userState) {
            if ((this.ReleaseJobLaterOperationCompleted == null)) {
                this.ReleaseJobLaterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseJobLaterOperationCompleted);
            }
            this.InvokeAsync("ReleaseJobLater", new object[] {
                        sessionID,
                        jobID,
                        timeToWait}, this.ReleaseJobLaterOperationCompleted, userState);
        }
        
        private void OnReleaseJobLaterOperationCompleted(object arg) {
            if ((this.ReleaseJobLaterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseJobLaterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ComponentInfo GetJobComponentInfo(string sessionID, string jobID) {
            object[] results = this.Invoke("GetJobComponentInfo", new object[] {
                        sessionID,
                        jobID});
            return ((ComponentInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobComponentInfo(string sessionID, string jobID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobComponentInfo", new object[] {
                        sessionID,
                        jobID}, callback, asyncState);
        }
        
        public ComponentInfo EndGetJobComponentInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ComponentInfo)(results[0]));
        }
        
        public void GetJobComponentInfoAsync(string sessionID, string jobID) {
            this.GetJobComponentInfoAsync(sessionID, jobID, null);
        }
        
        public void GetJobComponentInfoAsync(string sessionID, string jobID, object userState) {
            if ((this.GetJobComponentInfoOperationCompleted == null)) {
                this.GetJobComponentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobComponentInfoOperationCompleted);
            }
            this.InvokeAsync("GetJobComponentInfo", new object[] {
                        sessionID,
                        jobID}, this.GetJobComponentInfoOperationCompleted, userState);
        }
        
        private void OnGetJobComponentInfoOperationCompleted(object arg) {
            if ((this.GetJobComponentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobComponentInfoCompleted(this, new GetJobComponentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("messageXML", DataType="base64Binary")]
        public byte[] GetJobData(string sessionID, string jobID, string messageFormat) {
            object[] results = this.Invoke("GetJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat});
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetJobData(string sessionID, string jobID, string messageFormat, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat}, callback, asyncState);
        }
        
        public byte[] EndGetJobData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        public void GetJobDataAsync(string sessionID, string jobID, string messageFormat) {
            this.GetJobDataAsync(sessionID, jobID, messageFormat, null);
        }
        
        public void GetJobDataAsync(string sessionID, string jobID, string messageFormat, object userState) {
            if ((this.GetJobDataOperationCompleted == null)) {
                this.GetJobDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetJobDataOperationCompleted);
            }
            this.InvokeAsync("GetJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat}, this.GetJobDataOperationCompleted, userState);
        }
        
        private void OnGetJobDataOperationCompleted(object arg) {
            if ((this.GetJobDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetJobDataCompleted(this, new GetJobDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void PutJobData(string sessionID, string jobID, string messageFormat, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] messageXML) {
            this.Invoke("PutJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat,
                        messageXML});
        }
        
        public System.IAsyncResult BeginPutJobData(string sessionID, string jobID, string messageFormat, byte[] messageXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PutJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat,
                        messageXML}, callback, asyncState);
        }
        
        public void EndPutJobData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void PutJobDataAsync(string sessionID, string jobID, string messageFormat, byte[] messageXML) {
            this.PutJobDataAsync(sessionID, jobID, messageFormat, messageXML, null);
        }
        
        public void PutJobDataAsync(string sessionID, string jobID, string messageFormat, byte[] messageXML, object userState) {
            if ((this.PutJobDataOperationCompleted == null)) {
                this.PutJobDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutJobDataOperationCompleted);
            }
            this.InvokeAsync("PutJobData", new object[] {
                        sessionID,
                        jobID,
                        messageFormat,
                        messageXML}, this.PutJobDataOperationCompleted, userState);
        }
        
        private void OnPutJobDataOperationCompleted(object arg) {
            if ((this.PutJobDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutJobDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
