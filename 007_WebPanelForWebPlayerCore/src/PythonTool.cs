/*
 * Runs an IronPython script stored in the document as a hidden tool. IsEnabledCore must run before
 * execution, because it caches the debug flag, the license result and the notification service in
 * fields that the execute paths read. RunPython decodes the Base64 UTF-8 script property and wraps
 * the JSON parameters under "jsonParam". It then executes the script through the document's
 * ScriptManager while a temporary assembly resolver is attached. Output containing "SyntaxError"
 * or "Traceback" counts as failure. Failures are logged, shown as an error notification and stored
 * as a JSON string in the last-error property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application;
using log4net;
using System.Reflection;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.License;
using Spotfire.Dxp.Framework.Preferences;
using System.IO;
using System.Web.Script.Serialization;


namespace ClientAutomationCommon.Core
{
  public class PythonTool : CustomTool<AnalysisApplication>
  {
    static ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// The script sees the parsed parameter object under this variable name.
    /// </summary>
    static readonly string DICTIONARY_PARAM_KEY = "jsonParam";
    static readonly string DICTIONARY_OUTPUT_KEY = "output";
    /// <summary>
    /// False until IsEnabledCore reads the preference.
    /// </summary>
    bool m_debugMode;

    /// <summary>
    /// Defaults to false, so executing before IsEnabledCore runs no script.
    /// </summary>
    bool m_isLicenseOK;
    /// <summary>
    /// Assigned in IsEnabledCore and used by RunPython's error path, which is why IsEnabledCore
    /// must precede execution.
    /// </summary>
    NotificationService m_NotificationService;

  public PythonTool() : base(ApplicationContext.MenuName, License.Functions.seltezoWebPlayerPythonLicense)
  {
    m_logger.Debug("WebPlayerPythonTool Constructor");
    m_debugMode = false;
  }

  /// <summary>
  /// Registration errors are logged and swallowed so a duplicate registration does not stop
  /// loading.
  /// </summary>
  public static void RegisterTool(AddIn.ToolRegistrar p_registrar)
  {
    try
    {
      p_registrar.Register(new PythonTool());
    }
    catch (Exception ex)
    {
      m_logger.Warn("Tool may already be present", ex);
    }
  }

  /// <summary>
  /// Prompting is supported only when the last IsEnabledCore call read DebugMode as true.
  /// </summary>
  protected override bool GetSupportsPromptingCore()
  {
    m_logger.Debug("PythonTool GetSupportsPromptingCore");
    return m_debugMode;
  }

  /// <summary>
  /// Iterator body: nothing runs until the result is enumerated; it yields one MessageModel with
  /// the exception message on failure, and nothing on success or without a license.
  /// </summary>
  protected override IEnumerable<object> ExecuteAndPromptCore(AnalysisApplication p_context)
  {
    m_logger.Debug("PythonTool ExecuteAndPromptCore");
    if (m_isLicenseOK)
    {
      var l_message = RunPython(p_context.Document);
      if (l_message != null)
      {
        yield return new MessageModel(l_message);
      }
    }
  }

  /// <summary>
  /// Same as the prompting path, but any error message from RunPython is discarded; a missing
  /// license is only logged.
  /// </summary>
  protected override void ExecuteCore(AnalysisApplication p_context)
  {
    m_logger.Debug("PythonTool ExecuteCore");
    if (m_isLicenseOK)
    {
      RunPython(p_context.Document);
    }
    else
    {
      m_logger.Error("No valid license. Please contact support@vendor.example");
    }
    m_logger.Debug("PythonTool End ExecuteCore");
  }

  /// <summary>
  /// Always reports enabled; its real work is refreshing the cached preference, license and
  /// notification state.
  /// </summary>
  protected override bool IsEnabledCore(AnalysisApplication p_context)
  {
    m_logger.Debug("PythonTool IsEnabledCore");
    var l_preference = p_context.GetService<PreferenceManager>().GetPreference<Preference>();
    m_debugMode = l_preference.DebugMode;
    m_isLicenseOK = License.Check(l_preference.LicenseKey);
    m_NotificationService = p_context.GetService<NotificationService>();
    return true;
  }

  /// <summary>
  /// Always hidden from menus.
  /// </summary>
  protected override bool IsVisibleCore(AnalysisApplication p_context)
  {
    m_logger.Debug("PythonTool IsVisibleCore");
    return false;  
  } 
  

  /// <summary>
  /// Returns null on success, or the caught exception's message on failure.
  /// </summary>
  private string RunPython(Document p_document)
  {
    string l_messageToDisplay = null;
    // The resolver is attached only while the script runs and is detached in finally, so it never
    // stays attached after a failure.
    AppDomain.CurrentDomain.AssemblyResolve += HandleAssemblyResolve;   
    try
    {        
      m_logger.Debug("executing python");
      string l_script = GetScriptFromProperty(p_document);
      Dictionary<string, object> l_param = GetParamFromProperty(p_document);
        
      Stream l_st = new MemoryStream();
      m_logger.Debug(l_script);
      p_document.ScriptManager.ExecuteScript(l_script, l_param, l_st);

      if (l_st.CanRead)
      {
        // Writing leaves the stream at its end; rewinding to 0 is needed to read back what the
        // script printed.
        l_st.Position = 0;
        string l_output = new StreamReader(l_st).ReadToEnd();
        
        // For example, output starting "Traceback (most recent call last)" becomes an
        // ApplicationException carrying the whole output, which is handled in the catch block
        // below.
        if (l_output.Contains("SyntaxError")  || l_output.Contains("Traceback"))
        {
          throw new ApplicationException(l_output);
        }
        
      }
    }
    catch (Exception ex)
    {
      m_logger.Error("Execute Iron Python failed.", ex);
      l_messageToDisplay = ex.Message;
      m_NotificationService.AddErrorNotification(ApplicationContext.MenuName, "Error occured during the execution of python script", ex.ToString());
      // Records ex.ToString(), including the stack trace, unlike the short message returned to the
      // caller.
      setLastErrorProperties(p_document, ex.ToString());
    }
    finally
    {
      AppDomain.CurrentDomain.AssemblyResolve -= HandleAssemblyResolve;
    }
    m_logger.Debug("PythonTool End RunPython");
    return l_messageToDisplay;
  }

  /// <summary>
  /// The property holds Base64 of UTF-8 text, e.g. "cHJpbnQoMSk=" decodes to "print(1)"; invalid
  /// Base64 throws FormatException, and a missing property throws, both handled by RunPython.
  /// </summary>
  private string GetScriptFromProperty(Document p_document)
  {
    DataProperty l_pythonProperty;
    if (p_document.Data.Properties.TryGetProperty(DataPropertyClass.Document, ApplicationContext.ScriptPropertyName, out l_pythonProperty))
    {
      string l_base64 = l_pythonProperty.Value.ToString();
      return Encoding.UTF8.GetString(Convert.FromBase64String(l_base64));
    }
    throw new Exception("Script property not found");
  }

  /// <summary>
  /// Returns a one-entry dictionary {"jsonParam": object}. For example, '{"a":1}' gives
  /// {"jsonParam":{"a":1}}, while '[1,2]' or "null" gives {"jsonParam":{}}, since only a JSON
  /// object is kept. Malformed JSON throws, and RunPython handles it.
  /// </summary>
  private Dictionary<string, object> GetParamFromProperty(Document p_document)
  {
    DataProperty l_pythonParametersProperty;
    if (p_document.Data.Properties.TryGetProperty(DataPropertyClass.Document, ApplicationContext.ParameterPropertyName, out l_pythonParametersProperty))
    {
      var l_jsonParam = new Dictionary<string, object>();        
      JavaScriptSerializer serializer = new JavaScriptSerializer(); 
      var l_jsonObj = serializer.DeserializeObject(l_pythonParametersProperty.Value.ToString());
      if (l_jsonObj == null || !(l_jsonObj is Dictionary<string, object> ))
      {
        l_jsonObj = new Dictionary<string, object>();
      }
      l_jsonParam.Add(DICTIONARY_PARAM_KEY, l_jsonObj);
      return l_jsonParam;
    }  
    throw new Exception("Parameters property not found");   
  }

  /// <summary>
  /// Serializes the text to a JSON string literal (quoted and escaped), creates the property with
  /// default attributes if it is missing, then sets its value.
  /// </summary>
  private void setLastErrorProperties(Document p_document, string p_errorAsString)
  {
    JavaScriptSerializer serializer = new JavaScriptSerializer();        
    string l_output = serializer.Serialize(p_errorAsString);;
    DataProperty l_property;
    if (!p_document.Data.Properties.TryGetProperty(DataPropertyClass.Document, ApplicationContext.LastErrorPropertyName, out l_property))
    {
      l_property = DataProperty.CreateCustomPrototype(ApplicationContext.LastErrorPropertyName, DataType.String, DataProperty.DefaultAttributes);        
      p_document.Data.Properties.AddProperty(DataPropertyClass.Document, l_property );
    }
    l_property.Value = l_output;
  }

  /// <summary>
  /// Returns an already loaded assembly with the exact requested full name. Otherwise it looks for
  /// a matching DLL next to this assembly, and returns null when none exists so normal resolution
  /// failure continues.
  /// </summary>
  private Assembly HandleAssemblyResolve(object sender, ResolveEventArgs args)
  {
      // First try existing assemblies.
      var assemblerInAppDomain = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name);
      if (assemblerInAppDomain != null)
      {
          return assemblerInAppDomain;
      }

      string l_assemblyToLoad = string.Empty;
      // Assemblies names can be given either already suffixed with .dll, or the assembly name is given without the .dll suffix
      if (args.Name.EndsWith(".dll"))
      {
          l_assemblyToLoad = args.Name;
      }
      else
      {
          l_assemblyToLoad = args.Name.Split(',')[0] + ".dll";
          l_assemblyToLoad = l_assemblyToLoad.ToLower();
      }

      var l_path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), l_assemblyToLoad);
      if (!File.Exists(l_path))
      {
          m_logger.Debug("Assembly " + l_path + " not in the module path. Exiting.");
          return null;
      }

      m_logger.Debug("Trying to load assembly from " + l_path);
      var l_assemblyName = AssemblyName.GetAssemblyName(l_path);
      // Loads through the AssemblyName read from the file, so the load uses the file's own
      // identity.
      return System.Reflection.Assembly.Load(l_assemblyName);
    } 
  }
}
