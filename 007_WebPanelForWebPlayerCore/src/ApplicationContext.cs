/*
 * Static, settable names shared across the add-in: the license project key, the preference
 * category, the document property names that the tools and the event handler read and write, and
 * the tool name. Every consumer reads these at call time, so changing a value at runtime affects
 * every later lookup.
 */
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application;
using log4net;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Scripting;

namespace ClientAutomationCommon.Core
{
  public static class ApplicationContext
  {
    /// <summary>
    /// Licensing keys
    /// </summary>
    public static string LicenseProjectName { get; set; } = "SELTEZOWEBPANEL";

    /// <summary>
    /// Configuration names
    /// </summary>
    public static string ConfigurationCategory { get; set; } = "SeltezoWebPanel";
    public static string ConfigurationSubCategory { get; set; } = "Configuration";

    /// <summary>
    /// Document property names
    /// </summary>
    public static string ScriptPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.Script";
    /// <summary>
    /// JSON text that PythonTool parses and passes to the script; the event handler creates it
    /// empty if missing.
    /// </summary>
    public static string ParameterPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.Script.Parameters";
    public static string ReturnPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.Script.Return";
    /// <summary>
    /// PythonTool writes each execution failure here as a serialized JSON string.
    /// </summary>
    public static string LastErrorPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.LastError";    
    public static string TriggerPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.Script.Trigger";
    public static string FinishedScriptPropertyName { get; set; } = "Seltezo.WebPanelForWebPlayer.Script.Finished";
    /// <summary>
    /// Overwritten with a JSON description of tool types and property names each time a non-null
    /// document is set.
    /// </summary>
    public static string ApplicationContextPropertyName { get; set; } = "ApplicationContext";

    /// <summary>
    /// Used as the PythonTool name, as the notification title and as "applicationName" in the
    /// context JSON.
    /// </summary>
    public static string MenuName { get; set; } = "Seltezo.ClientAutomationForWebPlayer";

    /// <summary>
    /// Documentation page, shipped beside the assembly
    /// </summary>
    public static string DocumentationUrl { get; set; } = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(ApplicationContext).Assembly.Location), "Documentation.html");
  }
}
