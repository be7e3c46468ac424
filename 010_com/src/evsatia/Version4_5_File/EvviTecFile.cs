namespace evsatia.Version4_5_File {
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EvviTecFileBinding", Namespace="http://evvitec.com/soap/evvitec.wsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FileData))]
    public class EvviTecFile : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("folderContents")]
        public FileData[] GetFolderContents(string sessionID, string folderPath) {
            object[] results = this.Invoke("GetFolderContents", new object[] {
                        sessionID,
                        folderPath});
            return ((FileData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public bool DoesFileExist(string sessionID, string folderPath) {
            object[] results = this.Invoke("DoesFileExist", new object[] {
                        sessionID,
                        folderPath});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void DeleteFile(string sessionID, string filePath) {
            this.Invoke("DeleteFile", new object[] {
                        sessionID,
                        filePath});
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        public void UploadFile(string sessionID, string destinationPath, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] data, bool append) {
            this.Invoke("UploadFile", new object[] {
                        sessionID,
                        destinationPath,
                        data,
                        append});
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://evvitec.com/soap", ResponseNamespace="http://evvitec.com/soap")]
        [return: System.Xml.Serialization.SoapElementAttribute("data", DataType="base64Binary")]
        public byte[] DownloadFile(string sessionID, string sourcePath) {
            object[] results = this.Invoke("DownloadFile", new object[] {
                        sessionID,
                        sourcePath});
            return ((byte[])(results[0]));
        }
    }
}
