/*
 * Hooks every new analysis application so that, whenever its document changes, the document gains
 * the string properties the tools depend on. The change handler creates the script, parameter,
 * return and last-error properties only when they are absent and keeps existing values. It then
 * always rewrites the ApplicationContext property with a JSON object naming the tool types and
 * property names for a client to use. CreateMissingProperty works on the current document's
 * property register, so it must only be called when Document is non-null.
 */
using System;
using System.Collections.Generic;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Data;
using log4net;

namespace ClientAutomationCommon.Core
{
	public class ApplicationHandler : CustomApplicationEventHandler
  {
    protected override void OnApplicationInstanceCreated(AnalysisApplication p_application)
    {
      base.OnApplicationInstanceCreated(p_application);
      // Subscribed once per application instance and never unsubscribed.
      p_application.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(ApplicationDocumentChanged);
    }

    private void ApplicationDocumentChanged(object p_sender, DocumentChangedEventArgs p_event)
    {
      var l_application = (AnalysisApplication)p_sender;
      // A document change can leave no document open; skipping that case avoids dereferencing a
      // null Document inside CreateMissingProperty.
      if (l_application.Document != null)
      {
        CreateMissingProperty(l_application, ApplicationContext.ScriptPropertyName);//global application script
        CreateMissingProperty(l_application, ApplicationContext.ParameterPropertyName);//json parameter to apply on the document
        CreateMissingProperty(l_application, ApplicationContext.ReturnPropertyName, "{}");//return value of the script on the document. By default an empty json object.
        CreateMissingProperty(l_application, ApplicationContext.LastErrorPropertyName);//last error that occured on work server
        //WebPlayer Tool name and property name where to read the script.
        var l_serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        // Serializes to e.g.
        // {"executeTool":"ClientAutomationCommon.Core.PythonTool","saveTool":"ClientAutomationCommon.Core.SaveTool",...}.
        Dictionary<string, string> l_appContext = new Dictionary<string, string>
        {
          { "executeTool",  typeof(PythonTool).FullName },
          { "saveTool",  typeof(SaveTool).FullName },
          { "scriptPropertyName", ApplicationContext.ScriptPropertyName },
          { "scriptParametersPropertyName",  ApplicationContext.ParameterPropertyName },
          { "lastErrorPropertyName",  ApplicationContext.LastErrorPropertyName },
          { "returnPropertyName",  ApplicationContext.ReturnPropertyName },
          { "applicationName",  ApplicationContext.MenuName },
        };
        // forceReplace is true, so a document saved with an older value always gets the current
        // names.
        CreateMissingProperty(l_application, ApplicationContext.ApplicationContextPropertyName, l_serializer.Serialize(l_appContext), true);
      }
    }

    /// <summary>
    /// Looks up a document-class property by name; if absent, it creates a persistent, propagated
    /// string property holding defaultValue; if present, it leaves the value unless forceReplace is
    /// set.
    /// </summary>
    private void CreateMissingProperty(AnalysisApplication p_analysisApplication, string p_propertyName, string defaultValue = "", bool forceReplace = false)
    {
      var l_propertyRegister = p_analysisApplication.Document.Data.Properties;
      DataProperty l_property;
      if (!l_propertyRegister.TryGetProperty(DataPropertyClass.Document, p_propertyName, out l_property))
      {
        l_property = DataProperty.CreateCustomPrototype(p_propertyName, DataType.String, DataPropertyAttributes.IsPersistent | DataPropertyAttributes.IsPropagated);
        l_property.Value = defaultValue;
        l_propertyRegister.AddProperty(DataPropertyClass.Document, l_property);        
      }
      else
      {
        if (forceReplace)
        {
          l_property.Value = defaultValue;          
        }
      }
    }
  }
}
