using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace evsatia.EvviTecFile
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://evvitec.com/soap")]
public class FileData {
    
    private string nameField;
    
    private bool isFolderField;
    
    private string sizeField;
    
    private string lastModifiedField;
    
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    public bool isFolder {
        get {
            return this.isFolderField;
        }
        set {
            this.isFolderField = value;
        }
    }
    
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string size {
        get {
            return this.sizeField;
        }
        set {
            this.sizeField = value;
        }
    }
    
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string lastModified {
        get {
            return this.lastModifiedField;
        }
        set {
            this.lastModifiedField = value;
        }
    }
}
}
