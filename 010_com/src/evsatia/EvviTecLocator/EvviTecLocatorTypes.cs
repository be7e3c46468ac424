namespace evsatia.EvviTecLocator {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class NameValuePair {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] values;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class Job {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string jobID;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string jobHostEndPoint;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class ServerInfo {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string serverVersion;
        public VersionCompatibility clientCompatibleEnum;
        public VersionComparison versionComparisonEnum;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public enum VersionCompatibility {
        CompatibilityTrue,
        CompatibilityFalse,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public enum VersionComparison {
        ClientIsOlderThanServer,
        ClientIsSameAsServer,
        ClientIsNewerThanServer,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class ServerConfigDetail {
    }
}
