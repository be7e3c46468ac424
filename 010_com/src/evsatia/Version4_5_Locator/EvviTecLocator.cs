namespace evsatia.Version4_5_Locator {
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecLocatorBinding", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(JobInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ParameterValue))]
    public class EvviTecLocator : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("url")]
        public string GetEndpoint(string name) {
            object[] results = this.Invoke("GetEndpoint", new object[] {
                        name});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("runInfos")]
        public JobInfo[] GetAllJobs(string sessionID) {
            object[] results = this.Invoke("GetAllJobs", new object[] {
                        sessionID});
            return ((JobInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("settings")]
        public ParameterValue[] GetConfigurationSettings() {
            object[] results = this.Invoke("GetConfigurationSettings", new object[0]);
            return ((ParameterValue[])(results[0]));
        }
    }
}
