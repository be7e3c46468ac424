namespace evsatia.Version4_5_Locator {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class ParameterValue {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] values;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class JobInfo {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string jobID;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string protocolName;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string startDate;
        public int elapsedTime;
        public int statusState;
    }
}
