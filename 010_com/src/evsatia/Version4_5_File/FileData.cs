namespace evsatia.Version4_5_File {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class FileData {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string size;
    }
}
