namespace evsatia.Version4_5_Xmldb {
    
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
    public class ComponentVersion {
    }
}
