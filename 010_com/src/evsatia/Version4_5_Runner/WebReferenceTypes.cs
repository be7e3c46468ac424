namespace evsatia.Version4_5_Runner {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class JobData {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public int[] numOutsTrue;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public int[] numOutsFalse;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] componentIDs;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class JobErrors {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] errors;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class JobInfo {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string protocolName;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string startDate;
        public int elapsedTime;
        public int statusState;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class JobInfoDetail {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public JobInfo info;
    }
}
