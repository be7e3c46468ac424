namespace evsatia.EvviTecRunner {
    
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
    public class ParameterInfo {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string help;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string type;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string @class;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] values;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] legalValues;
        public bool required;
        public bool multipleSelect;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class ComponentInfo {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fullName;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public ParameterInfo[] parameters;
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
    public class BlockingJobData {
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string jobID;
        public int statusState;
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public NameValuePair[] results;
    }
}
